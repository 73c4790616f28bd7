using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using weldaRix;

namespace MultiScanView
{
    public partial class frmScan : Form
    {
        #region Private Data

        // Reference to container form
        private frmContainer mn;
        // Index of the unit in mn.ScanFrames
        private int UnitKey;
        // Scanning communications member
        CommsInterface ScanFrame;
        // Layout table name of this window
        private string FormName = string.Empty;
        // Set once the window has let go of its unit
        private bool blDetached;
        // State the start/stop button shows
        private bool blScanActive;
        // Last poll values, to act on changes only
        private string SavedMode, SavedState;
        private ushort SavedSensorStatus = DEFS.SCAN_STATUS, SavedScanCtrlStatus = DEFS.SCAN_STATUS;
        private bool SavedSplice;
        // Series of the profile, the previous scan and channel 2; the recipe lines follow them
        private const int PROFILE_SERIES = 0, PREVIOUS_SERIES = 1, SECOND_SERIES = 2;
        private List<Series> LineSeries = new List<Series>();
        // Plot area of channel 2, in the chart only while the second profile is enabled
        private ChartArea SecondArea = new ChartArea();
        // Scan controller fault bits that light the scanner lamp red
        private const ushort SCAN_ERRORS = DEFS.MOTOR_LIMIT | DEFS.IDLER_LIMIT | DEFS.WEB_DETECT_FAULT | DEFS.WEB_BREAK_FAULT | DEFS.COUNT_ERROR | DEFS.COM_ERROR;
        // Button and lamp images
        Bitmap PlayUp = Properties.Resources.Play_Up_Btn, PlayDown = Properties.Resources.i3_Play_Btn_Down_74_;
        Bitmap PauseUp = Properties.Resources.Pause_Btn_Up, PauseDown = Properties.Resources.Pause_Btn_Down;
        Bitmap ParkUp = Properties.Resources.Park_Button, ParkDown = Properties.Resources.Park_Button_Pressed;
        Bitmap LampGreen = Properties.Resources.h6_20px_Green_On_DarkGreyBk_68_, LampRed = Properties.Resources.h8_20px_Red_On_DarkGreyBk_70_, LampOff = Properties.Resources.h5_20px_Green_Off_DarkGreyBk_67_;
        #endregion

        #region Constructor
        /// <summary>
        /// Built before the unit connects, so nothing is read from the unit here.
        /// </summary>
        public frmScan(frmContainer Parent, int unitKey)
        {
            InitializeComponent();

            mn = Parent;
            UnitKey = unitKey;
            ScanFrame = mn.ScanFrames[unitKey];
            MdiParent = Parent;
            SecondArea.Name = "ChartArea2";
            pbxStartStop.Image = PlayUp;
            pbxPark.Image = ParkUp;
            pbxFullScreen.Image = Properties.Resources.FullScreen_Up;
            pbxTarget.Image = Properties.Resources.Target;
            pbxSensorLamp.Image = LampOff;
            pbxScanLamp.Image = LampOff;
        }
        #endregion

        #region Form
        private void frmScan_Load(object sender, EventArgs e)
        {
            try
            {
                Text = ScanFrame.Connection.Name;
                labName.Text = ScanFrame.Connection.Name;
                // The layout name must be unique, stable and free of the ':' separator.
                FormName = (ScanFrame.Connection.UniqueName.Length > 0 ? ScanFrame.Connection.UniqueName : ScanFrame.Connection.Name + " " + ScanFrame.Connection.SerialNumber).Replace(":", "");
                ScanFrame.MainScreen = this;
                labLeftInd.Text = LocalSettings.Units.Load(ScanFrame.Connection.ID, LocalSettings.LeftInd, string.Empty);
                labRightInd.Text = LocalSettings.Units.Load(ScanFrame.Connection.ID, LocalSettings.RightInd, string.Empty);
                SetFullScreen(LocalSettings.Units.Load(ScanFrame.Connection.ID, LocalSettings.ChartFullScreen, "0") == "1", false);
                // Diagnostics logging runs with the window while it is saved for the unit; the scan
                // frame settings turn it on and off in between.
                if (LocalSettings.Units.Load(ScanFrame.Connection.ID, LocalSettings.LoggingDiagsEnabled, "0") == "1" && ScanFrame.DiagsLog == null)
                {
                    ScanFrame.DiagsLog = new FrameDiagnostics(ScanFrame);
                    ScanFrame.DiagsLog.Open();
                }
                // Status frames reach the window from the scan-data poll until it closes.
                ScanFrame.ScanDataFound += new EventHandler(ScanDataReceived);
                ScanFrame.SetPollRoutineHandler(3);
                UpdateUnitDetails(1);
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("frmScan_Load:" + ex.Message, (byte)StatLabs.Error);
            }
        }

