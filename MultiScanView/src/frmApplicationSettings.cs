using System;
using System.Windows.Forms;
using MsOfficeDetect;
using weldaRix;

namespace MultiScanView
{
    /// <summary>
    /// Application-wide settings no other screen edits: the global start/stop button colours and
    /// the logging (folder, file type, errors, comms).
    /// </summary>
    public partial class frmApplicationSettings : Form
    {
        // Excel is offered only where it is installed; CSV is always the last item.
        readonly bool blExcelInstalled = msDetect.IsInstalled(msDetect.MSOfficeApp.Excel);

        public frmApplicationSettings(frmContainer Parent)
        {
            InitializeComponent();
            if (!blExcelInstalled)
            {
                cmbLogFileType.Items.RemoveAt(DEFS.EXCEL_FILE);
            }
            radStopRed.Checked = GeneralSettings.GlobalStopColour == DEFS.STOP_COLOR_RED;
            radStopGreen.Checked = !radStopRed.Checked;
            txtLogPath.Text = GeneralSettings.LogPath;
            cmbLogFileType.SelectedIndex = (blExcelInstalled && GeneralSettings.LogFileType == DEFS.EXCEL_FILE) ? DEFS.EXCEL_FILE : cmbLogFileType.Items.Count - 1;
            chkLogErrors.Checked = GeneralSettings.LogErrors;
            chkLogComms.Checked = GeneralSettings.LogComms;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlgFolder = new FolderBrowserDialog())
            {
                dlgFolder.SelectedPath = txtLogPath.Text;
                if (dlgFolder.ShowDialog() == DialogResult.OK)
                {
                    txtLogPath.Text = dlgFolder.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Saves the settings; Save raises StoredSettingsChanged, which redraws the container's
        /// stop button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            GeneralSettings.GlobalStopColour = radStopRed.Checked ? DEFS.STOP_COLOR_RED : DEFS.STOP_COLOR_GREEN;
            GeneralSettings.LogPath = txtLogPath.Text;
            GeneralSettings.LogFileType = (blExcelInstalled && cmbLogFileType.SelectedIndex == DEFS.EXCEL_FILE) ? DEFS.EXCEL_FILE : DEFS.CSV_FILE;
            GeneralSettings.LogErrors = chkLogErrors.Checked;
            GeneralSettings.LogComms = chkLogComms.Checked;
            // The comms library keeps its own copies, as the connect screen sets them.
            CommsCommonSettings.LogComms = GeneralSettings.LogComms;
            CommsCommonSettings.CommsFilePath = GeneralSettings.LogPath;
            GeneralSettings.Save();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
