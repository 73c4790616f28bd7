namespace MultiScanView
{
    partial class frmCheckUpdates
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckUpdates));
            this.labUpdateHost = new System.Windows.Forms.Label();
            this.txtUpdateHost = new System.Windows.Forms.TextBox();
            this.labUpgradeFolder = new System.Windows.Forms.Label();
            this.txtUpgradeFolder = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labUpdateHost
            // 
            resources.ApplyResources(this.labUpdateHost, "labUpdateHost");
            this.labUpdateHost.Name = "labUpdateHost";
            // 
            // txtUpdateHost
            // 
            resources.ApplyResources(this.txtUpdateHost, "txtUpdateHost");
            this.txtUpdateHost.Name = "txtUpdateHost";
            // 
            // labUpgradeFolder
            // 
            resources.ApplyResources(this.labUpgradeFolder, "labUpgradeFolder");
            this.labUpgradeFolder.Name = "labUpgradeFolder";
            // 
            // txtUpgradeFolder
            // 
            resources.ApplyResources(this.txtUpgradeFolder, "txtUpgradeFolder");
            this.txtUpgradeFolder.Name = "txtUpgradeFolder";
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
            // frmCheckUpdates
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtUpgradeFolder);
            this.Controls.Add(this.labUpgradeFolder);
            this.Controls.Add(this.txtUpdateHost);
            this.Controls.Add(this.labUpdateHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheckUpdates";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labUpdateHost;
        private System.Windows.Forms.TextBox txtUpdateHost;
        private System.Windows.Forms.Label labUpgradeFolder;
        private System.Windows.Forms.TextBox txtUpgradeFolder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
