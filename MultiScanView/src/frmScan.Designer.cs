namespace MultiScanView
{
    partial class frmScan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.panTop = new System.Windows.Forms.Panel();
            this.labName = new System.Windows.Forms.Label();
            this.pbxSensorLamp = new System.Windows.Forms.PictureBox();
            this.labSensor = new System.Windows.Forms.Label();
            this.pbxScanLamp = new System.Windows.Forms.PictureBox();
            this.labScanner = new System.Windows.Forms.Label();
            this.pbxStartStop = new System.Windows.Forms.PictureBox();
            this.pbxPark = new System.Windows.Forms.PictureBox();
            this.pbxFullScreen = new System.Windows.Forms.PictureBox();
            this.panSide = new System.Windows.Forms.Panel();
            this.labAvg1Name = new System.Windows.Forms.Label();
            this.labAvg1 = new System.Windows.Forms.Label();
            this.labAvg2Name = new System.Windows.Forms.Label();
            this.labAvg2 = new System.Windows.Forms.Label();
            this.pbxTarget = new System.Windows.Forms.PictureBox();
            this.labTarget = new System.Windows.Forms.Label();
            this.panBottom = new System.Windows.Forms.Panel();
            this.labLeftInd = new System.Windows.Forms.Label();
            this.labRightInd = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSensorLamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxScanLamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStartStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFullScreen)).BeginInit();
            this.panSide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget)).BeginInit();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.labName);
            this.panTop.Controls.Add(this.pbxSensorLamp);
            this.panTop.Controls.Add(this.labSensor);
            this.panTop.Controls.Add(this.pbxScanLamp);
            this.panTop.Controls.Add(this.labScanner);
            this.panTop.Controls.Add(this.pbxStartStop);
            this.panTop.Controls.Add(this.pbxPark);
            this.panTop.Controls.Add(this.pbxFullScreen);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(584, 44);
            this.panTop.TabIndex = 0;
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labName.Location = new System.Drawing.Point(6, 12);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(0, 20);
            this.labName.TabIndex = 0;
            // 
            // pbxSensorLamp
            // 
            this.pbxSensorLamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxSensorLamp.Location = new System.Drawing.Point(250, 12);
            this.pbxSensorLamp.Name = "pbxSensorLamp";
            this.pbxSensorLamp.Size = new System.Drawing.Size(20, 20);
            this.pbxSensorLamp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxSensorLamp.TabIndex = 1;
            this.pbxSensorLamp.TabStop = false;
            // 
            // labSensor
            // 
            this.labSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labSensor.AutoSize = true;
            this.labSensor.Location = new System.Drawing.Point(272, 15);
            this.labSensor.Name = "labSensor";
            this.labSensor.Size = new System.Drawing.Size(40, 13);
            this.labSensor.TabIndex = 2;
            this.labSensor.Text = "Sensor";
            // 
            // pbxScanLamp
            // 
            this.pbxScanLamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxScanLamp.Location = new System.Drawing.Point(322, 12);
            this.pbxScanLamp.Name = "pbxScanLamp";
            this.pbxScanLamp.Size = new System.Drawing.Size(20, 20);
            this.pbxScanLamp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxScanLamp.TabIndex = 3;
            this.pbxScanLamp.TabStop = false;
            // 
            // labScanner
            // 
            this.labScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labScanner.AutoSize = true;
            this.labScanner.Location = new System.Drawing.Point(344, 15);
            this.labScanner.Name = "labScanner";
            this.labScanner.Size = new System.Drawing.Size(47, 13);
            this.labScanner.TabIndex = 4;
            this.labScanner.Text = "Scanner";
            // 
            // pbxStartStop
            // 
            this.pbxStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxStartStop.Location = new System.Drawing.Point(420, 4);
            this.pbxStartStop.Name = "pbxStartStop";
            this.pbxStartStop.Size = new System.Drawing.Size(48, 36);
            this.pbxStartStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxStartStop.TabIndex = 5;
            this.pbxStartStop.TabStop = false;
            this.pbxStartStop.Click += new System.EventHandler(this.pbxStartStop_Click);
            this.pbxStartStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxStartStop_MouseDown);
            // 
            // pbxPark
            // 
            this.pbxPark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxPark.Location = new System.Drawing.Point(474, 4);
            this.pbxPark.Name = "pbxPark";
            this.pbxPark.Size = new System.Drawing.Size(48, 36);
            this.pbxPark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxPark.TabIndex = 6;
            this.pbxPark.TabStop = false;
            this.pbxPark.Click += new System.EventHandler(this.pbxPark_Click);
            this.pbxPark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxPark_MouseDown);
            // 
            // pbxFullScreen
            // 
            this.pbxFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxFullScreen.Location = new System.Drawing.Point(536, 6);
            this.pbxFullScreen.Name = "pbxFullScreen";
            this.pbxFullScreen.Size = new System.Drawing.Size(32, 32);
            this.pbxFullScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxFullScreen.TabIndex = 7;
            this.pbxFullScreen.TabStop = false;
            this.pbxFullScreen.Click += new System.EventHandler(this.pbxFullScreen_Click);
            // 
            // panSide
            // 
            this.panSide.Controls.Add(this.labAvg1Name);
            this.panSide.Controls.Add(this.labAvg1);
            this.panSide.Controls.Add(this.labAvg2Name);
            this.panSide.Controls.Add(this.labAvg2);
            this.panSide.Controls.Add(this.pbxTarget);
            this.panSide.Controls.Add(this.labTarget);
            this.panSide.Dock = System.Windows.Forms.DockStyle.Right;
            this.panSide.Location = new System.Drawing.Point(444, 44);
            this.panSide.Name = "panSide";
            this.panSide.Size = new System.Drawing.Size(140, 297);
            this.panSide.TabIndex = 1;
            // 
            // labAvg1Name
            // 
            this.labAvg1Name.AutoSize = true;
            this.labAvg1Name.Location = new System.Drawing.Point(6, 10);
            this.labAvg1Name.Name = "labAvg1Name";
            this.labAvg1Name.Size = new System.Drawing.Size(0, 13);
            this.labAvg1Name.TabIndex = 0;
            // 
            // labAvg1
            // 
            this.labAvg1.AutoSize = true;
            this.labAvg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labAvg1.Location = new System.Drawing.Point(6, 28);
            this.labAvg1.Name = "labAvg1";
            this.labAvg1.Size = new System.Drawing.Size(0, 29);
            this.labAvg1.TabIndex = 1;
            // 
            // labAvg2Name
            // 
            this.labAvg2Name.AutoSize = true;
            this.labAvg2Name.Location = new System.Drawing.Point(6, 70);
            this.labAvg2Name.Name = "labAvg2Name";
            this.labAvg2Name.Size = new System.Drawing.Size(0, 13);
            this.labAvg2Name.TabIndex = 2;
            // 
            // labAvg2
            // 
            this.labAvg2.AutoSize = true;
            this.labAvg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labAvg2.Location = new System.Drawing.Point(6, 88);
            this.labAvg2.Name = "labAvg2";
            this.labAvg2.Size = new System.Drawing.Size(0, 29);
            this.labAvg2.TabIndex = 3;
            // 
            // pbxTarget
            // 
            this.pbxTarget.Location = new System.Drawing.Point(6, 132);
            this.pbxTarget.Name = "pbxTarget";
            this.pbxTarget.Size = new System.Drawing.Size(24, 24);
            this.pbxTarget.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxTarget.TabIndex = 4;
            this.pbxTarget.TabStop = false;
            // 
            // labTarget
            // 
            this.labTarget.AutoSize = true;
            this.labTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labTarget.Location = new System.Drawing.Point(36, 134);
            this.labTarget.Name = "labTarget";
            this.labTarget.Size = new System.Drawing.Size(0, 20);
            this.labTarget.TabIndex = 5;
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.labLeftInd);
            this.panBottom.Controls.Add(this.labRightInd);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 341);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(444, 20);
            this.panBottom.TabIndex = 2;
            // 
            // labLeftInd
            // 
            this.labLeftInd.AutoSize = true;
            this.labLeftInd.Dock = System.Windows.Forms.DockStyle.Left;
            this.labLeftInd.Location = new System.Drawing.Point(0, 0);
            this.labLeftInd.Name = "labLeftInd";
            this.labLeftInd.Size = new System.Drawing.Size(0, 13);
            this.labLeftInd.TabIndex = 0;
            // 
            // labRightInd
            // 
            this.labRightInd.AutoSize = true;
            this.labRightInd.Dock = System.Windows.Forms.DockStyle.Right;
            this.labRightInd.Location = new System.Drawing.Point(444, 0);
            this.labRightInd.Name = "labRightInd";
            this.labRightInd.Size = new System.Drawing.Size(0, 13);
            this.labRightInd.TabIndex = 1;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            chartArea1.AxisX.Title = "Zones";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 44);
            this.chart1.Name = "chart1";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Profile";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Silver;
            series2.Legend = "Legend1";
            series2.Name = "Previous";
            series3.BorderWidth = 2;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Enabled = false;
            series3.Legend = "Legend1";
            series3.Name = "Second";
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Size = new System.Drawing.Size(444, 297);
            this.chart1.TabIndex = 3;
            // 
            // frmScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panSide);
            this.Controls.Add(this.panTop);
            this.KeyPreview = true;
            this.Name = "frmScan";
            this.Activated += new System.EventHandler(this.frmScan_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScan_FormClosing);
            this.Load += new System.EventHandler(this.frmScan_Load);
            this.Shown += new System.EventHandler(this.frmScan_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScan_KeyDown);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSensorLamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxScanLamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStartStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFullScreen)).EndInit();
            this.panSide.ResumeLayout(false);
            this.panSide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.PictureBox pbxSensorLamp;
        private System.Windows.Forms.Label labSensor;
        private System.Windows.Forms.PictureBox pbxScanLamp;
        private System.Windows.Forms.Label labScanner;
        private System.Windows.Forms.PictureBox pbxStartStop;
        private System.Windows.Forms.PictureBox pbxPark;
        private System.Windows.Forms.PictureBox pbxFullScreen;
        private System.Windows.Forms.Panel panSide;
        private System.Windows.Forms.Label labAvg1Name;
        private System.Windows.Forms.Label labAvg1;
        private System.Windows.Forms.Label labAvg2Name;
        private System.Windows.Forms.Label labAvg2;
        private System.Windows.Forms.PictureBox pbxTarget;
        private System.Windows.Forms.Label labTarget;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Label labLeftInd;
        private System.Windows.Forms.Label labRightInd;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
    }
}
