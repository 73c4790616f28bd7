using System;
using System.Windows.Forms;

namespace MultiScanView
{
    /// <summary>
    /// Settings of the update check: the server and the folder on it that hold Updater.xml.
    /// </summary>
    public partial class frmCheckUpdates : Form
    {
        public frmCheckUpdates(frmContainer Parent)
        {
            InitializeComponent();
            txtUpdateHost.Text = GeneralSettings.UpdateHost;
            txtUpgradeFolder.Text = GeneralSettings.UpgradeFolder;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SoftwareUpdates appends the folder straight to the server address.
            GeneralSettings.UpdateHost = txtUpdateHost.Text.Trim().TrimEnd('/') + "/";
            GeneralSettings.UpgradeFolder = txtUpgradeFolder.Text.Trim().Trim('/');
            GeneralSettings.Save();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
