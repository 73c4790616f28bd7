/*
 * Splash form that draws the product image as its background and, through its second constructor,
 * shows version and licence text over it with a Close button. The borderless layout and control
 * placement come from the form's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace MultiScanView
{
    /// <summary>
    /// Display splash screen
    /// </summary>
    public class frmSplash : Form
    {
        private IContainer components;
        private Button btnClose;
        private Label labProductVersion;
        private Label labExpiryDate;
        private Label labLicenseType;

        #region DisposeCode
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Control text and placement are read from the resources; btnClose also returns Cancel as
        /// the dialog result when the form was opened with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
            this.btnClose = new System.Windows.Forms.Button();
            this.labProductVersion = new System.Windows.Forms.Label();
            this.labExpiryDate = new System.Windows.Forms.Label();
            this.labLicenseType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labProductVersion
            // 
            this.labProductVersion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labProductVersion, "labProductVersion");
            this.labProductVersion.Name = "labProductVersion";
            // 
            // labExpiryDate
            // 
            this.labExpiryDate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labExpiryDate, "labExpiryDate");
            this.labExpiryDate.Name = "labExpiryDate";
            // 
            // labLicenseType
            // 
            this.labLicenseType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labLicenseType, "labLicenseType");
            this.labLicenseType.Name = "labLicenseType";
            // 
            // frmSplash
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::MultiScanView.Properties.Resources.Splash_screen_460;
            this.Controls.Add(this.labExpiryDate);
            this.Controls.Add(this.labLicenseType);
            this.Controls.Add(this.labProductVersion);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ResumeLayout(false);

        }

        public frmSplash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values are shown exactly as passed, after fixed English prefixes. Only this
        /// constructor makes the labels and Close button visible.
        /// </summary>
        public frmSplash(string strVersion, string LicenseType, string ExpiryDate)
        {
            // Must run before the label assignments below, since the labels are created inside it
            // and are null until then.
            InitializeComponent();
            labProductVersion.Text = "Version " + strVersion;
            labLicenseType.Text = "License type: " + LicenseType;
            labExpiryDate.Text = "Expiry date: " + ExpiryDate;
            labProductVersion.Visible = true;
            labLicenseType.Visible = true;
            labExpiryDate.Visible = true;
            btnClose.Visible = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close is called directly, so the form closes the same way whether it was opened with
            // Show or ShowDialog.
            this.Close();
        }

    }
}
