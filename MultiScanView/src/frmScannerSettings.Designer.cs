using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MultiScanView {
    public partial class frmScannerSettings : Form {
        /// <summary>
        /// Builds every control; layout stays suspended until all children are added.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmScannerSettings));
            label6 = new Label();
            tabAnalogs = new TabPage();
            label30 = new Label();
            txtAnalogLo = new TextBox();
            txtAnalogHi = new TextBox();
            grpOutputs = new GroupBox();
            radAnalog3 = new RadioButton();
            radAnalog2 = new RadioButton();
            radAnalog1 = new RadioButton();
            labEnableAnalogs = new Label();
            labAnalogState = new Label();
            labOutput = new Label();
            label28 = new Label();
            label32 = new Label();
            label34 = new Label();
            labMode = new Label();
            label33 = new Label();
            labSource = new Label();
            label35 = new Label();
            tabSettings = new TabPage();
            labAutoResume = new Label();
            chkAutoResume = new CheckBox();
            grpSideIndicators = new GroupBox();
            txtRightInd = new TextBox();
            txtLeftInd = new TextBox();
            label24 = new Label();
            label16 = new Label();
            labSerialNumber = new Label();
            label23 = new Label();
            grpSecondProfileSource = new GroupBox();
            grpType = new GroupBox();
            radProfile = new RadioButton();
            radTrend = new RadioButton();
            txtTrendSamples = new TextBox();
            labTrendSamples = new Label();
            grpSource = new GroupBox();
            chkAnalogStatic = new CheckBox();
            radConst2 = new RadioButton();
            labEditRecipe = new Label();
            txtZones2 = new TextBox();
            labZones2 = new Label();
            radConst1 = new RadioButton();
            radConst0 = new RadioButton();
            radConst3 = new RadioButton();
            txtOverRun = new TextBox();
            txtVirtIdlerLimit = new TextBox();
            txtVirtMotorLimit = new TextBox();
            label38 = new Label();
            label45 = new Label();
            label29 = new Label();
            labFrameName = new Label();
            grpMode = new GroupBox();
            radFixed = new RadioButton();
            radAuto = new RadioButton();
            labRememberLimits = new Label();
            labFrameInvert = new Label();
            label21 = new Label();
            label19 = new Label();
            label18 = new Label();
            tabStatus = new TabPage();
            panComError = new Panel();
            labComError = new Label();
            panWebBreak = new Panel();
            labWebBreak = new Label();
            panLimitStop = new Panel();
            labLimitStop = new Label();
            panVP = new Panel();
            labVPfault = new Label();
            panVN = new Panel();
            labVNfault = new Label();
            panCountError = new Panel();
            labCountError = new Label();
            panLimit = new Panel();
            labLimit = new Label();
            panLimitSwitch = new Panel();
            labLimitSwitch = new Label();
            panWebDetect = new Panel();
            labWebDetect = new Label();
            tabDiags = new TabPage();
            lab20Perc = new Label();
            lab40Perc = new Label();
            lab60Perc = new Label();
            lab80Perc = new Label();
            labScanSpeedValue = new Label();
            labScanSpeedLab = new Label();
            labSampleCountValue = new Label();
            label39 = new Label();
            labScanTimeValue = new Label();
            label37 = new Label();
            label36 = new Label();
            pbxJogRight = new PictureBox();
            pbxPause = new PictureBox();
            pbxJogLeft = new PictureBox();
            labIdlerCell = new Label();
            pbxMotorCell = new PictureBox();
            labMotorCell = new Label();
            labIdlerLimit = new Label();
            labMotorLimit = new Label();
            pbxIdlerCell = new PictureBox();
            pbxIdlerLimit = new PictureBox();
            pbxMotorLimit = new PictureBox();
            labPositionUnits = new Label();
            labPositionName = new Label();
            labAverageValue = new Label();
            labAverageUnits = new Label();
            labProfile1Value = new Label();
            labProfile1Units = new Label();
            labAverageName = new Label();
            labProfile1Name = new Label();
            pbxSliderI = new PictureBox();
            pbxSliderM = new PictureBox();
            pbxSensor = new PictureBox();
            labMotorEnd = new Label();
            labMotorEdge = new Label();
            labIdlerEdge = new Label();
            labIdlerEnd = new Label();
            pictureBox1 = new PictureBox();
            labPos = new Label();
            tabRecipeSetup = new TabPage();
            grpDisplay = new GroupBox();
            grpProfile2 = new GroupBox();
            chkDipsProf1 = new CheckBox();
            btnAlrmsDiag2 = new Button();
            txtRangeHi2 = new TextBox();
            btnAutoSet2 = new Button();
            txtTarget2 = new TextBox();
            btnActive2 = new Button();
            txtAlarmLo2 = new TextBox();
            label10 = new Label();
            txtAlarmHi2 = new TextBox();
            label11 = new Label();
            txtAlertHi2 = new TextBox();
            label12 = new Label();
            txtAlertLo2 = new TextBox();
            label13 = new Label();
            txtRangeLo2 = new TextBox();
            label14 = new Label();
            label15 = new Label();
            grpProfile1 = new GroupBox();
            chkDipsProf0 = new CheckBox();
            btnAlrmsDiag1 = new Button();
            btnAutoSet1 = new Button();
            btnActive1 = new Button();
            label9 = new Label();
            label8 = new Label();
            label7 = new Label();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            txtRangeLo1 = new TextBox();
            txtAlertLo1 = new TextBox();
            txtRangeHi1 = new TextBox();
            txtAlertHi1 = new TextBox();
            txtAlarmHi1 = new TextBox();
            txtAlarmLo1 = new TextBox();
            txtTarget1 = new TextBox();
            label40 = new Label();
            btnDelete = new Button();
            grpZones = new GroupBox();
            grpLimits = new GroupBox();
            txtIdler = new TextBox();
            txtWidth = new TextBox();
            txtMotor = new TextBox();
            label27 = new Label();
            label20 = new Label();
            label26 = new Label();
            txtZones1 = new TextBox();
            label25 = new Label();
            txtSpeed = new TextBox();
            labSpeed = new Label();
            txtParkPos = new TextBox();
            label17 = new Label();
            grpCurrentProducr = new GroupBox();
            txtRecipeName = new TextBox();
            label2 = new Label();
            cmbProduct = new ComboBox();
            labName = new Label();
            btnAdd = new Button();
            lstRecipe = new ListBox();
            tabControl1 = new TabControl();
            tabEngineering = new TabPage();
            label22 = new Label();
            cmbChannelOptions = new ComboBox();
            labSecondProfile = new Label();
            label1 = new Label();
            fpnlDiagFileSaveInterval = new FlowLayoutPanel();
            txtDiagFileInterval = new TextBox();
            label31 = new Label();
            labDiagFileSaveInterval = new Label();
            chkDiagnostic = new CheckBox();
            fpnlDiagDataInterval = new FlowLayoutPanel();
            txtDiagDataInterval = new TextBox();
            label41 = new Label();
            labDiagDataInterval = new Label();
            labDiagTitle = new Label();
            tabAnalogs.SuspendLayout();
            grpOutputs.SuspendLayout();
            tabSettings.SuspendLayout();
            grpSideIndicators.SuspendLayout();
            grpSecondProfileSource.SuspendLayout();
            grpType.SuspendLayout();
            grpSource.SuspendLayout();
            grpMode.SuspendLayout();
            tabStatus.SuspendLayout();
            panComError.SuspendLayout();
            panWebBreak.SuspendLayout();
            panLimitStop.SuspendLayout();
            panVP.SuspendLayout();
            panVN.SuspendLayout();
            panCountError.SuspendLayout();
            panLimit.SuspendLayout();
            panLimitSwitch.SuspendLayout();
            panWebDetect.SuspendLayout();
            tabDiags.SuspendLayout();
            ((ISupportInitialize)(pbxJogRight)).BeginInit();
            ((ISupportInitialize)(pbxPause)).BeginInit();
            ((ISupportInitialize)(pbxJogLeft)).BeginInit();
            ((ISupportInitialize)(pbxMotorCell)).BeginInit();
            ((ISupportInitialize)(pbxIdlerCell)).BeginInit();
            ((ISupportInitialize)(pbxIdlerLimit)).BeginInit();
            ((ISupportInitialize)(pbxMotorLimit)).BeginInit();
            ((ISupportInitialize)(pbxSliderI)).BeginInit();
            ((ISupportInitialize)(pbxSliderM)).BeginInit();
            ((ISupportInitialize)(pbxSensor)).BeginInit();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            tabRecipeSetup.SuspendLayout();
            grpDisplay.SuspendLayout();
            grpProfile2.SuspendLayout();
            grpProfile1.SuspendLayout();
            grpZones.SuspendLayout();
            grpLimits.SuspendLayout();
            grpCurrentProducr.SuspendLayout();
            tabControl1.SuspendLayout();
            tabEngineering.SuspendLayout();
            fpnlDiagFileSaveInterval.SuspendLayout();
            fpnlDiagDataInterval.SuspendLayout();
            SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.ForeColor = Color.Black;
            label6.Name = "label6";
            // 
            // tabAnalogs
            // 
            tabAnalogs.BackColor = SystemColors.Control;
            tabAnalogs.Controls.Add(label30);
            tabAnalogs.Controls.Add(txtAnalogLo);
            tabAnalogs.Controls.Add(txtAnalogHi);
            tabAnalogs.Controls.Add(grpOutputs);
            tabAnalogs.Controls.Add(labEnableAnalogs);
            tabAnalogs.Controls.Add(labAnalogState);
            tabAnalogs.Controls.Add(labOutput);
            tabAnalogs.Controls.Add(label28);
            tabAnalogs.Controls.Add(label32);
            tabAnalogs.Controls.Add(label34);
            tabAnalogs.Controls.Add(labMode);
            tabAnalogs.Controls.Add(label33);
            tabAnalogs.Controls.Add(labSource);
            tabAnalogs.Controls.Add(label35);
            resources.ApplyResources(tabAnalogs, "tabAnalogs");
            tabAnalogs.Name = "tabAnalogs";
            // 
            // label30
            // 
            resources.ApplyResources(label30, "label30");
            label30.Name = "label30";
            // 
            // txtAnalogLo
            // 
            resources.ApplyResources(txtAnalogLo, "txtAnalogLo");
            txtAnalogLo.ForeColor = Color.RoyalBlue;
            txtAnalogLo.Name = "txtAnalogLo";
            txtAnalogLo.Tag = "";
            txtAnalogLo.Validating += new CancelEventHandler(txtAnalogLo_Validating);
            // 
            // txtAnalogHi
            // 
            resources.ApplyResources(txtAnalogHi, "txtAnalogHi");
            txtAnalogHi.ForeColor = Color.RoyalBlue;
            txtAnalogHi.Name = "txtAnalogHi";
            txtAnalogHi.Tag = "";
            txtAnalogHi.Validating += new CancelEventHandler(txtAnalogHi_Validating);
            // 
            // grpOutputs
            // 
            grpOutputs.Controls.Add(radAnalog3);
            grpOutputs.Controls.Add(radAnalog2);
            grpOutputs.Controls.Add(radAnalog1);
            resources.ApplyResources(grpOutputs, "grpOutputs");
            grpOutputs.Name = "grpOutputs";
            grpOutputs.TabStop = false;
            grpOutputs.Tag = "";
            // 
            // radAnalog3
            // 
            resources.ApplyResources(radAnalog3, "radAnalog3");
            radAnalog3.Name = "radAnalog3";
            radAnalog3.UseVisualStyleBackColor = true;
            radAnalog3.CheckedChanged += new EventHandler(radAnalog3_CheckedChanged);
            // 
            // radAnalog2
            // 
            resources.ApplyResources(radAnalog2, "radAnalog2");
            radAnalog2.Name = "radAnalog2";
            radAnalog2.UseVisualStyleBackColor = true;
            radAnalog2.CheckedChanged += new EventHandler(radAnalog2_CheckedChanged);
            // 
            // radAnalog1
            // 
            resources.ApplyResources(radAnalog1, "radAnalog1");
            radAnalog1.Checked = true;
            radAnalog1.Name = "radAnalog1";
            radAnalog1.TabStop = true;
            radAnalog1.UseVisualStyleBackColor = true;
            radAnalog1.CheckedChanged += new EventHandler(radAnalog1_CheckedChanged);
            // 
            // labEnableAnalogs
            // 
            resources.ApplyResources(labEnableAnalogs, "labEnableAnalogs");
            labEnableAnalogs.ForeColor = Color.RoyalBlue;
            labEnableAnalogs.Name = "labEnableAnalogs";
            labEnableAnalogs.Tag = "Disable";
            labEnableAnalogs.Click += new EventHandler(labEnableAnalogs_Click);
            labEnableAnalogs.MouseLeave += new EventHandler(Gen_MouseLeave);
            labEnableAnalogs.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // labAnalogState
            // 
            resources.ApplyResources(labAnalogState, "labAnalogState");
            labAnalogState.Name = "labAnalogState";
            // 
            // labOutput
            // 
            resources.ApplyResources(labOutput, "labOutput");
            labOutput.ForeColor = Color.Red;
            labOutput.Name = "labOutput";
            // 
            // label28
            // 
            resources.ApplyResources(label28, "label28");
            label28.Name = "label28";
            // 
            // label32
            // 
            resources.ApplyResources(label32, "label32");
            label32.Name = "label32";
            // 
            // label34
            // 
            resources.ApplyResources(label34, "label34");
            label34.Name = "label34";
            // 
            // labMode
            // 
            resources.ApplyResources(labMode, "labMode");
            labMode.ForeColor = Color.RoyalBlue;
            labMode.Name = "labMode";
            labMode.Tag = "Disable1";
            labMode.Click += new EventHandler(labMode_Click);
            labMode.MouseLeave += new EventHandler(Gen_MouseLeave);
            labMode.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // label33
            // 
            resources.ApplyResources(label33, "label33");
            label33.Name = "label33";
            // 
            // labSource
            // 
            resources.ApplyResources(labSource, "labSource");
            labSource.ForeColor = Color.RoyalBlue;
            labSource.Name = "labSource";
            labSource.Tag = "Disable1";
            labSource.Click += new EventHandler(labSource_Click);
            labSource.MouseLeave += new EventHandler(Gen_MouseLeave);
            labSource.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // label35
            // 
            resources.ApplyResources(label35, "label35");
            label35.Name = "label35";
            // 
            // tabSettings
            // 
            tabSettings.BackColor = SystemColors.Control;
            tabSettings.Controls.Add(labAutoResume);
            tabSettings.Controls.Add(chkAutoResume);
            tabSettings.Controls.Add(grpSideIndicators);
            tabSettings.Controls.Add(labSerialNumber);
            tabSettings.Controls.Add(label23);
            tabSettings.Controls.Add(grpSecondProfileSource);
            tabSettings.Controls.Add(txtOverRun);
            tabSettings.Controls.Add(txtVirtIdlerLimit);
            tabSettings.Controls.Add(txtVirtMotorLimit);
            tabSettings.Controls.Add(label38);
            tabSettings.Controls.Add(label45);
            tabSettings.Controls.Add(label29);
            tabSettings.Controls.Add(labFrameName);
            tabSettings.Controls.Add(grpMode);
            tabSettings.Controls.Add(labRememberLimits);
            tabSettings.Controls.Add(labFrameInvert);
            tabSettings.Controls.Add(label21);
            tabSettings.Controls.Add(label19);
            tabSettings.Controls.Add(label18);
            resources.ApplyResources(tabSettings, "tabSettings");
            tabSettings.Name = "tabSettings";
            // 
            // labAutoResume
            // 
            resources.ApplyResources(labAutoResume, "labAutoResume");
            labAutoResume.Name = "labAutoResume";
            // 
            // chkAutoResume
            // 
            resources.ApplyResources(chkAutoResume, "chkAutoResume");
            chkAutoResume.Name = "chkAutoResume";
            chkAutoResume.UseVisualStyleBackColor = true;
            chkAutoResume.Click += new EventHandler(chkAutoResume_Click);
            // 
            // grpSideIndicators
            // 
            grpSideIndicators.AccessibleRole = AccessibleRole.None;
            grpSideIndicators.CausesValidation = false;
            grpSideIndicators.Controls.Add(txtRightInd);
            grpSideIndicators.Controls.Add(txtLeftInd);
            grpSideIndicators.Controls.Add(label24);
            grpSideIndicators.Controls.Add(label16);
            grpSideIndicators.FlatStyle = FlatStyle.Flat;
            resources.ApplyResources(grpSideIndicators, "grpSideIndicators");
            grpSideIndicators.Name = "grpSideIndicators";
            grpSideIndicators.TabStop = false;
            grpSideIndicators.Tag = "1";
            // 
            // txtRightInd
            // 
            resources.ApplyResources(txtRightInd, "txtRightInd");
            txtRightInd.Name = "txtRightInd";
            txtRightInd.Tag = "4";
            txtRightInd.Validating += new CancelEventHandler(txtRightInd_Validating);
            // 
            // txtLeftInd
            // 
            resources.ApplyResources(txtLeftInd, "txtLeftInd");
            txtLeftInd.Name = "txtLeftInd";
            txtLeftInd.Tag = "4";
            txtLeftInd.Validating += new CancelEventHandler(txtLeftInd_Validating);
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // labSerialNumber
            // 
            resources.ApplyResources(labSerialNumber, "labSerialNumber");
            labSerialNumber.ForeColor = Color.RoyalBlue;
            labSerialNumber.Name = "labSerialNumber";
            labSerialNumber.Tag = "5";
            labSerialNumber.Click += new EventHandler(labSerialNumber_Click);
            labSerialNumber.MouseLeave += new EventHandler(Gen_MouseLeave);
            labSerialNumber.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            // 
            // grpSecondProfileSource
            // 
            grpSecondProfileSource.AccessibleRole = AccessibleRole.None;
            grpSecondProfileSource.CausesValidation = false;
            grpSecondProfileSource.Controls.Add(grpType);
            grpSecondProfileSource.Controls.Add(grpSource);
            grpSecondProfileSource.FlatStyle = FlatStyle.Flat;
            resources.ApplyResources(grpSecondProfileSource, "grpSecondProfileSource");
            grpSecondProfileSource.Name = "grpSecondProfileSource";
            grpSecondProfileSource.TabStop = false;
            grpSecondProfileSource.Tag = "Disable";
            // 
            // grpType
            // 
            grpType.Controls.Add(radProfile);
            grpType.Controls.Add(radTrend);
            grpType.Controls.Add(txtTrendSamples);
            grpType.Controls.Add(labTrendSamples);
            resources.ApplyResources(grpType, "grpType");
            grpType.Name = "grpType";
            grpType.TabStop = false;
            // 
            // radProfile
            // 
            resources.ApplyResources(radProfile, "radProfile");
            radProfile.Checked = true;
            radProfile.Name = "radProfile";
            radProfile.TabStop = true;
            radProfile.Tag = "";
            radProfile.UseVisualStyleBackColor = true;
            // 
            // radTrend
            // 
            resources.ApplyResources(radTrend, "radTrend");
            radTrend.Name = "radTrend";
            radTrend.Tag = "";
            radTrend.UseVisualStyleBackColor = true;
            radTrend.CheckedChanged += new EventHandler(radTrend_CheckedChanged);
            // 
            // txtTrendSamples
            // 
            resources.ApplyResources(txtTrendSamples, "txtTrendSamples");
            txtTrendSamples.Name = "txtTrendSamples";
            txtTrendSamples.Validating += new CancelEventHandler(txtTrendSamples_Validating);
            // 
            // labTrendSamples
            // 
            resources.ApplyResources(labTrendSamples, "labTrendSamples");
            labTrendSamples.Name = "labTrendSamples";
            // 
            // grpSource
            // 
            grpSource.Controls.Add(chkAnalogStatic);
            grpSource.Controls.Add(radConst2);
            grpSource.Controls.Add(labEditRecipe);
            grpSource.Controls.Add(txtZones2);
            grpSource.Controls.Add(labZones2);
            grpSource.Controls.Add(radConst1);
            grpSource.Controls.Add(radConst0);
            grpSource.Controls.Add(radConst3);
            resources.ApplyResources(grpSource, "grpSource");
            grpSource.Name = "grpSource";
            grpSource.TabStop = false;
            // 
            // chkAnalogStatic
            // 
            resources.ApplyResources(chkAnalogStatic, "chkAnalogStatic");
            chkAnalogStatic.Name = "chkAnalogStatic";
            chkAnalogStatic.UseVisualStyleBackColor = true;
            chkAnalogStatic.VisibleChanged += new EventHandler(chkAnalogStatic_VisibleChanged);
            chkAnalogStatic.Click += new EventHandler(chkAnalogStatic_Click);
            // 
            // radConst2
            // 
            resources.ApplyResources(radConst2, "radConst2");
            radConst2.Name = "radConst2";
            radConst2.Tag = "";
            radConst2.UseVisualStyleBackColor = true;
            radConst2.Click += new EventHandler(radConst2_Click);
            // 
            // labEditRecipe
            // 
            resources.ApplyResources(labEditRecipe, "labEditRecipe");
            labEditRecipe.Name = "labEditRecipe";
            // 
            // txtZones2
            // 
            resources.ApplyResources(txtZones2, "txtZones2");
            txtZones2.Name = "txtZones2";
            txtZones2.Validating += new CancelEventHandler(txtZones2_Validating);
            // 
            // labZones2
            // 
            resources.ApplyResources(labZones2, "labZones2");
            labZones2.ForeColor = SystemColors.ControlText;
            labZones2.Name = "labZones2";
            // 
            // radConst1
            // 
            resources.ApplyResources(radConst1, "radConst1");
            radConst1.Checked = true;
            radConst1.Name = "radConst1";
            radConst1.TabStop = true;
            radConst1.Tag = "";
            radConst1.UseVisualStyleBackColor = true;
            radConst1.Click += new EventHandler(radConst1_Click);
            // 
            // radConst0
            // 
            resources.ApplyResources(radConst0, "radConst0");
            radConst0.Name = "radConst0";
            radConst0.Tag = "";
            radConst0.UseVisualStyleBackColor = true;
            radConst0.Click += new EventHandler(radConst0_Click);
            // 
            // radConst3
            // 
            resources.ApplyResources(radConst3, "radConst3");
            radConst3.Name = "radConst3";
            radConst3.Tag = "";
            radConst3.UseVisualStyleBackColor = true;
            radConst3.CheckedChanged += new EventHandler(radConst3_CheckedChanged);
            radConst3.Click += new EventHandler(radConst3_Click);
            // 
            // txtOverRun
            // 
            resources.ApplyResources(txtOverRun, "txtOverRun");
            txtOverRun.Name = "txtOverRun";
            txtOverRun.Tag = "4";
            txtOverRun.Validating += new CancelEventHandler(txtOverRun_Validating);
            // 
            // txtVirtIdlerLimit
            // 
            resources.ApplyResources(txtVirtIdlerLimit, "txtVirtIdlerLimit");
            txtVirtIdlerLimit.Name = "txtVirtIdlerLimit";
            txtVirtIdlerLimit.Tag = "4";
            txtVirtIdlerLimit.Validating += new CancelEventHandler(txtVirtIdlerLimit_Validating);
            // 
            // txtVirtMotorLimit
            // 
            resources.ApplyResources(txtVirtMotorLimit, "txtVirtMotorLimit");
            txtVirtMotorLimit.Name = "txtVirtMotorLimit";
            txtVirtMotorLimit.Tag = "4";
            txtVirtMotorLimit.Validating += new CancelEventHandler(txtVirtMotorLimit_Validating);
            // 
            // label38
            // 
            resources.ApplyResources(label38, "label38");
            label38.Name = "label38";
            // 
            // label45
            // 
            resources.ApplyResources(label45, "label45");
            label45.Name = "label45";
            // 
            // label29
            // 
            resources.ApplyResources(label29, "label29");
            label29.Name = "label29";
            // 
            // labFrameName
            // 
            resources.ApplyResources(labFrameName, "labFrameName");
            labFrameName.ForeColor = Color.RoyalBlue;
            labFrameName.Name = "labFrameName";
            labFrameName.Tag = "";
            labFrameName.Click += new EventHandler(labFrameName_Click);
            labFrameName.MouseLeave += new EventHandler(Gen_MouseLeave);
            labFrameName.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // grpMode
            // 
            grpMode.AccessibleRole = AccessibleRole.None;
            grpMode.CausesValidation = false;
            grpMode.Controls.Add(radFixed);
            grpMode.Controls.Add(radAuto);
            grpMode.FlatStyle = FlatStyle.Flat;
            resources.ApplyResources(grpMode, "grpMode");
            grpMode.Name = "grpMode";
            grpMode.TabStop = false;
            grpMode.Tag = "5";
            // 
            // radFixed
            // 
            resources.ApplyResources(radFixed, "radFixed");
            radFixed.Name = "radFixed";
            radFixed.Tag = "";
            radFixed.UseVisualStyleBackColor = true;
            radFixed.CheckedChanged += new EventHandler(radFixed_CheckedChanged);
            // 
            // radAuto
            // 
            resources.ApplyResources(radAuto, "radAuto");
            radAuto.Checked = true;
            radAuto.Name = "radAuto";
            radAuto.TabStop = true;
            radAuto.Tag = "";
            radAuto.UseVisualStyleBackColor = true;
            radAuto.CheckedChanged += new EventHandler(radAuto_CheckedChanged);
            // 
            // labRememberLimits
            // 
            resources.ApplyResources(labRememberLimits, "labRememberLimits");
            labRememberLimits.ForeColor = Color.RoyalBlue;
            labRememberLimits.Name = "labRememberLimits";
            labRememberLimits.Tag = "3";
            labRememberLimits.Click += new EventHandler(labRememberLimits_Click);
            labRememberLimits.MouseLeave += new EventHandler(Gen_MouseLeave);
            labRememberLimits.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // labFrameInvert
            // 
            resources.ApplyResources(labFrameInvert, "labFrameInvert");
            labFrameInvert.ForeColor = Color.RoyalBlue;
            labFrameInvert.Name = "labFrameInvert";
            labFrameInvert.Tag = "4";
            labFrameInvert.Click += new EventHandler(labFrameInvert_Click);
            labFrameInvert.MouseLeave += new EventHandler(Gen_MouseLeave);
            labFrameInvert.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // label21
            // 
            resources.ApplyResources(label21, "label21");
            label21.Name = "label21";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // tabStatus
            // 
            tabStatus.BackColor = SystemColors.Control;
            tabStatus.Controls.Add(panComError);
            tabStatus.Controls.Add(panWebBreak);
            tabStatus.Controls.Add(panLimitStop);
            tabStatus.Controls.Add(panVP);
            tabStatus.Controls.Add(panVN);
            tabStatus.Controls.Add(panCountError);
            tabStatus.Controls.Add(panLimit);
            tabStatus.Controls.Add(panLimitSwitch);
            tabStatus.Controls.Add(panWebDetect);
            resources.ApplyResources(tabStatus, "tabStatus");
            tabStatus.Name = "tabStatus";
            // 
            // panComError
            // 
            resources.ApplyResources(panComError, "panComError");
            panComError.Controls.Add(labComError);
            panComError.Name = "panComError";
            panComError.Tag = "Green";
            // 
            // labComError
            // 
            resources.ApplyResources(labComError, "labComError");
            labComError.BackColor = Color.FromArgb(0, 192, 0);
            labComError.ForeColor = Color.White;
            labComError.Name = "labComError";
            // 
            // panWebBreak
            // 
            resources.ApplyResources(panWebBreak, "panWebBreak");
            panWebBreak.Controls.Add(labWebBreak);
            panWebBreak.Name = "panWebBreak";
            panWebBreak.Tag = "Green";
            // 
            // labWebBreak
            // 
            resources.ApplyResources(labWebBreak, "labWebBreak");
            labWebBreak.BackColor = Color.FromArgb(0, 192, 0);
            labWebBreak.ForeColor = Color.White;
            labWebBreak.Name = "labWebBreak";
            // 
            // panLimitStop
            // 
            resources.ApplyResources(panLimitStop, "panLimitStop");
            panLimitStop.Controls.Add(labLimitStop);
            panLimitStop.Name = "panLimitStop";
            panLimitStop.Tag = "Green";
            // 
            // labLimitStop
            // 
            resources.ApplyResources(labLimitStop, "labLimitStop");
            labLimitStop.BackColor = Color.FromArgb(0, 192, 0);
            labLimitStop.ForeColor = Color.White;
            labLimitStop.Name = "labLimitStop";
            // 
            // panVP
            // 
            resources.ApplyResources(panVP, "panVP");
            panVP.Controls.Add(labVPfault);
            panVP.Name = "panVP";
            panVP.Tag = "Green";
            // 
            // labVPfault
            // 
            resources.ApplyResources(labVPfault, "labVPfault");
            labVPfault.BackColor = Color.FromArgb(0, 192, 0);
            labVPfault.ForeColor = Color.White;
            labVPfault.Name = "labVPfault";
            // 
            // panVN
            // 
            resources.ApplyResources(panVN, "panVN");
            panVN.Controls.Add(labVNfault);
            panVN.Name = "panVN";
            panVN.Tag = "Green";
            // 
            // labVNfault
            // 
            resources.ApplyResources(labVNfault, "labVNfault");
            labVNfault.BackColor = Color.FromArgb(0, 192, 0);
            labVNfault.ForeColor = Color.White;
            labVNfault.Name = "labVNfault";
            // 
            // panCountError
            // 
            resources.ApplyResources(panCountError, "panCountError");
            panCountError.Controls.Add(labCountError);
            panCountError.Name = "panCountError";
            panCountError.Tag = "Green";
            // 
            // labCountError
            // 
            resources.ApplyResources(labCountError, "labCountError");
            labCountError.BackColor = Color.FromArgb(0, 192, 0);
            labCountError.ForeColor = Color.White;
            labCountError.Name = "labCountError";
            // 
            // panLimit
            // 
            resources.ApplyResources(panLimit, "panLimit");
            panLimit.Controls.Add(labLimit);
            panLimit.Name = "panLimit";
            panLimit.Tag = "Green";
            // 
            // labLimit
            // 
            resources.ApplyResources(labLimit, "labLimit");
            labLimit.BackColor = Color.FromArgb(0, 192, 0);
            labLimit.ForeColor = Color.White;
            labLimit.Name = "labLimit";
            // 
            // panLimitSwitch
            // 
            resources.ApplyResources(panLimitSwitch, "panLimitSwitch");
            panLimitSwitch.Controls.Add(labLimitSwitch);
            panLimitSwitch.Name = "panLimitSwitch";
            panLimitSwitch.Tag = "Green";
            // 
            // labLimitSwitch
            // 
            resources.ApplyResources(labLimitSwitch, "labLimitSwitch");
            labLimitSwitch.BackColor = Color.FromArgb(0, 192, 0);
            labLimitSwitch.ForeColor = Color.White;
            labLimitSwitch.Name = "labLimitSwitch";
            // 
            // panWebDetect
            // 
            resources.ApplyResources(panWebDetect, "panWebDetect");
            panWebDetect.Controls.Add(labWebDetect);
            panWebDetect.Name = "panWebDetect";
            panWebDetect.Tag = "Green";
            // 
            // labWebDetect
            // 
            resources.ApplyResources(labWebDetect, "labWebDetect");
            labWebDetect.BackColor = Color.FromArgb(0, 192, 0);
            labWebDetect.ForeColor = Color.White;
            labWebDetect.Name = "labWebDetect";
            // 
            // tabDiags
            // 
            tabDiags.BackColor = SystemColors.Control;
            tabDiags.Controls.Add(lab20Perc);
            tabDiags.Controls.Add(lab40Perc);
            tabDiags.Controls.Add(lab60Perc);
            tabDiags.Controls.Add(lab80Perc);
            tabDiags.Controls.Add(labScanSpeedValue);
            tabDiags.Controls.Add(labScanSpeedLab);
            tabDiags.Controls.Add(labSampleCountValue);
            tabDiags.Controls.Add(label39);
            tabDiags.Controls.Add(labScanTimeValue);
            tabDiags.Controls.Add(label37);
            tabDiags.Controls.Add(label36);
            tabDiags.Controls.Add(pbxJogRight);
            tabDiags.Controls.Add(pbxPause);
            tabDiags.Controls.Add(pbxJogLeft);
            tabDiags.Controls.Add(labIdlerCell);
            tabDiags.Controls.Add(pbxMotorCell);
            tabDiags.Controls.Add(labMotorCell);
            tabDiags.Controls.Add(labIdlerLimit);
            tabDiags.Controls.Add(labMotorLimit);
            tabDiags.Controls.Add(pbxIdlerCell);
            tabDiags.Controls.Add(pbxIdlerLimit);
            tabDiags.Controls.Add(pbxMotorLimit);
            tabDiags.Controls.Add(labPositionUnits);
            tabDiags.Controls.Add(labPositionName);
            tabDiags.Controls.Add(labAverageValue);
            tabDiags.Controls.Add(labAverageUnits);
            tabDiags.Controls.Add(labProfile1Value);
            tabDiags.Controls.Add(labProfile1Units);
            tabDiags.Controls.Add(labAverageName);
            tabDiags.Controls.Add(labProfile1Name);
            tabDiags.Controls.Add(pbxSliderI);
            tabDiags.Controls.Add(pbxSliderM);
            tabDiags.Controls.Add(pbxSensor);
            tabDiags.Controls.Add(labMotorEnd);
            tabDiags.Controls.Add(labMotorEdge);
            tabDiags.Controls.Add(labIdlerEdge);
            tabDiags.Controls.Add(labIdlerEnd);
            tabDiags.Controls.Add(pictureBox1);
            tabDiags.Controls.Add(labPos);
            resources.ApplyResources(tabDiags, "tabDiags");
            tabDiags.Name = "tabDiags";
            // 
            // lab20Perc
            // 
            resources.ApplyResources(lab20Perc, "lab20Perc");
            lab20Perc.ForeColor = Color.White;
            lab20Perc.Name = "lab20Perc";
            // 
            // lab40Perc
            // 
            resources.ApplyResources(lab40Perc, "lab40Perc");
            lab40Perc.ForeColor = Color.White;
            lab40Perc.Name = "lab40Perc";
            // 
            // lab60Perc
            // 
            resources.ApplyResources(lab60Perc, "lab60Perc");
            lab60Perc.ForeColor = Color.White;
            lab60Perc.Name = "lab60Perc";
            // 
            // lab80Perc
            // 
            resources.ApplyResources(lab80Perc, "lab80Perc");
            lab80Perc.ForeColor = Color.White;
            lab80Perc.Name = "lab80Perc";
            // 
            // labScanSpeedValue
            // 
            resources.ApplyResources(labScanSpeedValue, "labScanSpeedValue");
            labScanSpeedValue.Name = "labScanSpeedValue";
            // 
            // labScanSpeedLab
            // 
            resources.ApplyResources(labScanSpeedLab, "labScanSpeedLab");
            labScanSpeedLab.Name = "labScanSpeedLab";
            // 
            // labSampleCountValue
            // 
            resources.ApplyResources(labSampleCountValue, "labSampleCountValue");
            labSampleCountValue.Name = "labSampleCountValue";
            // 
            // label39
            // 
            resources.ApplyResources(label39, "label39");
            label39.Name = "label39";
            // 
            // labScanTimeValue
            // 
            resources.ApplyResources(labScanTimeValue, "labScanTimeValue");
            labScanTimeValue.Name = "labScanTimeValue";
            // 
            // label37
            // 
            resources.ApplyResources(label37, "label37");
            label37.Name = "label37";
            // 
            // label36
            // 
            resources.ApplyResources(label36, "label36");
            label36.Name = "label36";
            // 
            // pbxJogRight
            // 
            resources.ApplyResources(pbxJogRight, "pbxJogRight");
            pbxJogRight.Image = Properties.Resources.i7_Jog_Fwd_Up_78_;
            pbxJogRight.Name = "pbxJogRight";
            pbxJogRight.TabStop = false;
            pbxJogRight.MouseDown += new MouseEventHandler(pbxJogRight_MouseDown);
            pbxJogRight.MouseUp += new MouseEventHandler(pbxJogRight_MouseUp);
            // 
            // pbxPause
            // 
            resources.ApplyResources(pbxPause, "pbxPause");
            pbxPause.Image = Properties.Resources.Pause_Btn_Up;
            pbxPause.Name = "pbxPause";
            pbxPause.TabStop = false;
            pbxPause.MouseDown += new MouseEventHandler(pbxPause_MouseDown);
            pbxPause.MouseUp += new MouseEventHandler(pbxPause_MouseUp);
            // 
            // pbxJogLeft
            // 
            resources.ApplyResources(pbxJogLeft, "pbxJogLeft");
            pbxJogLeft.Image = Properties.Resources.i5_Jog_Bkw_Up_76_;
            pbxJogLeft.Name = "pbxJogLeft";
            pbxJogLeft.TabStop = false;
            pbxJogLeft.MouseDown += new MouseEventHandler(pbxJogLeft_MouseDown);
            pbxJogLeft.MouseUp += new MouseEventHandler(pbxJogLeft_MouseUp);
            // 
            // labIdlerCell
            // 
            resources.ApplyResources(labIdlerCell, "labIdlerCell");
            labIdlerCell.ForeColor = Color.Black;
            labIdlerCell.Name = "labIdlerCell";
            // 
            // pbxMotorCell
            // 
            resources.ApplyResources(pbxMotorCell, "pbxMotorCell");
            pbxMotorCell.Image = Properties.Resources.h5_20px_Green_Off_GreyBk_67_;
            pbxMotorCell.Name = "pbxMotorCell";
            pbxMotorCell.TabStop = false;
            // 
            // labMotorCell
            // 
            resources.ApplyResources(labMotorCell, "labMotorCell");
            labMotorCell.ForeColor = Color.Black;
            labMotorCell.Name = "labMotorCell";
            // 
            // labIdlerLimit
            // 
            resources.ApplyResources(labIdlerLimit, "labIdlerLimit");
            labIdlerLimit.ForeColor = Color.Black;
            labIdlerLimit.Name = "labIdlerLimit";
            // 
            // labMotorLimit
            // 
            resources.ApplyResources(labMotorLimit, "labMotorLimit");
            labMotorLimit.ForeColor = Color.Black;
            labMotorLimit.Name = "labMotorLimit";
            // 
            // pbxIdlerCell
            // 
            resources.ApplyResources(pbxIdlerCell, "pbxIdlerCell");
            pbxIdlerCell.Image = Properties.Resources.h5_20px_Green_Off_GreyBk_67_;
            pbxIdlerCell.Name = "pbxIdlerCell";
            pbxIdlerCell.TabStop = false;
            // 
            // pbxIdlerLimit
            // 
            resources.ApplyResources(pbxIdlerLimit, "pbxIdlerLimit");
            pbxIdlerLimit.Image = Properties.Resources.h7_20px_Red_Off_GreyBk_69_;
            pbxIdlerLimit.Name = "pbxIdlerLimit";
            pbxIdlerLimit.TabStop = false;
            // 
            // pbxMotorLimit
            // 
            resources.ApplyResources(pbxMotorLimit, "pbxMotorLimit");
            pbxMotorLimit.Image = Properties.Resources.h7_20px_Red_Off_GreyBk_69_;
            pbxMotorLimit.Name = "pbxMotorLimit";
            pbxMotorLimit.TabStop = false;
            // 
            // labPositionUnits
            // 
            resources.ApplyResources(labPositionUnits, "labPositionUnits");
            labPositionUnits.ForeColor = Color.DarkRed;
            labPositionUnits.Name = "labPositionUnits";
            // 
            // labPositionName
            // 
            resources.ApplyResources(labPositionName, "labPositionName");
            labPositionName.Name = "labPositionName";
            // 
            // labAverageValue
            // 
            resources.ApplyResources(labAverageValue, "labAverageValue");
            labAverageValue.ForeColor = Color.LimeGreen;
            labAverageValue.Name = "labAverageValue";
            // 
            // labAverageUnits
            // 
            resources.ApplyResources(labAverageUnits, "labAverageUnits");
            labAverageUnits.ForeColor = Color.DarkRed;
            labAverageUnits.Name = "labAverageUnits";
            // 
            // labProfile1Value
            // 
            resources.ApplyResources(labProfile1Value, "labProfile1Value");
            labProfile1Value.ForeColor = Color.LimeGreen;
            labProfile1Value.Name = "labProfile1Value";
            // 
            // labProfile1Units
            // 
            resources.ApplyResources(labProfile1Units, "labProfile1Units");
            labProfile1Units.ForeColor = Color.DarkRed;
            labProfile1Units.Name = "labProfile1Units";
            // 
            // labAverageName
            // 
            resources.ApplyResources(labAverageName, "labAverageName");
            labAverageName.Name = "labAverageName";
            // 
            // labProfile1Name
            // 
            resources.ApplyResources(labProfile1Name, "labProfile1Name");
            labProfile1Name.Name = "labProfile1Name";
            // 
            // pbxSliderI
            // 
            resources.ApplyResources(pbxSliderI, "pbxSliderI");
            pbxSliderI.Image = Properties.Resources.i2_Slider_Arrow_73_;
            pbxSliderI.Name = "pbxSliderI";
            pbxSliderI.TabStop = false;
            // 
            // pbxSliderM
            // 
            pbxSliderM.Image = Properties.Resources.i2_Slider_Arrow_73_;
            resources.ApplyResources(pbxSliderM, "pbxSliderM");
            pbxSliderM.Name = "pbxSliderM";
            pbxSliderM.TabStop = false;
            // 
            // pbxSensor
            // 
            pbxSensor.BackColor = Color.White;
            pbxSensor.Image = Properties.Resources.i1_MCT_Slider_Icon_72_;
            resources.ApplyResources(pbxSensor, "pbxSensor");
            pbxSensor.Name = "pbxSensor";
            pbxSensor.TabStop = false;
            // 
            // labMotorEnd
            // 
            resources.ApplyResources(labMotorEnd, "labMotorEnd");
            labMotorEnd.ForeColor = Color.White;
            labMotorEnd.Name = "labMotorEnd";
            // 
            // labMotorEdge
            // 
            resources.ApplyResources(labMotorEdge, "labMotorEdge");
            labMotorEdge.Name = "labMotorEdge";
            // 
            // labIdlerEdge
            // 
            resources.ApplyResources(labIdlerEdge, "labIdlerEdge");
            labIdlerEdge.Name = "labIdlerEdge";
            // 
            // labIdlerEnd
            // 
            resources.ApplyResources(labIdlerEnd, "labIdlerEnd");
            labIdlerEnd.ForeColor = Color.White;
            labIdlerEnd.Name = "labIdlerEnd";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.BackColor = Color.White;
            pictureBox1.Image = Properties.Resources.h9_640x160px_Scan_Slider_710_;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // labPos
            // 
            resources.ApplyResources(labPos, "labPos");
            labPos.ForeColor = Color.LimeGreen;
            labPos.Name = "labPos";
            // 
            // tabRecipeSetup
            // 
            tabRecipeSetup.BackColor = SystemColors.Control;
            tabRecipeSetup.Controls.Add(grpDisplay);
            tabRecipeSetup.Controls.Add(label40);
            tabRecipeSetup.Controls.Add(btnDelete);
            tabRecipeSetup.Controls.Add(grpZones);
            tabRecipeSetup.Controls.Add(grpCurrentProducr);
            tabRecipeSetup.Controls.Add(btnAdd);
            tabRecipeSetup.Controls.Add(lstRecipe);
            resources.ApplyResources(tabRecipeSetup, "tabRecipeSetup");
            tabRecipeSetup.Name = "tabRecipeSetup";
            // 
            // grpDisplay
            // 
            grpDisplay.Controls.Add(grpProfile2);
            grpDisplay.Controls.Add(grpProfile1);
            resources.ApplyResources(grpDisplay, "grpDisplay");
            grpDisplay.Name = "grpDisplay";
            grpDisplay.TabStop = false;
            // 
            // grpProfile2
            // 
            grpProfile2.Controls.Add(chkDipsProf1);
            grpProfile2.Controls.Add(btnAlrmsDiag2);
            grpProfile2.Controls.Add(txtRangeHi2);
            grpProfile2.Controls.Add(btnAutoSet2);
            grpProfile2.Controls.Add(txtTarget2);
            grpProfile2.Controls.Add(btnActive2);
            grpProfile2.Controls.Add(txtAlarmLo2);
            grpProfile2.Controls.Add(label10);
            grpProfile2.Controls.Add(txtAlarmHi2);
            grpProfile2.Controls.Add(label11);
            grpProfile2.Controls.Add(txtAlertHi2);
            grpProfile2.Controls.Add(label12);
            grpProfile2.Controls.Add(txtAlertLo2);
            grpProfile2.Controls.Add(label13);
            grpProfile2.Controls.Add(txtRangeLo2);
            grpProfile2.Controls.Add(label14);
            grpProfile2.Controls.Add(label15);
            grpProfile2.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(grpProfile2, "grpProfile2");
            grpProfile2.Name = "grpProfile2";
            grpProfile2.TabStop = false;
            grpProfile2.Tag = "";
            // 
            // chkDipsProf1
            // 
            resources.ApplyResources(chkDipsProf1, "chkDipsProf1");
            chkDipsProf1.Name = "chkDipsProf1";
            chkDipsProf1.UseVisualStyleBackColor = true;
            chkDipsProf1.CheckedChanged += new EventHandler(chkDipsProf1_CheckedChanged);
            // 
            // btnAlrmsDiag2
            // 
            resources.ApplyResources(btnAlrmsDiag2, "btnAlrmsDiag2");
            btnAlrmsDiag2.ForeColor = SystemColors.ControlText;
            btnAlrmsDiag2.Name = "btnAlrmsDiag2";
            btnAlrmsDiag2.UseVisualStyleBackColor = true;
            // 
            // txtRangeHi2
            // 
            resources.ApplyResources(txtRangeHi2, "txtRangeHi2");
            txtRangeHi2.Name = "txtRangeHi2";
            txtRangeHi2.Validating += new CancelEventHandler(txtRangeHi2_Validating);
            // 
            // btnAutoSet2
            // 
            btnAutoSet2.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(btnAutoSet2, "btnAutoSet2");
            btnAutoSet2.Name = "btnAutoSet2";
            btnAutoSet2.Tag = "";
            btnAutoSet2.UseVisualStyleBackColor = true;
            btnAutoSet2.Click += new EventHandler(btnAutoSet2_Click);
            // 
            // txtTarget2
            // 
            txtTarget2.AcceptsReturn = true;
            resources.ApplyResources(txtTarget2, "txtTarget2");
            txtTarget2.Name = "txtTarget2";
            txtTarget2.Validating += new CancelEventHandler(txtTarget2_Validating);
            // 
            // btnActive2
            // 
            resources.ApplyResources(btnActive2, "btnActive2");
            btnActive2.ForeColor = SystemColors.ControlText;
            btnActive2.Name = "btnActive2";
            btnActive2.UseVisualStyleBackColor = true;
            btnActive2.Click += new EventHandler(btnAutoSet2_Click);
            // 
            // txtAlarmLo2
            // 
            resources.ApplyResources(txtAlarmLo2, "txtAlarmLo2");
            txtAlarmLo2.Name = "txtAlarmLo2";
            txtAlarmLo2.Validating += new CancelEventHandler(txtAlarmLo2_Validating);
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.ForeColor = Color.Green;
            label10.Name = "label10";
            // 
            // txtAlarmHi2
            // 
            resources.ApplyResources(txtAlarmHi2, "txtAlarmHi2");
            txtAlarmHi2.Name = "txtAlarmHi2";
            txtAlarmHi2.Validating += new CancelEventHandler(txtAlarmHi2_Validating);
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.ForeColor = SystemColors.ControlText;
            label11.Name = "label11";
            // 
            // txtAlertHi2
            // 
            resources.ApplyResources(txtAlertHi2, "txtAlertHi2");
            txtAlertHi2.Name = "txtAlertHi2";
            txtAlertHi2.Validating += new CancelEventHandler(txtAlertHi2_Validating);
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.ForeColor = Color.Orange;
            label12.Name = "label12";
            // 
            // txtAlertLo2
            // 
            resources.ApplyResources(txtAlertLo2, "txtAlertLo2");
            txtAlertLo2.Name = "txtAlertLo2";
            txtAlertLo2.Validating += new CancelEventHandler(txtAlertLo2_Validating);
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.ForeColor = Color.Red;
            label13.Name = "label13";
            // 
            // txtRangeLo2
            // 
            resources.ApplyResources(txtRangeLo2, "txtRangeLo2");
            txtRangeLo2.Name = "txtRangeLo2";
            txtRangeLo2.Validating += new CancelEventHandler(txtRangeLo2_Validating);
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.ForeColor = SystemColors.ControlText;
            label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.ForeColor = SystemColors.ControlText;
            label15.Name = "label15";
            // 
            // grpProfile1
            // 
            grpProfile1.Controls.Add(chkDipsProf0);
            grpProfile1.Controls.Add(btnAlrmsDiag1);
            grpProfile1.Controls.Add(btnAutoSet1);
            grpProfile1.Controls.Add(btnActive1);
            grpProfile1.Controls.Add(label9);
            grpProfile1.Controls.Add(label8);
            grpProfile1.Controls.Add(label7);
            grpProfile1.Controls.Add(label5);
            grpProfile1.Controls.Add(label4);
            grpProfile1.Controls.Add(label3);
            grpProfile1.Controls.Add(txtRangeLo1);
            grpProfile1.Controls.Add(txtAlertLo1);
            grpProfile1.Controls.Add(txtRangeHi1);
            grpProfile1.Controls.Add(txtAlertHi1);
            grpProfile1.Controls.Add(txtAlarmHi1);
            grpProfile1.Controls.Add(txtAlarmLo1);
            grpProfile1.Controls.Add(txtTarget1);
            grpProfile1.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(grpProfile1, "grpProfile1");
            grpProfile1.Name = "grpProfile1";
            grpProfile1.TabStop = false;
            grpProfile1.Tag = "";
            // 
            // chkDipsProf0
            // 
            resources.ApplyResources(chkDipsProf0, "chkDipsProf0");
            chkDipsProf0.Name = "chkDipsProf0";
            chkDipsProf0.UseVisualStyleBackColor = true;
            chkDipsProf0.CheckedChanged += new EventHandler(chkDipsProf0_CheckedChanged);
            // 
            // btnAlrmsDiag1
            // 
            resources.ApplyResources(btnAlrmsDiag1, "btnAlrmsDiag1");
            btnAlrmsDiag1.ForeColor = SystemColors.ControlText;
            btnAlrmsDiag1.Name = "btnAlrmsDiag1";
            btnAlrmsDiag1.UseVisualStyleBackColor = true;
            // 
            // btnAutoSet1
            // 
            btnAutoSet1.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(btnAutoSet1, "btnAutoSet1");
            btnAutoSet1.Name = "btnAutoSet1";
            btnAutoSet1.Tag = "";
            btnAutoSet1.UseVisualStyleBackColor = true;
            btnAutoSet1.Click += new EventHandler(btnAutoSet1_Click);
            // 
            // btnActive1
            // 
            resources.ApplyResources(btnActive1, "btnActive1");
            btnActive1.ForeColor = SystemColors.ControlText;
            btnActive1.Name = "btnActive1";
            btnActive1.UseVisualStyleBackColor = true;
            btnActive1.Click += new EventHandler(btnAutoSet1_Click);
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.ForeColor = Color.Green;
            label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.ForeColor = SystemColors.ControlText;
            label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.ForeColor = Color.Orange;
            label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.ForeColor = Color.Red;
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.ForeColor = SystemColors.ControlText;
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = SystemColors.ControlText;
            label3.Name = "label3";
            // 
            // txtRangeLo1
            // 
            resources.ApplyResources(txtRangeLo1, "txtRangeLo1");
            txtRangeLo1.Name = "txtRangeLo1";
            txtRangeLo1.Validating += new CancelEventHandler(txtRangeLo1_Validating);
            // 
            // txtAlertLo1
            // 
            resources.ApplyResources(txtAlertLo1, "txtAlertLo1");
            txtAlertLo1.Name = "txtAlertLo1";
            txtAlertLo1.Validating += new CancelEventHandler(txtAlertLo1_Validating);
            // 
            // txtRangeHi1
            // 
            resources.ApplyResources(txtRangeHi1, "txtRangeHi1");
            txtRangeHi1.Name = "txtRangeHi1";
            txtRangeHi1.Validating += new CancelEventHandler(txtRangeHi1_Validating);
            // 
            // txtAlertHi1
            // 
            resources.ApplyResources(txtAlertHi1, "txtAlertHi1");
            txtAlertHi1.Name = "txtAlertHi1";
            txtAlertHi1.Validating += new CancelEventHandler(txtAlertHi1_Validating);
            // 
            // txtAlarmHi1
            // 
            resources.ApplyResources(txtAlarmHi1, "txtAlarmHi1");
            txtAlarmHi1.Name = "txtAlarmHi1";
            txtAlarmHi1.Validating += new CancelEventHandler(txtAlarmHi1_Validating);
            // 
            // txtAlarmLo1
            // 
            resources.ApplyResources(txtAlarmLo1, "txtAlarmLo1");
            txtAlarmLo1.Name = "txtAlarmLo1";
            txtAlarmLo1.Validating += new CancelEventHandler(txtAlarmLo1_Validating);
            // 
            // txtTarget1
            // 
            resources.ApplyResources(txtTarget1, "txtTarget1");
            txtTarget1.Name = "txtTarget1";
            txtTarget1.Validating += new CancelEventHandler(txtTarget1_Validating);
            // 
            // label40
            // 
            resources.ApplyResources(label40, "label40");
            label40.ForeColor = SystemColors.ControlText;
            label40.Name = "label40";
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.Name = "btnDelete";
            btnDelete.Tag = "";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // grpZones
            // 
            grpZones.Controls.Add(grpLimits);
            grpZones.Controls.Add(txtZones1);
            grpZones.Controls.Add(label25);
            grpZones.Controls.Add(txtSpeed);
            grpZones.Controls.Add(labSpeed);
            grpZones.Controls.Add(txtParkPos);
            grpZones.Controls.Add(label17);
            resources.ApplyResources(grpZones, "grpZones");
            grpZones.Name = "grpZones";
            grpZones.TabStop = false;
            // 
            // grpLimits
            // 
            grpLimits.Controls.Add(txtIdler);
            grpLimits.Controls.Add(txtWidth);
            grpLimits.Controls.Add(txtMotor);
            grpLimits.Controls.Add(label27);
            grpLimits.Controls.Add(label20);
            grpLimits.Controls.Add(label26);
            resources.ApplyResources(grpLimits, "grpLimits");
            grpLimits.Name = "grpLimits";
            grpLimits.TabStop = false;
            // 
            // txtIdler
            // 
            resources.ApplyResources(txtIdler, "txtIdler");
            txtIdler.Name = "txtIdler";
            txtIdler.Validating += new CancelEventHandler(txtIdler_Validating);
            // 
            // txtWidth
            // 
            resources.ApplyResources(txtWidth, "txtWidth");
            txtWidth.Name = "txtWidth";
            txtWidth.ReadOnly = true;
            // 
            // txtMotor
            // 
            resources.ApplyResources(txtMotor, "txtMotor");
            txtMotor.Name = "txtMotor";
            txtMotor.Validating += new CancelEventHandler(txtMotor_Validating);
            // 
            // label27
            // 
            resources.ApplyResources(label27, "label27");
            label27.ForeColor = SystemColors.ControlText;
            label27.Name = "label27";
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.ForeColor = SystemColors.ControlText;
            label20.Name = "label20";
            // 
            // label26
            // 
            resources.ApplyResources(label26, "label26");
            label26.ForeColor = SystemColors.ControlText;
            label26.Name = "label26";
            // 
            // txtZones1
            // 
            resources.ApplyResources(txtZones1, "txtZones1");
            txtZones1.Name = "txtZones1";
            txtZones1.Validating += new CancelEventHandler(txtZones1_Validating);
            // 
            // label25
            // 
            resources.ApplyResources(label25, "label25");
            label25.ForeColor = SystemColors.ControlText;
            label25.Name = "label25";
            // 
            // txtSpeed
            // 
            resources.ApplyResources(txtSpeed, "txtSpeed");
            txtSpeed.Name = "txtSpeed";
            txtSpeed.Validating += new CancelEventHandler(txtSpeed_Validating);
            // 
            // labSpeed
            // 
            resources.ApplyResources(labSpeed, "labSpeed");
            labSpeed.ForeColor = SystemColors.ControlText;
            labSpeed.Name = "labSpeed";
            // 
            // txtParkPos
            // 
            resources.ApplyResources(txtParkPos, "txtParkPos");
            txtParkPos.Name = "txtParkPos";
            txtParkPos.Validating += new CancelEventHandler(txtParkPos_Validating);
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.ForeColor = SystemColors.ControlText;
            label17.Name = "label17";
            // 
            // grpCurrentProducr
            // 
            grpCurrentProducr.Controls.Add(txtRecipeName);
            grpCurrentProducr.Controls.Add(label2);
            grpCurrentProducr.Controls.Add(cmbProduct);
            grpCurrentProducr.Controls.Add(labName);
            resources.ApplyResources(grpCurrentProducr, "grpCurrentProducr");
            grpCurrentProducr.Name = "grpCurrentProducr";
            grpCurrentProducr.TabStop = false;
            grpCurrentProducr.Tag = "Disable";
            // 
            // txtRecipeName
            // 
            resources.ApplyResources(txtRecipeName, "txtRecipeName");
            txtRecipeName.Name = "txtRecipeName";
            txtRecipeName.Validating += new CancelEventHandler(txtRecipeName_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = SystemColors.ControlText;
            label2.Name = "label2";
            // 
            // cmbProduct
            // 
            resources.ApplyResources(cmbProduct, "cmbProduct");
            cmbProduct.FormattingEnabled = true;
            cmbProduct.Name = "cmbProduct";
            cmbProduct.SelectionChangeCommitted += new EventHandler(cmbProduct_SelectionChangeCommitted);
            // 
            // labName
            // 
            resources.ApplyResources(labName, "labName");
            labName.ForeColor = SystemColors.ControlText;
            labName.Name = "labName";
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Name = "btnAdd";
            btnAdd.Tag = "";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // lstRecipe
            // 
            lstRecipe.FormattingEnabled = true;
            resources.ApplyResources(lstRecipe, "lstRecipe");
            lstRecipe.Name = "lstRecipe";
            lstRecipe.SelectedIndexChanged += new EventHandler(lstRecipe_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(tabRecipeSetup);
            tabControl1.Controls.Add(tabDiags);
            tabControl1.Controls.Add(tabStatus);
            tabControl1.Controls.Add(tabSettings);
            tabControl1.Controls.Add(tabAnalogs);
            tabControl1.Controls.Add(tabEngineering);
            tabControl1.Cursor = Cursors.Arrow;
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            tabControl1.KeyDown += new KeyEventHandler(tabControl1_KeyDown);
            // 
            // tabEngineering
            // 
            tabEngineering.BackColor = SystemColors.Control;
            tabEngineering.Controls.Add(fpnlDiagFileSaveInterval);
            tabEngineering.Controls.Add(labDiagFileSaveInterval);
            tabEngineering.Controls.Add(chkDiagnostic);
            tabEngineering.Controls.Add(fpnlDiagDataInterval);
            tabEngineering.Controls.Add(labDiagDataInterval);
            tabEngineering.Controls.Add(labDiagTitle);
            tabEngineering.Controls.Add(label22);
            tabEngineering.Controls.Add(cmbChannelOptions);
            tabEngineering.Controls.Add(labSecondProfile);
            tabEngineering.Controls.Add(label1);
            resources.ApplyResources(tabEngineering, "tabEngineering");
            tabEngineering.Name = "tabEngineering";
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.Name = "label22";
            // 
            // cmbChannelOptions
            // 
            resources.ApplyResources(cmbChannelOptions, "cmbChannelOptions");
            cmbChannelOptions.FormattingEnabled = true;
            cmbChannelOptions.Name = "cmbChannelOptions";
            cmbChannelOptions.SelectedIndexChanged += new EventHandler(cmbChannelOptions_SelectedIndexChanged);
            // 
            // labSecondProfile
            // 
            resources.ApplyResources(labSecondProfile, "labSecondProfile");
            labSecondProfile.ForeColor = Color.RoyalBlue;
            labSecondProfile.Name = "labSecondProfile";
            labSecondProfile.Tag = "2";
            labSecondProfile.Click += new EventHandler(labSecondProfile_Click);
            labSecondProfile.MouseHover += new EventHandler(Gen_MouseHover);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // fpnlDiagFileSaveInterval
            // 
            fpnlDiagFileSaveInterval.Controls.Add(txtDiagFileInterval);
            fpnlDiagFileSaveInterval.Controls.Add(label31);
            resources.ApplyResources(fpnlDiagFileSaveInterval, "fpnlDiagFileSaveInterval");
            fpnlDiagFileSaveInterval.Name = "fpnlDiagFileSaveInterval";
            // 
            // txtDiagFileInterval
            // 
            resources.ApplyResources(txtDiagFileInterval, "txtDiagFileInterval");
            txtDiagFileInterval.Name = "txtDiagFileInterval";
            txtDiagFileInterval.Validating += new CancelEventHandler(txtDiagFileInterval_Validating);
            // 
            // label31
            // 
            resources.ApplyResources(label31, "label31");
            label31.ForeColor = SystemColors.ControlText;
            label31.Name = "label31";
            // 
            // labDiagFileSaveInterval
            // 
            resources.ApplyResources(labDiagFileSaveInterval, "labDiagFileSaveInterval");
            labDiagFileSaveInterval.Name = "labDiagFileSaveInterval";
            // 
            // chkDiagnostic
            // 
            resources.ApplyResources(chkDiagnostic, "chkDiagnostic");
            chkDiagnostic.Name = "chkDiagnostic";
            chkDiagnostic.UseVisualStyleBackColor = true;
            chkDiagnostic.Click += new EventHandler(chkDiagnostic_Click);
            // 
            // fpnlDiagDataInterval
            // 
            fpnlDiagDataInterval.Controls.Add(txtDiagDataInterval);
            fpnlDiagDataInterval.Controls.Add(label41);
            resources.ApplyResources(fpnlDiagDataInterval, "fpnlDiagDataInterval");
            fpnlDiagDataInterval.Name = "fpnlDiagDataInterval";
            // 
            // txtDiagDataInterval
            // 
            resources.ApplyResources(txtDiagDataInterval, "txtDiagDataInterval");
            txtDiagDataInterval.Name = "txtDiagDataInterval";
            txtDiagDataInterval.Validating += new CancelEventHandler(txtDiagDataInterval_Validating);
            // 
            // label41
            // 
            resources.ApplyResources(label41, "label41");
            label41.ForeColor = SystemColors.ControlText;
            label41.Name = "label41";
            // 
            // labDiagDataInterval
            // 
            resources.ApplyResources(labDiagDataInterval, "labDiagDataInterval");
            labDiagDataInterval.Name = "labDiagDataInterval";
            // 
            // labDiagTitle
            // 
            resources.ApplyResources(labDiagTitle, "labDiagTitle");
            labDiagTitle.Name = "labDiagTitle";
            // 
            // frmScannerSettings
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label6);
            Controls.Add(tabControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            Name = "frmScannerSettings";
            FormClosing += new FormClosingEventHandler(ScannerSettings_FormClosing);
            Load += new EventHandler(ScannerSettings_Load);
            Shown += new EventHandler(ScannerSettings_Shown);
            KeyDown += new KeyEventHandler(ScannerSettings_KeyDown);
            tabAnalogs.ResumeLayout(false);
            tabAnalogs.PerformLayout();
            grpOutputs.ResumeLayout(false);
            grpOutputs.PerformLayout();
            tabSettings.ResumeLayout(false);
            tabSettings.PerformLayout();
            grpSideIndicators.ResumeLayout(false);
            grpSideIndicators.PerformLayout();
            grpSecondProfileSource.ResumeLayout(false);
            grpType.ResumeLayout(false);
            grpType.PerformLayout();
            grpSource.ResumeLayout(false);
            grpSource.PerformLayout();
            grpMode.ResumeLayout(false);
            grpMode.PerformLayout();
            tabStatus.ResumeLayout(false);
            panComError.ResumeLayout(false);
            panComError.PerformLayout();
            panWebBreak.ResumeLayout(false);
            panWebBreak.PerformLayout();
            panLimitStop.ResumeLayout(false);
            panLimitStop.PerformLayout();
            panVP.ResumeLayout(false);
            panVP.PerformLayout();
            panVN.ResumeLayout(false);
            panVN.PerformLayout();
            panCountError.ResumeLayout(false);
            panCountError.PerformLayout();
            panLimit.ResumeLayout(false);
            panLimit.PerformLayout();
            panLimitSwitch.ResumeLayout(false);
            panLimitSwitch.PerformLayout();
            panWebDetect.ResumeLayout(false);
            panWebDetect.PerformLayout();
            tabDiags.ResumeLayout(false);
            tabDiags.PerformLayout();
            ((ISupportInitialize)(pbxJogRight)).EndInit();
            ((ISupportInitialize)(pbxPause)).EndInit();
            ((ISupportInitialize)(pbxJogLeft)).EndInit();
            ((ISupportInitialize)(pbxMotorCell)).EndInit();
            ((ISupportInitialize)(pbxIdlerCell)).EndInit();
            ((ISupportInitialize)(pbxIdlerLimit)).EndInit();
            ((ISupportInitialize)(pbxMotorLimit)).EndInit();
            ((ISupportInitialize)(pbxSliderI)).EndInit();
            ((ISupportInitialize)(pbxSliderM)).EndInit();
            ((ISupportInitialize)(pbxSensor)).EndInit();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            tabRecipeSetup.ResumeLayout(false);
            grpDisplay.ResumeLayout(false);
            grpProfile2.ResumeLayout(false);
            grpProfile2.PerformLayout();
            grpProfile1.ResumeLayout(false);
            grpProfile1.PerformLayout();
            grpZones.ResumeLayout(false);
            grpZones.PerformLayout();
            grpLimits.ResumeLayout(false);
            grpLimits.PerformLayout();
            grpCurrentProducr.ResumeLayout(false);
            grpCurrentProducr.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabEngineering.ResumeLayout(false);
            tabEngineering.PerformLayout();
            fpnlDiagFileSaveInterval.ResumeLayout(false);
            fpnlDiagFileSaveInterval.PerformLayout();
            fpnlDiagDataInterval.ResumeLayout(false);
            fpnlDiagDataInterval.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Designer fields
        private System.ComponentModel.IContainer components = null;
        private Label label6, label30, labEnableAnalogs, labAnalogState, labOutput, label28, label32, label34, labMode,
            label33, labSource, label35, labAutoResume, label24, label16, labSerialNumber, label23, labTrendSamples,
            labEditRecipe, labZones2, label38, label45, label29, labFrameName, labRememberLimits, labFrameInvert, label21,
            label19, label18, labComError, labWebBreak, labLimitStop, labVPfault, labVNfault, labCountError, labLimit,
            labLimitSwitch, labWebDetect, lab20Perc, lab40Perc, lab60Perc, lab80Perc, labScanSpeedValue, labScanSpeedLab,
            labSampleCountValue, label39, labScanTimeValue, label37, label36, labIdlerCell, labMotorCell, labIdlerLimit,
            labMotorLimit, labPositionUnits, labPositionName, labAverageValue, labAverageUnits, labProfile1Value,
            labProfile1Units, labAverageName, labProfile1Name, labMotorEnd, labMotorEdge, labIdlerEdge, labIdlerEnd, labPos,
            label10, label11, label12, label13, label14, label15, label9, label8, label7, label5, label4, label3, label40,
            label27, label20, label26, label25, labSpeed, label17, label2, labName, label22, labSecondProfile, label1,
            label31, labDiagFileSaveInterval, label41, labDiagDataInterval, labDiagTitle;
        private TabPage tabAnalogs, tabSettings, tabStatus, tabDiags, tabRecipeSetup, tabEngineering;
        private TextBox txtAnalogLo, txtAnalogHi, txtRightInd, txtLeftInd, txtTrendSamples, txtZones2, txtOverRun,
            txtVirtIdlerLimit, txtVirtMotorLimit, txtRangeHi2, txtTarget2, txtAlarmLo2, txtAlarmHi2, txtAlertHi2,
            txtAlertLo2, txtRangeLo2, txtRangeLo1, txtAlertLo1, txtRangeHi1, txtAlertHi1, txtAlarmHi1, txtAlarmLo1,
            txtTarget1, txtIdler, txtWidth, txtMotor, txtZones1, txtSpeed, txtParkPos, txtRecipeName, txtDiagFileInterval,
            txtDiagDataInterval;
        private GroupBox grpOutputs, grpSideIndicators, grpSecondProfileSource, grpType, grpSource, grpMode, grpDisplay,
            grpProfile2, grpProfile1, grpZones, grpLimits, grpCurrentProducr;
        private RadioButton radAnalog3, radAnalog2, radAnalog1, radProfile, radTrend, radConst2, radConst1, radConst0,
            radConst3, radFixed, radAuto;
        private CheckBox chkAutoResume, chkAnalogStatic, chkDipsProf1, chkDipsProf0, chkDiagnostic;
        private Panel panComError, panWebBreak, panLimitStop, panVP, panVN, panCountError, panLimit, panLimitSwitch,
            panWebDetect;
        private PictureBox pbxJogRight, pbxPause, pbxJogLeft, pbxMotorCell, pbxIdlerCell, pbxIdlerLimit, pbxMotorLimit,
            pbxSliderI, pbxSliderM, pbxSensor, pictureBox1;
        private Button btnAlrmsDiag2, btnAutoSet2, btnActive2, btnAlrmsDiag1, btnAutoSet1, btnActive1, btnDelete, btnAdd;
        private ComboBox cmbProduct, cmbChannelOptions;
        private ListBox lstRecipe;
        private TabControl tabControl1;
        private FlowLayoutPanel fpnlDiagFileSaveInterval, fpnlDiagDataInterval;
        #endregion
    }
}
