namespace MultiScanView
{
    partial class frmApplicationSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmApplicationSettings));
            this.grpStopColour = new System.Windows.Forms.GroupBox();
            this.radStopRed = new System.Windows.Forms.RadioButton();
            this.radStopGreen = new System.Windows.Forms.RadioButton();
            this.grpLogging = new System.Windows.Forms.GroupBox();
            this.chkLogComms = new System.Windows.Forms.CheckBox();
            this.chkLogErrors = new System.Windows.Forms.CheckBox();
            this.cmbLogFileType = new System.Windows.Forms.ComboBox();
            this.labLogFileType = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtLogPath = new System.Windows.Forms.TextBox();
            this.labLogPath = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpStopColour.SuspendLayout();
            this.grpLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpStopColour
            // 
            this.grpStopColour.Controls.Add(this.radStopRed);
            this.grpStopColour.Controls.Add(this.radStopGreen);
            resources.ApplyResources(this.grpStopColour, "grpStopColour");
            this.grpStopColour.Name = "grpStopColour";
            this.grpStopColour.TabStop = false;
            // 
            // radStopRed
            // 
            resources.ApplyResources(this.radStopRed, "radStopRed");
            this.radStopRed.Name = "radStopRed";
            this.radStopRed.UseVisualStyleBackColor = true;
            // 
            // radStopGreen
            // 
            resources.ApplyResources(this.radStopGreen, "radStopGreen");
            this.radStopGreen.Name = "radStopGreen";
            this.radStopGreen.UseVisualStyleBackColor = true;
            // 
            // grpLogging
            // 
            this.grpLogging.Controls.Add(this.chkLogComms);
            this.grpLogging.Controls.Add(this.chkLogErrors);
            this.grpLogging.Controls.Add(this.cmbLogFileType);
            this.grpLogging.Controls.Add(this.labLogFileType);
            this.grpLogging.Controls.Add(this.btnBrowse);
            this.grpLogging.Controls.Add(this.txtLogPath);
            this.grpLogging.Controls.Add(this.labLogPath);
            resources.ApplyResources(this.grpLogging, "grpLogging");
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.TabStop = false;
            // 
            // chkLogComms
            // 
            resources.ApplyResources(this.chkLogComms, "chkLogComms");
            this.chkLogComms.Name = "chkLogComms";
            this.chkLogComms.UseVisualStyleBackColor = true;
            // 
            // chkLogErrors
            // 
            resources.ApplyResources(this.chkLogErrors, "chkLogErrors");
            this.chkLogErrors.Name = "chkLogErrors";
            this.chkLogErrors.UseVisualStyleBackColor = true;
            // 
            // cmbLogFileType
            // 
            this.cmbLogFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogFileType.FormattingEnabled = true;
            this.cmbLogFileType.Items.AddRange(new object[] {
            resources.GetString("cmbLogFileType.Items"),
            resources.GetString("cmbLogFileType.Items1")});
            resources.ApplyResources(this.cmbLogFileType, "cmbLogFileType");
            this.cmbLogFileType.Name = "cmbLogFileType";
            // 
            // labLogFileType
            // 
            resources.ApplyResources(this.labLogFileType, "labLogFileType");
            this.labLogFileType.Name = "labLogFileType";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtLogPath
            // 
            resources.ApplyResources(this.txtLogPath, "txtLogPath");
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.ReadOnly = true;
            // 
            // labLogPath
            // 
            resources.ApplyResources(this.labLogPath, "labLogPath");
            this.labLogPath.Name = "labLogPath";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmApplicationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpLogging);
            this.Controls.Add(this.grpStopColour);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmApplicationSettings";
            this.ShowInTaskbar = false;
            this.grpStopColour.ResumeLayout(false);
            this.grpStopColour.PerformLayout();
            this.grpLogging.ResumeLayout(false);
            this.grpLogging.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpStopColour;
        private System.Windows.Forms.RadioButton radStopRed;
        private System.Windows.Forms.RadioButton radStopGreen;
        private System.Windows.Forms.GroupBox grpLogging;
        private System.Windows.Forms.CheckBox chkLogComms;
        private System.Windows.Forms.CheckBox chkLogErrors;
        private System.Windows.Forms.ComboBox cmbLogFileType;
        private System.Windows.Forms.Label labLogFileType;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtLogPath;
        private System.Windows.Forms.Label labLogPath;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
