namespace weldaRix
{
    partial class frmPeeker
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPeeker));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkPolling = new System.Windows.Forms.CheckBox();
            this.chkBinary = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkUpper = new System.Windows.Forms.CheckBox();
            this.cmbReceive = new System.Windows.Forms.ComboBox();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTransmit = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pbxClear1 = new System.Windows.Forms.PictureBox();
            this.btnTransmit = new System.Windows.Forms.Button();
            this.nudTransmitInterval = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClear1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransmitInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkPolling);
            this.groupBox1.Controls.Add(this.chkBinary);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkUpper);
            this.groupBox1.Controls.Add(this.cmbReceive);
            this.groupBox1.Controls.Add(this.chkLog);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbTransmit);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pbxClear1);
            this.groupBox1.Controls.Add(this.btnTransmit);
            this.groupBox1.Controls.Add(this.nudTransmitInterval);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnStart);
            this.groupBox1.Controls.Add(this.txtTimeout);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkPolling
            // 
            resources.ApplyResources(this.chkPolling, "chkPolling");
            this.chkPolling.Checked = true;
            this.chkPolling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPolling.Name = "chkPolling";
            this.chkPolling.UseVisualStyleBackColor = true;
            this.chkPolling.Click += new System.EventHandler(this.chkPolling_Click);
            // 
            // chkBinary
            // 
            resources.ApplyResources(this.chkBinary, "chkBinary");
            this.chkBinary.Name = "chkBinary";
            this.chkBinary.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkUpper
            // 
            resources.ApplyResources(this.chkUpper, "chkUpper");
            this.chkUpper.Checked = true;
            this.chkUpper.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpper.Name = "chkUpper";
            this.chkUpper.UseVisualStyleBackColor = true;
            // 
            // cmbReceive
            // 
            this.cmbReceive.FormattingEnabled = true;
            resources.ApplyResources(this.cmbReceive, "cmbReceive");
            this.cmbReceive.Name = "cmbReceive";
            // 
            // chkLog
            // 
            resources.ApplyResources(this.chkLog, "chkLog");
            this.chkLog.Name = "chkLog";
            this.chkLog.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmbTransmit
            // 
            this.cmbTransmit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTransmit, "cmbTransmit");
            this.cmbTransmit.Name = "cmbTransmit";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pbxClear1
            // 
            resources.ApplyResources(this.pbxClear1, "pbxClear1");
            this.pbxClear1.Name = "pbxClear1";
            this.pbxClear1.TabStop = false;
            this.pbxClear1.Click += new System.EventHandler(this.pbxClear1_Click);
            // 
            // btnTransmit
            // 
            resources.ApplyResources(this.btnTransmit, "btnTransmit");
            this.btnTransmit.Name = "btnTransmit";
            this.btnTransmit.UseVisualStyleBackColor = true;
            this.btnTransmit.Click += new System.EventHandler(this.btnTransmit_Click);
            // 
            // nudTransmitInterval
            // 
            resources.ApplyResources(this.nudTransmitInterval, "nudTransmitInterval");
            this.nudTransmitInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudTransmitInterval.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudTransmitInterval.Name = "nudTransmitInterval";
            this.nudTransmitInterval.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // txtTimeout
            // 
            resources.ApplyResources(this.txtTimeout, "txtTimeout");
            this.txtTimeout.Name = "txtTimeout";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPeeker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmPeeker";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPeeker_FormClosing);
            this.Load += new System.EventHandler(this.frmPeeker_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPeeker_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClear1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransmitInterval)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkUpper;
        private System.Windows.Forms.ComboBox cmbReceive;
        private System.Windows.Forms.CheckBox chkLog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbTransmit;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pbxClear1;
        private System.Windows.Forms.Button btnTransmit;
        private System.Windows.Forms.NumericUpDown nudTransmitInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkBinary;
        private System.Windows.Forms.CheckBox chkPolling;
        private System.Windows.Forms.Button btnClose;

    }
}
