namespace MultiScanView
{
    partial class frmSensorSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSensorSettings));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label17 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.labMotorStatus = new System.Windows.Forms.Label();
            this.labVCC = new System.Windows.Forms.Label();
            this.labTemparature = new System.Windows.Forms.Label();
            this.labRPM = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRpmTarget = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.labPSUstatus = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labVN = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.labVP = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tabDiagnostics = new System.Windows.Forms.TabPage();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label34 = new System.Windows.Forms.Label();
            this.txtZero1 = new System.Windows.Forms.TextBox();
            this.txtSpan1 = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAlarmLo1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAlarmHi1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCalibrations = new System.Windows.Forms.TabPage();
            this.grpCalSelect = new System.Windows.Forms.GroupBox();
            this.radChannel2 = new System.Windows.Forms.RadioButton();
            this.radChannel1 = new System.Windows.Forms.RadioButton();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.txtAlarmLo2 = new System.Windows.Forms.TextBox();
            this.grpConst2 = new System.Windows.Forms.GroupBox();
            this.txtZero2 = new System.Windows.Forms.TextBox();
            this.txtSpan2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtAlarmHi2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grpConst1 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.tabStatus = new System.Windows.Forms.TabPage();
            this.panVCC = new System.Windows.Forms.Panel();
            this.labVCCfault = new System.Windows.Forms.Label();
            this.panHiSig = new System.Windows.Forms.Panel();
            this.labHiSig = new System.Windows.Forms.Label();
            this.panMotor = new System.Windows.Forms.Panel();
            this.labMotor = new System.Windows.Forms.Label();
            this.panVP = new System.Windows.Forms.Panel();
            this.labVPfault = new System.Windows.Forms.Label();
            this.panVN = new System.Windows.Forms.Panel();
            this.labVNfault = new System.Windows.Forms.Label();
            this.panDirtyWin = new System.Windows.Forms.Panel();
            this.labDirtyWin = new System.Windows.Forms.Label();
            this.panIntTemp = new System.Windows.Forms.Panel();
            this.labIntTemp = new System.Windows.Forms.Label();
            this.panDetector = new System.Windows.Forms.Panel();
            this.labDetector = new System.Windows.Forms.Label();
            this.panLoSig = new System.Windows.Forms.Panel();
            this.labLoSig = new System.Windows.Forms.Label();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.grpConstituent2 = new System.Windows.Forms.GroupBox();
            this.txtDamp2 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.grpConstituent1 = new System.Windows.Forms.GroupBox();
            this.txtDamp1 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tabEngineering = new System.Windows.Forms.TabPage();
            this.txtUnits3 = new System.Windows.Forms.TextBox();
            this.labUnits3 = new System.Windows.Forms.Label();
            this.txtConst3 = new System.Windows.Forms.TextBox();
            this.labEnable3 = new System.Windows.Forms.Label();
            this.txtUnits2 = new System.Windows.Forms.TextBox();
            this.txtConst2 = new System.Windows.Forms.TextBox();
            this.labUnits2 = new System.Windows.Forms.Label();
            this.labEnable2 = new System.Windows.Forms.Label();
            this.txtUnits1 = new System.Windows.Forms.TextBox();
            this.txtConst1 = new System.Windows.Forms.TextBox();
            this.labUnits1 = new System.Windows.Forms.Label();
            this.labEnable1 = new System.Windows.Forms.Label();
            this.txtUnits0 = new System.Windows.Forms.TextBox();
            this.txtConst0 = new System.Windows.Forms.TextBox();
            this.labUnits0 = new System.Windows.Forms.Label();
            this.labEnable0 = new System.Windows.Forms.Label();
            this.labTitle = new System.Windows.Forms.Label();
            this.tabMiscellaneous = new System.Windows.Forms.TabPage();
            this.labResetPassword = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabCalibrations.SuspendLayout();
            this.grpCalSelect.SuspendLayout();
            this.grpConst2.SuspendLayout();
            this.grpConst1.SuspendLayout();
            this.tabStatus.SuspendLayout();
            this.panVCC.SuspendLayout();
            this.panHiSig.SuspendLayout();
            this.panMotor.SuspendLayout();
            this.panVP.SuspendLayout();
            this.panVN.SuspendLayout();
            this.panDirtyWin.SuspendLayout();
            this.panIntTemp.SuspendLayout();
            this.panDetector.SuspendLayout();
            this.panLoSig.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.grpConstituent2.SuspendLayout();
            this.grpConstituent1.SuspendLayout();
            this.tabEngineering.SuspendLayout();
            this.tabMiscellaneous.SuspendLayout();
            this.SuspendLayout();
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // labMotorStatus
            // 
            resources.ApplyResources(this.labMotorStatus, "labMotorStatus");
            this.labMotorStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labMotorStatus.Name = "labMotorStatus";
            // 
            // labVCC
            // 
            resources.ApplyResources(this.labVCC, "labVCC");
            this.labVCC.ForeColor = System.Drawing.Color.LimeGreen;
            this.labVCC.Name = "labVCC";
            // 
            // labTemparature
            // 
            resources.ApplyResources(this.labTemparature, "labTemparature");
            this.labTemparature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labTemparature.Name = "labTemparature";
            // 
            // labRPM
            // 
            resources.ApplyResources(this.labRPM, "labRPM");
            this.labRPM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labRPM.Name = "labRPM";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // txtRpmTarget
            // 
            resources.ApplyResources(this.txtRpmTarget, "txtRpmTarget");
            this.txtRpmTarget.Name = "txtRpmTarget";
            this.txtRpmTarget.Validating += new System.ComponentModel.CancelEventHandler(this.txtRpmTarget_Validating);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.labTemparature);
            this.groupBox3.Controls.Add(this.labMotorStatus);
            this.groupBox3.Controls.Add(this.labRPM);
            this.groupBox3.Controls.Add(this.txtRpmTarget);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label15);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // labPSUstatus
            // 
            resources.ApplyResources(this.labPSUstatus, "labPSUstatus");
            this.labPSUstatus.ForeColor = System.Drawing.Color.Lime;
            this.labPSUstatus.Name = "labPSUstatus";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labPSUstatus);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.labVN);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.labVP);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.labVCC);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // labVN
            // 
            resources.ApplyResources(this.labVN, "labVN");
            this.labVN.ForeColor = System.Drawing.Color.LimeGreen;
            this.labVN.Name = "labVN";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // labVP
            // 
            resources.ApplyResources(this.labVP, "labVP");
            this.labVP.ForeColor = System.Drawing.Color.LimeGreen;
            this.labVP.Name = "labVP";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // tabDiagnostics
            // 
            this.tabDiagnostics.BackColor = System.Drawing.SystemColors.Control;
            this.tabDiagnostics.Controls.Add(this.chart1);
            this.tabDiagnostics.Controls.Add(this.label6);
            this.tabDiagnostics.Controls.Add(this.groupBox3);
            this.tabDiagnostics.Controls.Add(this.groupBox4);
            this.tabDiagnostics.Controls.Add(this.label34);
            resources.ApplyResources(this.tabDiagnostics, "tabDiagnostics");
            this.tabDiagnostics.Name = "tabDiagnostics";
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Sunken;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 87.84921F;
            chartArea1.Position.Width = 91.06293F;
            chartArea1.Position.X = 1F;
            chartArea1.Position.Y = 6.373016F;
            chartArea1.ShadowOffset = 3;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Name = "Legend1";
            legend1.Position.Auto = false;
            legend1.Position.Height = 10.05291F;
            legend1.Position.Width = 12.30769F;
            legend1.Position.X = 83.22377F;
            legend1.Position.Y = 10F;
            this.chart1.Legends.Add(legend1);
            this.chart1.Name = "chart1";
            series1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.VerticalCenter;
            series1.BackSecondaryColor = System.Drawing.Color.LightGreen;
            series1.BorderColor = System.Drawing.Color.Gray;
            series1.ChartArea = "ChartArea1";
            series1.Color = System.Drawing.Color.LimeGreen;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.ShadowOffset = 2;
            series2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.VerticalCenter;
            series2.BackSecondaryColor = System.Drawing.Color.SkyBlue;
            series2.BorderColor = System.Drawing.Color.Gray;
            series2.ChartArea = "ChartArea1";
            series2.Color = System.Drawing.Color.DodgerBlue;
            series2.Legend = "Legend1";
            series2.Name = "Series2";
            series2.ShadowOffset = 2;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Name = "label34";
            // 
            // txtZero1
            // 
            resources.ApplyResources(this.txtZero1, "txtZero1");
            this.txtZero1.Name = "txtZero1";
            this.txtZero1.Validating += new System.ComponentModel.CancelEventHandler(this.txtZero1_Validating);
            // 
            // txtSpan1
            // 
            resources.ApplyResources(this.txtSpan1, "txtSpan1");
            this.txtSpan1.Name = "txtSpan1";
            this.txtSpan1.Validating += new System.ComponentModel.CancelEventHandler(this.txtSpan1_Validating);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtAlarmLo1
            // 
            resources.ApplyResources(this.txtAlarmLo1, "txtAlarmLo1");
            this.txtAlarmLo1.Name = "txtAlarmLo1";
            this.txtAlarmLo1.Validating += new System.ComponentModel.CancelEventHandler(this.txtAlarmLo1_Validating);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtAlarmHi1
            // 
            resources.ApplyResources(this.txtAlarmHi1, "txtAlarmHi1");
            this.txtAlarmHi1.Name = "txtAlarmHi1";
            this.txtAlarmHi1.Validating += new System.ComponentModel.CancelEventHandler(this.txtAlarmHi1_Validating);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtProductName
            // 
            resources.ApplyResources(this.txtProductName, "txtProductName");
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Validating += new System.ComponentModel.CancelEventHandler(this.txtProductName_Validating);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabCalibrations);
            this.tabControl1.Controls.Add(this.tabDiagnostics);
            this.tabControl1.Controls.Add(this.tabStatus);
            this.tabControl1.Controls.Add(this.tabSettings);
            this.tabControl1.Controls.Add(this.tabEngineering);
            this.tabControl1.Controls.Add(this.tabMiscellaneous);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyDown);
            // 
            // tabCalibrations
            // 
            this.tabCalibrations.BackColor = System.Drawing.SystemColors.Control;
            this.tabCalibrations.Controls.Add(this.grpCalSelect);
            this.tabCalibrations.Controls.Add(this.btnCalculate);
            this.tabCalibrations.Controls.Add(this.txtAlarmLo2);
            this.tabCalibrations.Controls.Add(this.txtAlarmLo1);
            this.tabCalibrations.Controls.Add(this.grpConst2);
            this.tabCalibrations.Controls.Add(this.label7);
            this.tabCalibrations.Controls.Add(this.txtAlarmHi2);
            this.tabCalibrations.Controls.Add(this.label1);
            this.tabCalibrations.Controls.Add(this.txtAlarmHi1);
            this.tabCalibrations.Controls.Add(this.btnAdd);
            this.tabCalibrations.Controls.Add(this.btnDelete);
            this.tabCalibrations.Controls.Add(this.label8);
            this.tabCalibrations.Controls.Add(this.grpConst1);
            this.tabCalibrations.Controls.Add(this.label2);
            this.tabCalibrations.Controls.Add(this.listBox1);
            this.tabCalibrations.Controls.Add(this.txtProductName);
            resources.ApplyResources(this.tabCalibrations, "tabCalibrations");
            this.tabCalibrations.Name = "tabCalibrations";
            // 
            // grpCalSelect
            // 
            this.grpCalSelect.Controls.Add(this.radChannel2);
            this.grpCalSelect.Controls.Add(this.radChannel1);
            resources.ApplyResources(this.grpCalSelect, "grpCalSelect");
            this.grpCalSelect.Name = "grpCalSelect";
            this.grpCalSelect.TabStop = false;
            // 
            // radChannel2
            // 
            resources.ApplyResources(this.radChannel2, "radChannel2");
            this.radChannel2.Name = "radChannel2";
            this.radChannel2.UseVisualStyleBackColor = true;
            // 
            // radChannel1
            // 
            resources.ApplyResources(this.radChannel1, "radChannel1");
            this.radChannel1.Checked = true;
            this.radChannel1.Name = "radChannel1";
            this.radChannel1.TabStop = true;
            this.radChannel1.UseVisualStyleBackColor = true;
            // 
            // btnCalculate
            // 
            resources.ApplyResources(this.btnCalculate, "btnCalculate");
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // txtAlarmLo2
            // 
            resources.ApplyResources(this.txtAlarmLo2, "txtAlarmLo2");
            this.txtAlarmLo2.Name = "txtAlarmLo2";
            this.txtAlarmLo2.Validating += new System.ComponentModel.CancelEventHandler(this.txtAlarmLo2_Validating);
            // 
            // grpConst2
            // 
            this.grpConst2.Controls.Add(this.txtZero2);
            this.grpConst2.Controls.Add(this.txtSpan2);
            this.grpConst2.Controls.Add(this.label13);
            this.grpConst2.Controls.Add(this.label14);
            resources.ApplyResources(this.grpConst2, "grpConst2");
            this.grpConst2.Name = "grpConst2";
            this.grpConst2.TabStop = false;
            // 
            // txtZero2
            // 
            resources.ApplyResources(this.txtZero2, "txtZero2");
            this.txtZero2.Name = "txtZero2";
            this.txtZero2.Validating += new System.ComponentModel.CancelEventHandler(this.txtZero2_Validating);
            // 
            // txtSpan2
            // 
            resources.ApplyResources(this.txtSpan2, "txtSpan2");
            this.txtSpan2.Name = "txtSpan2";
            this.txtSpan2.Validating += new System.ComponentModel.CancelEventHandler(this.txtSpan2_Validating);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtAlarmHi2
            // 
            resources.ApplyResources(this.txtAlarmHi2, "txtAlarmHi2");
            this.txtAlarmHi2.Name = "txtAlarmHi2";
            this.txtAlarmHi2.Validating += new System.ComponentModel.CancelEventHandler(this.txtAlarmHi2_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpConst1
            // 
            this.grpConst1.Controls.Add(this.txtZero1);
            this.grpConst1.Controls.Add(this.txtSpan1);
            this.grpConst1.Controls.Add(this.label4);
            this.grpConst1.Controls.Add(this.label3);
            resources.ApplyResources(this.grpConst1, "grpConst1");
            this.grpConst1.Name = "grpConst1";
            this.grpConst1.TabStop = false;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // tabStatus
            // 
            this.tabStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tabStatus.Controls.Add(this.panVCC);
            this.tabStatus.Controls.Add(this.panHiSig);
            this.tabStatus.Controls.Add(this.panMotor);
            this.tabStatus.Controls.Add(this.panVP);
            this.tabStatus.Controls.Add(this.panVN);
            this.tabStatus.Controls.Add(this.panDirtyWin);
            this.tabStatus.Controls.Add(this.panIntTemp);
            this.tabStatus.Controls.Add(this.panDetector);
            this.tabStatus.Controls.Add(this.panLoSig);
            resources.ApplyResources(this.tabStatus, "tabStatus");
            this.tabStatus.Name = "tabStatus";
            // 
            // panVCC
            // 
            this.panVCC.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panVCC, "panVCC");
            this.panVCC.Controls.Add(this.labVCCfault);
            this.panVCC.Name = "panVCC";
            this.panVCC.Tag = "Green";
            // 
            // labVCCfault
            // 
            resources.ApplyResources(this.labVCCfault, "labVCCfault");
            this.labVCCfault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labVCCfault.ForeColor = System.Drawing.Color.White;
            this.labVCCfault.Name = "labVCCfault";
            // 
            // panHiSig
            // 
            this.panHiSig.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panHiSig, "panHiSig");
            this.panHiSig.Controls.Add(this.labHiSig);
            this.panHiSig.Name = "panHiSig";
            this.panHiSig.Tag = "Green";
            // 
            // labHiSig
            // 
            resources.ApplyResources(this.labHiSig, "labHiSig");
            this.labHiSig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labHiSig.ForeColor = System.Drawing.Color.White;
            this.labHiSig.Name = "labHiSig";
            // 
            // panMotor
            // 
            this.panMotor.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panMotor, "panMotor");
            this.panMotor.Controls.Add(this.labMotor);
            this.panMotor.Name = "panMotor";
            this.panMotor.Tag = "Green";
            // 
            // labMotor
            // 
            resources.ApplyResources(this.labMotor, "labMotor");
            this.labMotor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labMotor.ForeColor = System.Drawing.Color.White;
            this.labMotor.Name = "labMotor";
            // 
            // panVP
            // 
            this.panVP.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panVP, "panVP");
            this.panVP.Controls.Add(this.labVPfault);
            this.panVP.Name = "panVP";
            this.panVP.Tag = "Green";
            // 
            // labVPfault
            // 
            resources.ApplyResources(this.labVPfault, "labVPfault");
            this.labVPfault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labVPfault.ForeColor = System.Drawing.Color.White;
            this.labVPfault.Name = "labVPfault";
            // 
            // panVN
            // 
            this.panVN.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panVN, "panVN");
            this.panVN.Controls.Add(this.labVNfault);
            this.panVN.Name = "panVN";
            this.panVN.Tag = "Green";
            // 
            // labVNfault
            // 
            resources.ApplyResources(this.labVNfault, "labVNfault");
            this.labVNfault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labVNfault.ForeColor = System.Drawing.Color.White;
            this.labVNfault.Name = "labVNfault";
            // 
            // panDirtyWin
            // 
            this.panDirtyWin.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panDirtyWin, "panDirtyWin");
            this.panDirtyWin.Controls.Add(this.labDirtyWin);
            this.panDirtyWin.Name = "panDirtyWin";
            this.panDirtyWin.Tag = "Green";
            // 
            // labDirtyWin
            // 
            resources.ApplyResources(this.labDirtyWin, "labDirtyWin");
            this.labDirtyWin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labDirtyWin.ForeColor = System.Drawing.Color.White;
            this.labDirtyWin.Name = "labDirtyWin";
            // 
            // panIntTemp
            // 
            this.panIntTemp.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panIntTemp, "panIntTemp");
            this.panIntTemp.Controls.Add(this.labIntTemp);
            this.panIntTemp.Name = "panIntTemp";
            this.panIntTemp.Tag = "Green";
            // 
            // labIntTemp
            // 
            resources.ApplyResources(this.labIntTemp, "labIntTemp");
            this.labIntTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labIntTemp.ForeColor = System.Drawing.Color.White;
            this.labIntTemp.Name = "labIntTemp";
            // 
            // panDetector
            // 
            this.panDetector.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panDetector, "panDetector");
            this.panDetector.Controls.Add(this.labDetector);
            this.panDetector.Name = "panDetector";
            this.panDetector.Tag = "Green";
            // 
            // labDetector
            // 
            resources.ApplyResources(this.labDetector, "labDetector");
            this.labDetector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labDetector.ForeColor = System.Drawing.Color.White;
            this.labDetector.Name = "labDetector";
            // 
            // panLoSig
            // 
            this.panLoSig.BackgroundImage = global::MultiScanView.Properties.Resources.j7_Green_Idiot_Box_87_;
            resources.ApplyResources(this.panLoSig, "panLoSig");
            this.panLoSig.Controls.Add(this.labLoSig);
            this.panLoSig.Name = "panLoSig";
            this.panLoSig.Tag = "Green";
            // 
            // labLoSig
            // 
            resources.ApplyResources(this.labLoSig, "labLoSig");
            this.labLoSig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labLoSig.ForeColor = System.Drawing.Color.White;
            this.labLoSig.Name = "labLoSig";
            // 
            // tabSettings
            // 
            this.tabSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabSettings.Controls.Add(this.grpConstituent2);
            this.tabSettings.Controls.Add(this.grpConstituent1);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            // 
            // grpConstituent2
            // 
            this.grpConstituent2.Controls.Add(this.txtDamp2);
            this.grpConstituent2.Controls.Add(this.label22);
            resources.ApplyResources(this.grpConstituent2, "grpConstituent2");
            this.grpConstituent2.Name = "grpConstituent2";
            this.grpConstituent2.TabStop = false;
            // 
            // txtDamp2
            // 
            resources.ApplyResources(this.txtDamp2, "txtDamp2");
            this.txtDamp2.Name = "txtDamp2";
            this.txtDamp2.Validating += new System.ComponentModel.CancelEventHandler(this.txtDamp2_Validating);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // grpConstituent1
            // 
            this.grpConstituent1.Controls.Add(this.txtDamp1);
            this.grpConstituent1.Controls.Add(this.label28);
            resources.ApplyResources(this.grpConstituent1, "grpConstituent1");
            this.grpConstituent1.Name = "grpConstituent1";
            this.grpConstituent1.TabStop = false;
            // 
            // txtDamp1
            // 
            resources.ApplyResources(this.txtDamp1, "txtDamp1");
            this.txtDamp1.Name = "txtDamp1";
            this.txtDamp1.Validating += new System.ComponentModel.CancelEventHandler(this.txtDamp1_Validating);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // tabEngineering
            // 
            this.tabEngineering.BackColor = System.Drawing.SystemColors.Control;
            this.tabEngineering.Controls.Add(this.txtUnits3);
            this.tabEngineering.Controls.Add(this.labUnits3);
            this.tabEngineering.Controls.Add(this.txtConst3);
            this.tabEngineering.Controls.Add(this.labEnable3);
            this.tabEngineering.Controls.Add(this.txtUnits2);
            this.tabEngineering.Controls.Add(this.txtConst2);
            this.tabEngineering.Controls.Add(this.labUnits2);
            this.tabEngineering.Controls.Add(this.labEnable2);
            this.tabEngineering.Controls.Add(this.txtUnits1);
            this.tabEngineering.Controls.Add(this.txtConst1);
            this.tabEngineering.Controls.Add(this.labUnits1);
            this.tabEngineering.Controls.Add(this.labEnable1);
            this.tabEngineering.Controls.Add(this.txtUnits0);
            this.tabEngineering.Controls.Add(this.txtConst0);
            this.tabEngineering.Controls.Add(this.labUnits0);
            this.tabEngineering.Controls.Add(this.labEnable0);
            this.tabEngineering.Controls.Add(this.labTitle);
            resources.ApplyResources(this.tabEngineering, "tabEngineering");
            this.tabEngineering.Name = "tabEngineering";
            // 
            // txtUnits3
            // 
            resources.ApplyResources(this.txtUnits3, "txtUnits3");
            this.txtUnits3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtUnits3.Name = "txtUnits3";
            this.txtUnits3.Validating += new System.ComponentModel.CancelEventHandler(this.txtUnits3_Validating);
            // 
            // labUnits3
            // 
            resources.ApplyResources(this.labUnits3, "labUnits3");
            this.labUnits3.Name = "labUnits3";
            // 
            // txtConst3
            // 
            resources.ApplyResources(this.txtConst3, "txtConst3");
            this.txtConst3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtConst3.Name = "txtConst3";
            this.txtConst3.Validating += new System.ComponentModel.CancelEventHandler(this.txtConst3_Validating);
            // 
            // labEnable3
            // 
            resources.ApplyResources(this.labEnable3, "labEnable3");
            this.labEnable3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labEnable3.Name = "labEnable3";
            this.labEnable3.Click += new System.EventHandler(this.labEnable3_Click);
            this.labEnable3.MouseLeave += new System.EventHandler(this.Gen_MouseLeave);
            this.labEnable3.MouseHover += new System.EventHandler(this.Gen_MouseHover);
            // 
            // txtUnits2
            // 
            resources.ApplyResources(this.txtUnits2, "txtUnits2");
            this.txtUnits2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtUnits2.Name = "txtUnits2";
            this.txtUnits2.Validating += new System.ComponentModel.CancelEventHandler(this.txtUnits2_Validating);
            // 
            // txtConst2
            // 
            resources.ApplyResources(this.txtConst2, "txtConst2");
            this.txtConst2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtConst2.Name = "txtConst2";
            this.txtConst2.Validating += new System.ComponentModel.CancelEventHandler(this.txtConst2_Validating);
            // 
            // labUnits2
            // 
            resources.ApplyResources(this.labUnits2, "labUnits2");
            this.labUnits2.Name = "labUnits2";
            // 
            // labEnable2
            // 
            resources.ApplyResources(this.labEnable2, "labEnable2");
            this.labEnable2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labEnable2.Name = "labEnable2";
            this.labEnable2.Click += new System.EventHandler(this.labEnable2_Click);
            this.labEnable2.MouseLeave += new System.EventHandler(this.Gen_MouseLeave);
            this.labEnable2.MouseHover += new System.EventHandler(this.Gen_MouseHover);
            // 
            // txtUnits1
            // 
            resources.ApplyResources(this.txtUnits1, "txtUnits1");
            this.txtUnits1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtUnits1.Name = "txtUnits1";
            this.txtUnits1.Validating += new System.ComponentModel.CancelEventHandler(this.txtUnits1_Validating);
            // 
            // txtConst1
            // 
            resources.ApplyResources(this.txtConst1, "txtConst1");
            this.txtConst1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtConst1.Name = "txtConst1";
            this.txtConst1.Validating += new System.ComponentModel.CancelEventHandler(this.txtConst1_Validating);
            // 
            // labUnits1
            // 
            resources.ApplyResources(this.labUnits1, "labUnits1");
            this.labUnits1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labUnits1.Name = "labUnits1";
            // 
            // labEnable1
            // 
            resources.ApplyResources(this.labEnable1, "labEnable1");
            this.labEnable1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labEnable1.Name = "labEnable1";
            this.labEnable1.Click += new System.EventHandler(this.labEnable1_Click);
            this.labEnable1.MouseLeave += new System.EventHandler(this.Gen_MouseLeave);
            this.labEnable1.MouseHover += new System.EventHandler(this.Gen_MouseHover);
            // 
            // txtUnits0
            // 
            resources.ApplyResources(this.txtUnits0, "txtUnits0");
            this.txtUnits0.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtUnits0.Name = "txtUnits0";
            this.txtUnits0.Validating += new System.ComponentModel.CancelEventHandler(this.txtUnits0_Validating);
            // 
            // txtConst0
            // 
            resources.ApplyResources(this.txtConst0, "txtConst0");
            this.txtConst0.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtConst0.Name = "txtConst0";
            this.txtConst0.Validating += new System.ComponentModel.CancelEventHandler(this.txtConst0_Validating_1);
            // 
            // labUnits0
            // 
            resources.ApplyResources(this.labUnits0, "labUnits0");
            this.labUnits0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labUnits0.Name = "labUnits0";
            // 
            // labEnable0
            // 
            resources.ApplyResources(this.labEnable0, "labEnable0");
            this.labEnable0.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labEnable0.Name = "labEnable0";
            this.labEnable0.Click += new System.EventHandler(this.labEnable0_Click);
            this.labEnable0.MouseLeave += new System.EventHandler(this.Gen_MouseLeave);
            this.labEnable0.MouseHover += new System.EventHandler(this.Gen_MouseHover);
            // 
            // labTitle
            // 
            resources.ApplyResources(this.labTitle, "labTitle");
            this.labTitle.Name = "labTitle";
            // 
            // tabMiscellaneous
            // 
            this.tabMiscellaneous.BackColor = System.Drawing.SystemColors.Control;
            this.tabMiscellaneous.Controls.Add(this.labResetPassword);
            this.tabMiscellaneous.Controls.Add(this.label11);
            resources.ApplyResources(this.tabMiscellaneous, "tabMiscellaneous");
            this.tabMiscellaneous.Name = "tabMiscellaneous";
            // 
            // labResetPassword
            // 
            resources.ApplyResources(this.labResetPassword, "labResetPassword");
            this.labResetPassword.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labResetPassword.Name = "labResetPassword";
            this.labResetPassword.Click += new System.EventHandler(this.labResetPassword_Click);
            this.labResetPassword.MouseLeave += new System.EventHandler(this.Gen_MouseLeave);
            this.labResetPassword.MouseHover += new System.EventHandler(this.Gen_MouseHover);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Name = "label10";
            // 
            // frmSensorSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmSensorSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SensorSettings_FormClosing);
            this.Load += new System.EventHandler(this.SensorSettings_Load);
            this.Shown += new System.EventHandler(this.SensorSettings_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SensorSettings_KeyDown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabDiagnostics.ResumeLayout(false);
            this.tabDiagnostics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabCalibrations.ResumeLayout(false);
            this.tabCalibrations.PerformLayout();
            this.grpCalSelect.ResumeLayout(false);
            this.grpCalSelect.PerformLayout();
            this.grpConst2.ResumeLayout(false);
            this.grpConst2.PerformLayout();
            this.grpConst1.ResumeLayout(false);
            this.grpConst1.PerformLayout();
            this.tabStatus.ResumeLayout(false);
            this.panVCC.ResumeLayout(false);
            this.panVCC.PerformLayout();
            this.panHiSig.ResumeLayout(false);
            this.panHiSig.PerformLayout();
            this.panMotor.ResumeLayout(false);
            this.panMotor.PerformLayout();
            this.panVP.ResumeLayout(false);
            this.panVP.PerformLayout();
            this.panVN.ResumeLayout(false);
            this.panVN.PerformLayout();
            this.panDirtyWin.ResumeLayout(false);
            this.panDirtyWin.PerformLayout();
            this.panIntTemp.ResumeLayout(false);
            this.panIntTemp.PerformLayout();
            this.panDetector.ResumeLayout(false);
            this.panDetector.PerformLayout();
            this.panLoSig.ResumeLayout(false);
            this.panLoSig.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.grpConstituent2.ResumeLayout(false);
            this.grpConstituent2.PerformLayout();
            this.grpConstituent1.ResumeLayout(false);
            this.grpConstituent1.PerformLayout();
            this.tabEngineering.ResumeLayout(false);
            this.tabEngineering.PerformLayout();
            this.tabMiscellaneous.ResumeLayout(false);
            this.tabMiscellaneous.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label labMotorStatus;
        private System.Windows.Forms.Label labVCC;
        private System.Windows.Forms.Label labTemparature;
        private System.Windows.Forms.Label labRPM;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRpmTarget;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labPSUstatus;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labVN;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label labVP;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TabPage tabDiagnostics;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtZero1;
        private System.Windows.Forms.TextBox txtSpan1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCalibrations;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAlarmLo1;
        private System.Windows.Forms.TextBox txtAlarmHi1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabEngineering;
        private System.Windows.Forms.GroupBox grpConst2;
        private System.Windows.Forms.TextBox txtZero2;
        private System.Windows.Forms.TextBox txtSpan2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.GroupBox grpConstituent2;
        private System.Windows.Forms.TextBox txtDamp2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox grpConstituent1;
        private System.Windows.Forms.TextBox txtDamp1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TabPage tabStatus;
        private System.Windows.Forms.Panel panLoSig;
        private System.Windows.Forms.Label labLoSig;
        private System.Windows.Forms.Panel panVCC;
        private System.Windows.Forms.Label labVCCfault;
        private System.Windows.Forms.Panel panHiSig;
        private System.Windows.Forms.Label labHiSig;
        private System.Windows.Forms.Panel panMotor;
        private System.Windows.Forms.Label labMotor;
        private System.Windows.Forms.Panel panVP;
        private System.Windows.Forms.Label labVPfault;
        private System.Windows.Forms.Panel panVN;
        private System.Windows.Forms.Label labVNfault;
        private System.Windows.Forms.Panel panDirtyWin;
        private System.Windows.Forms.Label labDirtyWin;
        private System.Windows.Forms.Panel panIntTemp;
        private System.Windows.Forms.Label labIntTemp;
        private System.Windows.Forms.Panel panDetector;
        private System.Windows.Forms.Label labDetector;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.TextBox txtAlarmLo2;
        private System.Windows.Forms.TextBox txtAlarmHi2;
        private System.Windows.Forms.GroupBox grpConst1;
        private System.Windows.Forms.GroupBox grpCalSelect;
        private System.Windows.Forms.RadioButton radChannel2;
        private System.Windows.Forms.RadioButton radChannel1;
        private System.Windows.Forms.TextBox txtConst3;
        private System.Windows.Forms.Label labEnable3;
        private System.Windows.Forms.TextBox txtUnits2;
        private System.Windows.Forms.TextBox txtConst2;
        private System.Windows.Forms.Label labUnits2;
        private System.Windows.Forms.Label labEnable2;
        private System.Windows.Forms.TextBox txtUnits1;
        private System.Windows.Forms.TextBox txtConst1;
        private System.Windows.Forms.Label labUnits1;
        private System.Windows.Forms.Label labEnable1;
        private System.Windows.Forms.TextBox txtUnits0;
        private System.Windows.Forms.TextBox txtConst0;
        private System.Windows.Forms.Label labUnits0;
        private System.Windows.Forms.Label labEnable0;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.TabPage tabMiscellaneous;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labResetPassword;
        private System.Windows.Forms.TextBox txtUnits3;
        private System.Windows.Forms.Label labUnits3;
    }
}
