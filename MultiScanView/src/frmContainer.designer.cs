using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using weldaRix;
using garroLio;
using CustomIO;

namespace MultiScanView
{
    partial class frmContainer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be deleted</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region frmContainer.Designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContainer));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.msUploadFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.msUploadSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.msDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.msDownloadFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.msDownloadSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEditPasswords = new System.Windows.Forms.ToolStripMenuItem();
            this.tsScanFrameSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSensorSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsApplicationSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCheckForUpdateSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPeeker = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRegisterProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEnterProductKey = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPermLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsGlobalConnection = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsGlobalProduct = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tsGlobalPark = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tsGlobalStop = new System.Windows.Forms.ToolStripLabel();
            this.btnReset = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ssSensorStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssScanStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssScanStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssCentreBox = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssRightBox = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();

            // menuStrip1
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.tsEdit,
            this.viewToolStripMenuItem,
            this.tsSettings,
            this.tsTools,
            this.tsHelp,
            this.tsPermLevel});
            this.menuStrip1.MdiWindowListItem = this.tsTools;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msUpload,
            this.msDownload,
            this.toolStripSeparator1,
            this.tsmiExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // msUpload
            // 
            this.msUpload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msUploadFrame, 
            this.msUploadSensor});
            this.msUpload.Name = "msUpload";
            resources.ApplyResources(this.msUpload, "msUpload");
            // 
            // msUploadFrame
            // 
            this.msUploadFrame.Name = "msUploadFrame";
            resources.ApplyResources(this.msUploadFrame, "msUploadFrame");
            this.msUploadFrame.Click += new System.EventHandler(this.msUploadFrame_Click);
            // 
            // msUploadSensor
            // 
            this.msUploadSensor.Name = "msUploadSensor";
            resources.ApplyResources(this.msUploadSensor, "msUploadSensor");
            this.msUploadSensor.Click += new System.EventHandler(this.msUploadSensor_Click);
            // 
            // msDownload
            // 
            this.msDownload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msDownloadFrame, 
            this.msDownloadSensor});
            this.msDownload.Name = "msDownload";
            resources.ApplyResources(this.msDownload, "msDownload");
            // 
            // msDownloadFrame
            // 
            this.msDownloadFrame.Name = "msDownloadFrame";
            resources.ApplyResources(this.msDownloadFrame, "msDownloadFrame");
            this.msDownloadFrame.Click += new System.EventHandler(this.msDownloadFrame_Click);
            // 
            // msDownloadSensor
            // 
            this.msDownloadSensor.Name = "msDownloadSensor";
            resources.ApplyResources(this.msDownloadSensor, "msDownloadSensor");
            this.msDownloadSensor.Click += new System.EventHandler(this.msDownloadSensor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsEdit
            // 
            this.tsEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSetProduct});
            this.tsEdit.Name = "tsEdit";
            resources.ApplyResources(this.tsEdit, "tsEdit");
            //
            // tsSetProduct
            //
            resources.ApplyResources(this.tsSetProduct, "tsSetProduct");
            this.tsSetProduct.Name = "tsSetProduct";
            this.tsSetProduct.Click += new System.EventHandler(this.tsSetProduct_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");

            // 
            // tsSettings
            // 
            this.tsSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEditPasswords,
            this.tsScanFrameSettings,
            this.tsSensorSettings,
            this.tsApplicationSettings,
            this.tsCheckForUpdates,
            this.tsCheckForUpdateSettings});
            this.tsSettings.Name = "tsSettings";
            resources.ApplyResources(this.tsSettings, "tsSettings");
            // 
            // tsEditPasswords
            // 
            this.tsEditPasswords.Name = "tsEditPasswords";
            resources.ApplyResources(this.tsEditPasswords, "tsEditPasswords");
            this.tsEditPasswords.Click += new System.EventHandler(this.tsEditPasswords_Click);
            // 
            // tsScanFrameSettings
            // 
            this.tsScanFrameSettings.Name = "tsScanFrameSettings";
            resources.ApplyResources(this.tsScanFrameSettings, "tsScanFrameSettings");
            this.tsScanFrameSettings.Click += new System.EventHandler(this.tsScanFrameSettings_Click);
            // 
            // tsSensorSettings
            // 
            this.tsSensorSettings.Name = "tsSensorSettings";
            resources.ApplyResources(this.tsSensorSettings, "tsSensorSettings");
            this.tsSensorSettings.Click += new System.EventHandler(this.tsSensorSettings_Click);
            // 
            // tsApplicationSettings
            // 
            this.tsApplicationSettings.Name = "tsApplicationSettings";
            resources.ApplyResources(this.tsApplicationSettings, "tsApplicationSettings");
            this.tsApplicationSettings.Click += new System.EventHandler(this.tsApplicationSettings_Click);
            // 
            // tsCheckForUpdates
            // 
            this.tsCheckForUpdates.Name = "tsCheckForUpdates";
            resources.ApplyResources(this.tsCheckForUpdates, "tsCheckForUpdates");
            this.tsCheckForUpdates.Click += new System.EventHandler(this.tsCheckForUpdates_Click);
            // 
            // tsCheckForUpdateSettings
            // 
            this.tsCheckForUpdateSettings.Name = "tsCheckForUpdateSettings";
            resources.ApplyResources(this.tsCheckForUpdateSettings, "tsCheckForUpdateSettings");
            this.tsCheckForUpdateSettings.Click += new System.EventHandler(this.checkForUpdateSettingsToolStripMenuItem_Click);
            // 
            // tsTools
            // 
            this.tsTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDebug, this.tsPeeker, this.tsTile});
            resources.ApplyResources(this.tsTools, "tsTools");
            this.tsTools.Name = "tsTools";

            // 
            // tsDebug
            // 
            this.tsDebug.Name = "tsDebug";
            resources.ApplyResources(this.tsDebug, "tsDebug");
            this.tsDebug.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);
            // 
            // tsPeeker
            // 
            this.tsPeeker.Name = "tsPeeker";
            resources.ApplyResources(this.tsPeeker, "tsPeeker");
            this.tsPeeker.Click += new System.EventHandler(this.tsPeeker_Click);
            // 
            // tsTile
            // 
            this.tsTile.Name = "tsTile";
            resources.ApplyResources(this.tsTile, "tsTile");
            this.tsTile.Click += new System.EventHandler(this.tsTile_Click);
            // 
            // tsHelp
            // 
            this.tsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRegisterProduct,
            this.tsEnterProductKey,
            this.tsAbout});
            this.tsHelp.Name = "tsHelp";
            resources.ApplyResources(this.tsHelp, "tsHelp");
            // 
            // tsRegisterProduct
            // 
            resources.ApplyResources(this.tsRegisterProduct, "tsRegisterProduct");
            this.tsRegisterProduct.Name = "tsRegisterProduct";
            this.tsRegisterProduct.Click += new System.EventHandler(this.tsRegisterProduct_Click);
            // 
            // tsEnterProductKey
            // 
            resources.ApplyResources(this.tsEnterProductKey, "tsEnterProductKey");
            this.tsEnterProductKey.Name = "tsEnterProductKey";
            this.tsEnterProductKey.Click += new System.EventHandler(this.tsEnterProductKey_Click);
            // 
            // tsAbout
            // 
            resources.ApplyResources(this.tsAbout, "tsAbout");
            this.tsAbout.Name = "tsAbout";
            this.tsAbout.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tsPermLevel
            // 
            resources.ApplyResources(this.tsPermLevel, "tsPermLevel");
            this.tsPermLevel.Name = "tsPermLevel";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsGlobalConnection,
            this.toolStripLabel2,
            this.tsGlobalProduct,
            this.toolStripLabel3,
            this.tsGlobalPark,
            this.toolStripLabel4,
            this.tsGlobalStop});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsGlobalConnection
            // 
            resources.ApplyResources(this.tsGlobalConnection, "tsGlobalConnection");
            this.tsGlobalConnection.Image = global::MultiScanView.Properties.Resources.iConnection;
            this.tsGlobalConnection.Margin = new System.Windows.Forms.Padding(0);
            this.tsGlobalConnection.Name = "tsGlobalConnection";
            this.tsGlobalConnection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsGlobalConnection_MouseDown);
            this.tsGlobalConnection.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsGlobalConnection_MouseUp);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            //
            // tsGlobalProduct
            //
            resources.ApplyResources(this.tsGlobalProduct, "tsGlobalProduct");
            this.tsGlobalProduct.Image = global::MultiScanView.Properties.Resources.Global_Products;
            this.tsGlobalProduct.Name = "tsGlobalProduct";
            this.tsGlobalProduct.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsGlobalProduct_MouseDown);
            this.tsGlobalProduct.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsGlobalProduct_MouseUp);
            // 
            // toolStripLabel3
            // 
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            this.toolStripLabel3.Name = "toolStripLabel3";
            // 
            // tsGlobalPark
            // 
            resources.ApplyResources(this.tsGlobalPark, "tsGlobalPark");
            this.tsGlobalPark.Image = global::MultiScanView.Properties.Resources.Park_Button;
            this.tsGlobalPark.Name = "tsGlobalPark";
            this.tsGlobalPark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsGlobalPark_MouseDown);
            this.tsGlobalPark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsGlobalPark_MouseUp);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // tsGlobalStop
            // 
            this.tsGlobalStop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsGlobalStop, "tsGlobalStop");
            this.tsGlobalStop.Name = "tsGlobalStop";
            this.tsGlobalStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsGlobalStop_MouseDown);

            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.Color.DarkOrange;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);

            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssSensorStatusLabel,
            this.ssMode,
            this.ssScanStatusLabel,
            this.ssScanStatus,
            this.ssCentreBox,
            this.ssRightBox});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // ssSensorStatusLabel
            // 
            this.ssSensorStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.ssSensorStatusLabel.Name = "ssSensorStatusLabel";
            resources.ApplyResources(this.ssSensorStatusLabel, "ssSensorStatusLabel");
            // 
            // ssMode
            // 
            this.ssMode.ForeColor = System.Drawing.Color.Black;
            this.ssMode.Name = "ssMode";
            resources.ApplyResources(this.ssMode, "ssMode");
            // 
            // ssScanStatusLabel
            // 
            this.ssScanStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.ssScanStatusLabel.Name = "ssScanStatusLabel";
            resources.ApplyResources(this.ssScanStatusLabel, "ssScanStatusLabel");
            // 
            // ssScanStatus
            // 
            this.ssScanStatus.ForeColor = System.Drawing.Color.Black;
            this.ssScanStatus.Name = "ssScanStatus";
            resources.ApplyResources(this.ssScanStatus, "ssScanStatus");
            // 
            // ssCentreBox
            // 
            this.ssCentreBox.Name = "ssCentreBox";
            resources.ApplyResources(this.ssCentreBox, "ssCentreBox");
            // 
            // ssRightBox
            // 
            this.ssRightBox.Name = "ssRightBox";
            resources.ApplyResources(this.ssRightBox, "ssRightBox");
            this.ssRightBox.Spring = true;
            // 
            // frmContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmContainer";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContainer_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmContainer_KeyDown);
            this.Load += new System.EventHandler(this.frmContainer_Load);
            this.Shown += new System.EventHandler(this.frmContainer_Shown);
            this.Resize += new System.EventHandler(this.frmContainer_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsSettings;
        private System.Windows.Forms.ToolStripMenuItem tsTools;
        private System.Windows.Forms.ToolStripMenuItem tsHelp;
        private System.Windows.Forms.ToolStripMenuItem tsDebug;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsAbout;
        private System.Windows.Forms.ToolStripMenuItem msUpload;
        private System.Windows.Forms.ToolStripMenuItem msDownload;
        private System.Windows.Forms.ToolStripMenuItem tsEditPasswords;
        private System.Windows.Forms.ToolStripMenuItem tsEdit;
        private System.Windows.Forms.ToolStripMenuItem tsSetProduct;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsTile;
        private System.Windows.Forms.ToolStripMenuItem msUploadFrame;
        private System.Windows.Forms.ToolStripMenuItem msUploadSensor;
        private System.Windows.Forms.ToolStripMenuItem msDownloadFrame;
        private System.Windows.Forms.ToolStripMenuItem msDownloadSensor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsScanFrameSettings;
        private System.Windows.Forms.ToolStripMenuItem tsRegisterProduct;
        private System.Windows.Forms.ToolStripMenuItem tsEnterProductKey;
        private System.Windows.Forms.ToolStripMenuItem tsCheckForUpdates;
        private System.Windows.Forms.ToolStripMenuItem tsCheckForUpdateSettings;
        private System.Windows.Forms.ToolStripMenuItem tsSensorSettings;

        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ToolStripMenuItem tsPeeker;
        private System.Windows.Forms.ToolStripLabel tsGlobalConnection;
        private System.Windows.Forms.ToolStripLabel tsGlobalStop;
        private System.Windows.Forms.ToolStripLabel tsGlobalPark;
        private System.Windows.Forms.ToolStripLabel tsGlobalProduct;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripMenuItem tsPermLevel;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ssSensorStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel ssMode;
        private System.Windows.Forms.ToolStripStatusLabel ssScanStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel ssScanStatus;
        private System.Windows.Forms.ToolStripStatusLabel ssRightBox;
        public System.Windows.Forms.ToolStripStatusLabel ssCentreBox;
        private System.Windows.Forms.ToolStripMenuItem tsApplicationSettings;
    }
}