        private void frmScan_Shown(object sender, EventArgs e)
        {
            mn.Register(this, FormName);
            mn.ShownComplete();
        }

        private void frmScan_Activated(object sender, EventArgs e)
        {
            CommsCommonSettings.ActiveIndex = UnitKey;
            ShowModeAndState(true);
        }

        private void frmScan_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses reach the main window's sequence check because KeyPreview is on.
            mn.TestKeySequence(sender, e);
        }

        /// <summary>
        /// Closing the window disconnects its unit and the container tidies up after the close. A
        /// global disconnect removes the unit straight after closing it, so there the unit is
        /// disconnected at once and its ConnectionStateChanged brings the container's tidy-up.
        /// </summary>
        private void frmScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the container closes, the window stays in the layout table for its SaveOrder;
            // Dispose detaches it afterwards.
            if (blDetached || e.CloseReason == CloseReason.MdiFormClosing)
            {
                return;
            }
            Detach();
            if (ScanFrame.Connected)
            {
                if (mn.GlobalDisconnectRequest)
                {
                    ScanFrame.Disconnect();
                }
                else
                {
                    int intKey = UnitKey;
                    mn.BeginInvoke((MethodInvoker)delegate { mn.SetDisconnectedState(intKey); });
                }
            }
        }

        /// <summary>
        /// Lets go of the unit and the layout table; the container may dispose the window without
        /// closing it.
        /// </summary>
        private void Detach()
        {
            if (!blDetached)
            {
                blDetached = true;
                ScanFrame.ScanDataFound -= new EventHandler(ScanDataReceived);
                if (ScanFrame.DiagsLog != null)
                {
                    ScanFrame.DiagsLog.Close();
                    ScanFrame.DiagsLog = null;
                }
                mn.DeRegister(FormName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Detach();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Unit details and profile
        /// <summary>
        /// Reads names, units, the active recipe with its zone counts and limits and the precision of
        /// the values, then the first profile. Each step passes the next step number as the callback
        /// tag; a failed read leaves its value.
        /// </summary>
        private void UpdateUnitDetails(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                case 1: ScanFrame.GetConstiuent1(this, UpdateUnitDetails, 2); break;
                case 2: ScanFrame.GetConstituentUnits(0, this, UpdateUnitDetails, 3); break;
                case 3: ScanFrame.GetChannel2Source(this, UpdateUnitDetails, 4); break;
                case 4: ScanFrame.GetConstituentUnits((sbyte)ScanFrame.Channel2ConstituentIndex, this, UpdateUnitDetails, 5); break;
                case 5: ScanFrame.GetRecipeIndex(this, UpdateUnitDetails, 6); break;
                case 6: ScanFrame.GetZones(ScanFrame.RecipeIndex, 0); ScanFrame.GetZones(ScanFrame.RecipeIndex, 1, this, UpdateUnitDetails, 7); break;
                case 7:
                    ScanFrame.GetScanTarget1(ScanFrame.RecipeIndex); ScanFrame.GetScanAlarmHi1(ScanFrame.RecipeIndex); ScanFrame.GetScanAlarmLo1(ScanFrame.RecipeIndex);
                    ScanFrame.GetScanAlertHi1(ScanFrame.RecipeIndex); ScanFrame.GetScanAlertLo1(ScanFrame.RecipeIndex);
                    ScanFrame.GetScanRangeHi1(ScanFrame.RecipeIndex); ScanFrame.GetScanRangeLo1(ScanFrame.RecipeIndex, this, UpdateUnitDetails, 8);
                    break;
                case 8:
                    ScanFrame.GetScanTarget2(ScanFrame.RecipeIndex); ScanFrame.GetScanAlarmHi2(ScanFrame.RecipeIndex); ScanFrame.GetScanAlarmLo2(ScanFrame.RecipeIndex);
                    ScanFrame.GetScanAlertHi2(ScanFrame.RecipeIndex); ScanFrame.GetScanAlertLo2(ScanFrame.RecipeIndex);
                    ScanFrame.GetScanRangeHi2(ScanFrame.RecipeIndex); ScanFrame.GetScanRangeLo2(ScanFrame.RecipeIndex, this, UpdateUnitDetails, 9);
                    break;
                case 9: ScanFrame.GetPrecision(this, UpdateUnitDetails, 10); break;
                case 10: ReadNewProfile(0, false); break;
            }
        }

        /// <summary>
        /// Reads the profile of the scan that has just ended, then the channel averages.
        /// </summary>
        private void ReadNewProfile(byte bytDirection, bool blEndOfScan)
        {
            ScanFrame.ReadProfile(bytDirection, ScanFrame.ZoneCount1, ScanFrame.ZoneCount2, this, ReturnProfile, blEndOfScan ? 2 : 1);
        }

        /// <summary>
        /// Steps 1 and 2 (first read, end of scan) read the averages, 3 and 4 show the result.
        /// </summary>
        private void ReturnProfile(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            if (blDetached)
            {
                return;
            }
            if (intCount < 3)
            {
                if (ErrCode != 0)
                {
                    mn.UpdateStatusMsg("ReadProfile:" + Convert.ToString(Response), (byte)StatLabs.Error);
                }
                ScanFrame.GetAverages(this, ReturnProfile, intCount + 2);
                return;
            }
            // Copies are taken on the comms thread; the next read starts only at the next end of scan.
            float[] afltProfile = (float[])ScanFrame.Constituent0Array.Clone();
            float[] afltPrevious = (float[])ScanFrame.PrevMoistureArray.Clone();
            float[] afltSecond = (float[])ScanFrame.Constituent1Array.Clone();
            bool blEndOfScan = (intCount == 4);
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { ShowProfile(afltProfile, afltPrevious, afltSecond, blEndOfScan); });
            }
            else
            {
                ShowProfile(afltProfile, afltPrevious, afltSecond, blEndOfScan);
            }
        }

        private void ShowProfile(float[] afltProfile, float[] afltPrevious, float[] afltSecond, bool blEndOfScan)
        {
            if (IsDisposed)
            {
                return;
            }
            ConstituentValuesTemplate First = ScanFrame.Constituents.Details[0];
            ConstituentValuesTemplate Second = ScanFrame.Constituents.Details[ScanFrame.Channel2ConstituentIndex];
            bool blSecond = GeneralSettings.SecondProfileEnabled;
            bool blTrend = GeneralSettings.SecondConstituentType == DEFS.TREND;
            int intZones = Math.Min((int)ScanFrame.ZoneCount1, CommsInterface.ARRAY_SIZE);
            // A trend keeps one channel 2 average per scan, the newest last.
            if (blEndOfScan && blSecond && blTrend)
            {
                Array.Copy(Second.Array, 1, Second.Array, 0, Second.Array.Length - 1);
                Second.Array[Second.Array.Length - 1] = ScanFrame.Channel2Avg;
            }
            SetChartAreas(blSecond);

            Series Profile = chart1.Series[PROFILE_SERIES], Previous = chart1.Series[PREVIOUS_SERIES], Channel2 = chart1.Series[SECOND_SERIES];
            Profile.Name = First.Name.Length > 0 ? First.Name : "Profile";
            Profile.Color = First.Colour;
            Channel2.Name = (Second.Name.Length > 0 && Second.Name != Profile.Name) ? Second.Name : "Second";
            Channel2.Color = Second.Colour;
            chart1.ChartAreas[0].AxisY.Title = First.Name + " " + First.Units;
            SetPoints(Profile, afltProfile, intZones);
            SetPoints(Previous, afltPrevious, intZones);
            Channel2.Points.Clear();
            if (blSecond && blTrend)
            {
                SecondArea.AxisX.Title = "Scans";
                foreach (object Sample in Second.Array)
                {
                    if (Sample != null)
                    {
                        Channel2.Points.AddXY(Channel2.Points.Count + 1, Convert.ToDouble(Sample));
                    }
                }
            }
            else if (blSecond)
            {
                SecondArea.AxisX.Title = "Zones";
                SetPoints(Channel2, afltSecond, GeneralSettings.SecondConstituentSource > 0 ? intZones : Math.Min((int)ScanFrame.ZoneCount2, CommsInterface.ARRAY_SIZE));
            }
            SecondArea.AxisY.Title = Second.Name + " " + Second.Units;

            // Recipe lines span the zones of their area.
            foreach (Series s in LineSeries)
            {
                chart1.Series.Remove(s);
            }
            LineSeries.Clear();
            AddRecipeLines("", chart1.ChartAreas[0].Name, intZones, ScanFrame.ScanTarget1, ScanFrame.ScanAlarmHi1, ScanFrame.ScanAlarmLo1, ScanFrame.ScanAlertHi1, ScanFrame.ScanAlertLo1, ScanFrame.ScanRangeHi1, ScanFrame.ScanRangeLo1);
            if (blSecond && !blTrend)
            {
                AddRecipeLines(" 2", SecondArea.Name, Channel2.Points.Count, ScanFrame.ScanTarget2, ScanFrame.ScanAlarmHi2, ScanFrame.ScanAlarmLo2, ScanFrame.ScanAlertHi2, ScanFrame.ScanAlertLo2, ScanFrame.ScanRangeHi2, ScanFrame.ScanRangeLo2);
            }

            // Channel averages with their names and units
            labAvg1Name.Text = First.Name + " " + First.Units;
            labAvg1Name.ForeColor = First.Colour;
            labAvg1.Text = ScanFrame.Channel1Avg.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            labAvg2Name.Visible = blSecond;
            labAvg2.Visible = blSecond;
            labAvg2Name.Text = Second.Name + " " + Second.Units;
            labAvg2Name.ForeColor = Second.Colour;
            labAvg2.Text = ScanFrame.Channel2Avg.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            labTarget.Text = ScanFrame.ScanTarget1.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            chart1.Invalidate();
        }

        /// <summary>
        /// Channel 2 gets the lower part of the chart while the second profile is enabled.
        /// </summary>
        private void SetChartAreas(bool blSecond)
        {
            ChartArea First = chart1.ChartAreas[0];
            if (blSecond && !chart1.ChartAreas.Contains(SecondArea))
            {
                First.Position.Auto = false;
                First.Position.X = 0; First.Position.Y = 0; First.Position.Width = 100; First.Position.Height = 60;
                SecondArea.Position.Auto = false;
                SecondArea.Position.X = 0; SecondArea.Position.Y = 60; SecondArea.Position.Width = 100; SecondArea.Position.Height = 40;
                chart1.ChartAreas.Add(SecondArea);
            }
            else if (!blSecond && chart1.ChartAreas.Contains(SecondArea))
            {
                chart1.ChartAreas.Remove(SecondArea);
                First.Position.Auto = true;
            }
            chart1.Series[SECOND_SERIES].ChartArea = blSecond ? SecondArea.Name : First.Name;
            chart1.Series[SECOND_SERIES].Enabled = blSecond;
        }

        private void SetPoints(Series s, float[] afltValues, int intZones)
        {
            s.Points.Clear();
            for (int i = 0; i < intZones; i++)
            {
                s.Points.AddXY(i + 1, afltValues[i]);
            }
        }

        /// <summary>
        /// Target, alarm, alert and range lines of a channel; a value of 0 is not set in the recipe.
        /// </summary>
        private void AddRecipeLines(string strSuffix, string strArea, int intZones, float fltTarget, float fltAlarmHi, float fltAlarmLo, float fltAlertHi, float fltAlertLo, float fltRangeHi, float fltRangeLo)
        {
            string[] astrNames = { "Target", "Alarm Hi", "Alarm Lo", "Alert Hi", "Alert Lo", "Range Hi", "Range Lo" };
            AlarmLine[] Lines = {
                new AlarmLine { LineValue = fltTarget, LineColour = Color.Green },
                new AlarmLine { LineValue = fltAlarmHi, LineColour = Color.Red }, new AlarmLine { LineValue = fltAlarmLo, LineColour = Color.Red },
                new AlarmLine { LineValue = fltAlertHi, LineColour = Color.Orange }, new AlarmLine { LineValue = fltAlertLo, LineColour = Color.Orange },
                new AlarmLine { LineValue = fltRangeHi, LineColour = Color.Gray }, new AlarmLine { LineValue = fltRangeLo, LineColour = Color.Gray } };
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].LineValue != 0 && intZones > 0)
                {
                    Series s = new Series(astrNames[i] + strSuffix);
                    s.ChartType = SeriesChartType.Line;
                    s.ChartArea = strArea;
                    s.Legend = "Legend1";
                    s.Color = Lines[i].LineColour;
                    s.Points.AddXY(1, Lines[i].LineValue);
                    s.Points.AddXY(intZones, Lines[i].LineValue);
                    chart1.Series.Add(s);
                    LineSeries.Add(s);
                }
            }
        }
        #endregion

        #region Scan data
        /// <summary>
        /// Raised on the comms thread for each scan-data poll.
        /// </summary>
        private void ScanDataReceived(object sender, EventArgs e)
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke((MethodInvoker)UpdateScanData);
                }
            }
            catch (InvalidOperationException)
            {
                // The window is closing.
            }
        }

        private void UpdateScanData()
        {
            if (blDetached)
            {
                return;
            }
            ShowModeAndState(false);
            if (ScanFrame.SensorStatus != SavedSensorStatus || ScanFrame.ScanCtrlStatus != SavedScanCtrlStatus)
            {
                SavedSensorStatus = ScanFrame.SensorStatus;
                SavedScanCtrlStatus = ScanFrame.ScanCtrlStatus;
                SetLamps();
                // The splice input starts or stops all units as it changes.
                bool blSplice = (SavedScanCtrlStatus & DEFS.SPLICE_INPUT) != 0 && SavedScanCtrlStatus != DEFS.SCAN_STATUS;
                if (blSplice != SavedSplice)
                {
                    SavedSplice = blSplice;
                    mn.SpliceResponse(blSplice ? DEFS.STOP_ALL : DEFS.START_ALL);
                }
            }
            if (ScanFrame.ActiveScanFlag != blScanActive)
            {
                SetScanButton(ScanFrame.ActiveScanFlag);
                mn.EnableStopButton();
            }
            // At each end of scan the poll's scan flag gives the finished direction, whose profile is read.
            if (ScanFrame.ScanFlag > 0)
            {
                if (ScanFrame.DiagsLog != null)
                {
                    ScanFrame.DiagsLog.EndOfScanDiags();
                }
                ReadNewProfile(ScanFrame.ScanFlag, true);
            }
        }

        /// <summary>
        /// Scan mode and state go to the container's status bar while this unit is the active one.
        /// </summary>
        private void ShowModeAndState(bool blActivated)
        {
            string strMode = SavedMode ?? string.Empty, strState = SavedState ?? string.Empty;
            ScanFrame.GetScanMode(ref strMode, ref strState);
            if (CommsCommonSettings.ActiveIndex == UnitKey && (blActivated || strMode != SavedMode || strState != SavedState))
            {
                mn.UpdateStatusMsg(strMode, (byte)StatLabs.Mode);
                mn.UpdateStatusMsg(strState, (byte)StatLabs.ScanResult);
            }
            SavedMode = strMode;
            SavedState = strState;
        }

        private void SetLamps()
        {
            ushort uiSensor = ScanFrame.SensorStatus, uiScan = ScanFrame.ScanCtrlStatus;
            if (uiScan == DEFS.SCAN_STATUS || (uiScan & DEFS.SENSOR_ONLINE) == 0 || uiSensor == DEFS.SENSOR_OFFLINE)
            {
                pbxSensorLamp.Image = LampOff;
            }
            else
            {
                pbxSensorLamp.Image = (uiSensor & DEFS.SENSOR_ERRORS) > 0 ? LampRed : LampGreen;
            }
            pbxScanLamp.Image = (uiScan == DEFS.SCAN_STATUS || (uiScan & SCAN_ERRORS) > 0) ? LampRed : LampGreen;
        }
        #endregion

        #region Buttons and replies
        private void pbxStartStop_MouseDown(object sender, MouseEventArgs e)
        {
            pbxStartStop.Image = blScanActive ? PauseDown : PlayDown;
        }

        private void pbxStartStop_Click(object sender, EventArgs e)
        {
            if (ScanFrame.ActiveScanFlag)
            {
                ScanFrame.StopScan(this, ReceiveStop);
            }
            else
            {
                ScanFrame.StartScan(this, ReceiveStart);
            }
        }

        private void pbxPark_MouseDown(object sender, MouseEventArgs e)
        {
            pbxPark.Image = ParkDown;
        }

        private void pbxPark_Click(object sender, EventArgs e)
        {
            ScanFrame.ParkScan(this, ReceivePark);
        }

        private void pbxFullScreen_Click(object sender, EventArgs e)
        {
            SetFullScreen(panSide.Visible, true);
        }

        /// <summary>
        /// Full screen hides the side panel; the choice is saved for the unit.
        /// </summary>
        private void SetFullScreen(bool blFull, bool blSave)
        {
            panSide.Visible = !blFull;
            pbxFullScreen.Image = blFull ? Properties.Resources.FullScreen_Down : Properties.Resources.FullScreen_Up;
            if (blSave)
            {
                LocalSettings.Units.Save(ScanFrame.Connection.ID, LocalSettings.ChartFullScreen, blFull ? "1" : "0", false, true, 0);
            }
        }

        private void SetScanButton(bool blActive)
        {
            blScanActive = blActive;
            pbxStartStop.Image = blActive ? PauseUp : PlayUp;
        }

        /// <summary>
        /// Reply to a start, from this window or the container's global button.
        /// </summary>
        public void ReceiveStart(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            ReceiveReply("ReceiveStart", true, ErrCode, Response);
        }

        public void ReceiveStop(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            ReceiveReply("ReceiveStop", false, ErrCode, Response);
        }

        public void ReceivePark(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            ReceiveReply("ReceivePark", false, ErrCode, Response);
        }

        private void ReceiveReply(string strCaller, bool blStarted, int ErrCode, object Response)
        {
            if (blDetached)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { ReceiveReply(strCaller, blStarted, ErrCode, Response); });
                return;
            }
            pbxPark.Image = ParkUp;
            if (ErrCode == 0)
            {
                SetScanButton(blStarted);
            }
            else
            {
                SetScanButton(blScanActive);
                mn.UpdateStatusMsg(strCaller + ":" + Convert.ToString(Response), (byte)StatLabs.Error);
            }
            mn.EnableStopButton();
        }
        #endregion
    }
}
