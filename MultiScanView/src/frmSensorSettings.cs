/*
 * Runs a settings window for one scanner connection. Selecting a tab starts a chain of device
 * requests: each reply calls back into the same method with the next step number and an error
 * code, and the last step fills the tab's controls. The connection object taken from the container
 * form in the constructor is both the request channel and the value cache. Each setter sends a
 * validated value, and its reply handler stores the new value on success and redraws the box from
 * the cache either way. Replies may arrive off the UI thread, so display methods marshal
 * themselves; diagnostics are polled by a timer and status lights follow scan-data events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using weldaRix;

namespace MultiScanView
{
    public partial class frmSensorSettings : Form
    {
        #region Private Data

        // Tab Page list persistence
        private static int SavedLastTab = 0;

        /// <summary>
        /// Pages taken off the tab control for the user's privilege are kept here. EnablePage can
        /// put them back, and OnFormClosed disposes them, since a removed page no longer belongs to
        /// the form's control tree.
        /// </summary>
        private List<TabPage> hiddenPages = new List<TabPage>();

        // List box member
        private int CalEditIndex;

        // Call Details
        public CallDetails cd = new CallDetails();

        // Progress bar timer
        Timer GetChartDataTimer = new Timer();

        // Saved sensor status
        private ushort SavedSensorStatus;
        // Flag for updating parameters
        private bool blUpdatingParams;
        // Reference to container form
        private frmContainer mn;
        // Flag for adding or subtracting calibration
        private bool blAddingOrSubtracting;
        // Series names
        string strSeries1 = "EXT", strSeries2 = "INT";
        // Update delegate class
        private delegate void AddToListDelegate(string value);
        // Update delegate class
        private delegate void UpdateDelegate(Control crl, string value);
        // RPM loop counter
        private byte RpmLoopCount;
        // Chart X axis labels set
        private bool ChartLabelsSet;
        // Scaning communications member
        CommsInterface ScanFrame;
        // RPM update interval
        private const byte RpmUpdateInterval = 3;
        // Min number of calibration pairs
        private const byte MIN_CAL_PAIRS = 2;
        // Tool tips
        private ToolTip
            tlTipRPM = new ToolTip(),
            tlTipAlarmLo = new ToolTip(),
            tlTipAlarmHi = new ToolTip(),
            tlTipZero = new ToolTip(),
            tlTipSpan = new ToolTip(),
            tlTipProductMax = new ToolTip(),
            tlTipDamp = new ToolTip(),
            tlTipConstituents = new ToolTip(),
            tlTipUnits = new ToolTip();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the frmSensorSettings class.
        /// </summary>
        public frmSensorSettings(frmContainer Parent)
        {
            // Controls must exist before anything below sets the caption or touches them.
            InitializeComponent();
            
            // mn supplies the connection list, the privilege level, the status line, the
            // key-sequence test and the password client used across the form.
            mn = Parent;
            // The form binds to the connection that is active at construction, and later changes
            // of CommsCommonSettings.ActiveIndex do not move it. Every request and cached value
            // below goes through this one object.
            ScanFrame = mn.ScanFrames[CommsCommonSettings.ActiveIndex];
            Text = ScanFrame.Connection.Name + " (" + ScanFrame.Connection.ID + ")";
            // The timer is only configured here; UpdateTabDiagnostics starts it. Being a Windows
            // Forms timer, its Tick runs on the UI thread every 200 ms while it is enabled.
            GetChartDataTimer.Tick += new EventHandler(UpdateChartTimerEvent);
            GetChartDataTimer.Interval = 200;
        }
        #endregion //Constructor


        #region Form
        /// <summary>
        /// On shown event.
        /// </summary>
        private void SensorSettings_Shown(object sender, EventArgs e)
        {
            // Runs once the window is visible. Permissions go first so SetTabPage sees only the
            // pages this user may open. The chart points must exist before CheckWhichTab can start
            // the diagnostics poll that writes into them. Any failure is reported on the
            // container's status line instead of closing the form.
            try
            {
                // Scan-data events drive the status tab; SensorSettings_FormClosing removes this
                // subscription again.
                ScanFrame.ScanDataFound += new EventHandler(ScanDataReceived);
                SetPermissions();
                SetFilterChartFilters();
                SetTabPage(SavedLastTab);
                CheckWhichTab();
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("SensorSettings_Shown:" + ex.Message);
            }
        }

        /// <summary>
        /// On FormClosing event.
        /// </summary>
        private void SensorSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The list is unbound before closing, as CheckWhichTab does before each tab's refresh.
            BindList(false);

            if (GetChartDataTimer.Enabled)
            {
                GetChartDataTimer.Stop();
                // Blocks the UI thread for 300 ms, longer than one 200 ms tick, after the poll is
                // stopped and before the event handler is removed.
                System.Threading.Thread.Sleep(300);
            }
            // A new delegate for the same instance method compares equal to the one added in
            // SensorSettings_Shown, so this removes that subscription.
            ScanFrame.ScanDataFound -= new EventHandler(ScanDataReceived);
        }

        /// <summary>
        /// Sets the selected tab page (if it's not hidden).
        /// </summary>
        private void SetTabPage(int Index)
        {
            // Index 0 is the designer's default and is left alone. An index past the pages shown
            // for the current privilege is never selected.
            if (Index > 0 && Index < tabControl1.TabPages.Count && !hiddenPages.Contains(tabControl1.TabPages[Index]))
            {
                tabControl1.SelectedIndex = Index;
            }
        }

        /// <summary>
        /// Form tabChanged event.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Static, so the last tab carries over into the next instance of this form. It is an
            // index into the pages shown at the time, which SetTabPage checks against the current
            // count.
            SavedLastTab = tabControl1.SelectedIndex;
            // Every tab change restarts that tab's request chain, so going back to a tab always
            // rereads the device.
            CheckWhichTab();
        }
        #endregion //Form

        #region Calibrations
        /// <summary>
        /// Update calibration products
        /// </summary>
        private void UpdateCalibrations(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Each step issues one request and names the next step; the reply calls back here with
            // that step as intCount and the request's error code. Example run: 1 clears the cached
            // list, 2 titles group 1, 3 titles group 2, 4 reads the active product, 5 to 7 read
            // its name and name limit, 8 reads the list, and 9 binds it. A failed index read at
            // step 4, or a failed count read at step 8, ends the chain with the list still
            // unbound.
            switch (intCount)
            {
                // Flush and rebuild list
                case 1: ScanFrame.CalibrationList.Clear(); ScanFrame.GetConstiuent1(this, UpdateCalibrations, 2); break;
                // Get Constituent 1 names
                case 2: if (ErrCode == 0) { UpdateControls(grpConst1, ScanFrame.Constituents.Details[0].Name + " " + Language.Translate("calibration")); } ScanFrame.GetChannel2Source(this, UpdateCalibrations, 3); break;
                // Get Constituent 2 names
                case 3: if (ErrCode == 0) { UpdateControls(grpConst2, ScanFrame.Constituents.Details[ScanFrame.Channel2ConstituentIndex].Name + " " + Language.Translate("calibration")); } ScanFrame.GetCalIndex(this, UpdateCalibrations, 4); break;
                // Get current product
                case 4: if (ErrCode == 0)
                    {
                        CalEditIndex = ScanFrame.CalIndex; // Default to current product (will be revalidated after calibration list has been built)
                        ScanFrame.GetMaxCal(this, UpdateCalibrations, 5);
                    }
                    // When the max-count read fails, step 5 calls itself with the default ErrCode
                    // of 0, so the chain still goes on to read the product name.
                    break;
                // Display current product name
                case 5: if (ErrCode == 0) { ScanFrame.GetProductName(ScanFrame.CalIndex, this, UpdateCalibrations, 6); } else { UpdateCalibrations(5); } break;
                // Display product length
                case 6: ScanFrame.GetProductMaxLength(this, UpdateCalibrations, 7); break;
                // Update product textbox and limits
                case 7: if (ErrCode == 0) { UpdateProduct(); } ScanFrame.GetCalCount(this, UpdateCalibrations, 8); break;
                // Get all calibration products
                case 8: if (ErrCode == 0) { ScanFrame.GetCalibrationList(this, UpdateCalibrations, 9); } break;
                // Update listbox
                case 9: BindList(true);
                    // Unlike ListChanged, this starts the parameter chain without taking the
                    // blUpdatingParams flag; the chain still clears the flag when it reaches step
                    // 13.
                    UpdateParameters(1);
                    break;
            }
        }

        /// <summary>
        /// Bind/Unbind profile list to/from datasource. We need to unbind the datasource while we repopulate
        /// the profile list, then rebind the datasource after the repopulatation is complete to avoid ambiguous
        /// errors.
        /// </summary>
        private void BindList(bool blBind = true)
        {
            if (InvokeRequired)
            {
                // Called from replies on the comms thread too: the list is rebound on the UI thread.
                this.Invoke(new MethodInvoker(() => BindList(blBind)));
                return;
            }
            if (blBind)
            {
                // The handler is detached while the data source and selection are reset, so
                // rebinding sends no product-name request for the selections it passes through. It
                // is attached again at the end.
                listBox1.SelectedIndexChanged -= new EventHandler(listBox1_SelectedIndexChanged);
                listBox1.DataSource = null;
                listBox1.DataSource = ScanFrame.CalibrationList.Items;
                listBox1.ValueMember = "Key";
                listBox1.DisplayMember = "Value";
                
                // CalEditIndex is a device-side index, and the list row is that value minus
                // INDEX_OFFSET. If the row falls outside the list, say row 5 with three entries,
                // the first entry is selected instead.
                int Ndx = CalEditIndex-ScanFrame.INDEX_OFFSET;

                if (Ndx < 0 || Ndx >= listBox1.Items.Count)
                {
                    CalEditIndex = ScanFrame.INDEX_OFFSET;
                }

                listBox1.SelectedIndex = CalEditIndex - ScanFrame.INDEX_OFFSET;
                listBox1.SelectedIndexChanged += new EventHandler(listBox1_SelectedIndexChanged);          
            }
            else
            {
                // Unbinding leaves the list empty while a chain refills ScanFrame.CalibrationList.
                listBox1.DataSource = null;
            }
        }
        /// <summary>
        /// On selection changed event.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so no request is sent then.
            if (listBox1.SelectedIndex != -1)
            {
                // Row r maps to device index r + INDEX_OFFSET, the inverse of BindList. The name
                // reply goes to ListChanged.
                CalEditIndex = listBox1.SelectedIndex + ScanFrame.INDEX_OFFSET;
                ScanFrame.GetProductName(CalEditIndex, this, ListChanged, 0);
            }
        }

        /// <summary>
        /// Refresh product and parameters after the list selection changed.
        /// </summary>
        public void ListChanged(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Only one parameter refresh runs at a time. A reply that arrives while
            // blUpdatingParams is set is dropped, and UpdateParameters clears the flag at step 13.
            if (!blUpdatingParams)
            {
                blUpdatingParams = true;
                // The name box is refreshed only when the name was read, but the parameters are
                // reread either way.
                if (ErrCode == 0) { UpdateProduct(); }
                UpdateParameters(1);
            } 
        }
        #endregion //Calibrations

        #region Update parameters
        /// <summary>
        /// Update " selected " parameters.
        /// </summary>
        public void UpdateParameters(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Steps 1, 8, 9 and 13 are used. Only the last request in a step carries the callback,
            // so a step's values are handled once that reply is in, after the replies to the
            // requests sent before it.
            switch (intCount)
            {
                case 1: ScanFrame.GetSpan1(CalEditIndex); ScanFrame.GetSpanLimits(); ScanFrame.GetZero1(CalEditIndex); ScanFrame.GetZero1Limits(); ScanFrame.GetAlarmHi1(CalEditIndex); ScanFrame.GetAlarmHi1Limits(); ScanFrame.GetAlarmLo1(CalEditIndex, this, UpdateParameters, 8); break;
                case 8: 
                    int ReturnVal = 13;
                    // Channel 2 fields are used only when its constituent index is 1 or 2.
                    // Example: index 2 goes 8, 9, 13 and fills both channels. Index 0 or 3 goes
                    // straight from 8 to 13, with the channel 2 group hidden.
                    if (ScanFrame.Channel2ConstituentIndex > 0 && ScanFrame.Channel2ConstituentIndex < 3)
                    {
                        ReturnVal = 9;
                        UIupdate.SetControlPropertyThreadSafe(grpConst2, "Visible", true);
                        UIupdate.SetControlPropertyThreadSafe(grpCalSelect, "Visible", true);
                        // Each refresh resets the regression choice to channel 1 and labels both
                        // choices with the current constituent names.
                        UIupdate.SetControlPropertyThreadSafe(radChannel1, "Checked", true);
                        UIupdate.SetControlPropertyThreadSafe(radChannel1, "Text", ScanFrame.Constituents.Details[0].Name);
                        UIupdate.SetControlPropertyThreadSafe(radChannel2, "Text", ScanFrame.Constituents.Details[ScanFrame.Channel2ConstituentIndex].Name);
                    }
                    else
                    {
                        UIupdate.SetControlPropertyThreadSafe(grpConst2, "Visible", false);
                    }
                    // The alarm-low limits are read on both paths, and their reply goes to step 9
                    // or step 13 through ReturnVal.
                    ScanFrame.GetAlarmLo1Limits(this, UpdateParameters, ReturnVal);
                    break;
                case 9: ScanFrame.GetSpan2(CalEditIndex); ScanFrame.GetZero2(CalEditIndex); ScanFrame.GetAlarmHi2(CalEditIndex); ScanFrame.GetAlarmLo2(CalEditIndex, this, UpdateParameters, 13); break;
                // Clearing the flag before the redraw lets the next list selection start a new
                // chain.
                case 13: blUpdatingParams = false;
                    ParmeterRefresh();
                    break;
            }
        }

        #region Refresh screen with calibrations

        private void ParmeterRefresh()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ParmeterRefresh()));
                return;
            }
            // Span and zero use the connection's precision format and culture, and alarms use a
            // fixed two decimals. The setters' validation uses the same formats, so the text shown
            // and the text accepted match.
            txtSpan1.Text = ScanFrame.Span1.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            txtSpan2.Text = ScanFrame.Span2.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            // Each refresh replaces the ToolTips and disposes the ones before.
            tlTipSpan.Dispose();
            tlTipSpan = new ToolTip();
            // The same min and max apply to both channels, so both boxes show the same tooltip.
            tlTipSpan.SetToolTip(txtSpan1, Language.Translate("Span Min") + ": " + ScanFrame.SpanMin.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.SpanMax.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));
            tlTipSpan.SetToolTip(txtSpan2, Language.Translate("Span Min") + ": " + ScanFrame.SpanMin.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.SpanMax.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));

            txtZero1.Text = ScanFrame.Zero1.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            txtZero2.Text = ScanFrame.Zero2.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
            tlTipZero.Dispose();
            tlTipZero = new ToolTip();
            tlTipZero.SetToolTip(txtZero1, Language.Translate("Zero Min") + ": " + ScanFrame.ZeroMin.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.ZeroMax.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));
            tlTipZero.SetToolTip(txtZero2, Language.Translate("Zero Min") + ": " + ScanFrame.ZeroMin.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.ZeroMax.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));

            txtAlarmHi1.Text = ScanFrame.AlarmHi1.ToString("F2", ScanFrame.curCulture);
            txtAlarmHi2.Text = ScanFrame.AlarmHi2.ToString("F2", ScanFrame.curCulture);
            tlTipAlarmHi.Dispose();
            tlTipAlarmHi = new ToolTip();
            tlTipAlarmHi.SetToolTip(txtAlarmHi1, Language.Translate("AlrHi Min") + ": " + ScanFrame.AlarmHiMin.ToString("F2", ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.AlarmHiMax.ToString("F2", ScanFrame.curCulture));
            tlTipAlarmHi.SetToolTip(txtAlarmHi2, Language.Translate("AlrHi Min") + ": " + ScanFrame.AlarmHiMin.ToString("F2", ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.AlarmHiMax.ToString("F2", ScanFrame.curCulture));

            txtAlarmLo1.Text = ScanFrame.AlarmLo1.ToString("F2", ScanFrame.curCulture);
            txtAlarmLo2.Text = ScanFrame.AlarmLo2.ToString("F2", ScanFrame.curCulture);
            tlTipAlarmLo.Dispose();
            tlTipAlarmLo = new ToolTip();
            tlTipAlarmLo.SetToolTip(txtAlarmLo1, Language.Translate("AlrLo Min") + ": " + ScanFrame.AlarmLoMin.ToString("F2", ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.AlarmLoMax.ToString("F2", ScanFrame.curCulture));
            tlTipAlarmLo.SetToolTip(txtAlarmLo2, Language.Translate("AlrLo Min") + ": " + ScanFrame.AlarmLoMin.ToString("F2", ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.AlarmLoMax.ToString("F2", ScanFrame.curCulture));
        }
        #endregion // Refresh screen with calibrations
        #endregion // Update parameters

        #region Diagnostics

        /// <summary>
        /// Update motor status.
        /// </summary>
        private void UpdateMotorStatus()
        {
            // Only codes 0, 1, 2 and 4 change the label; any other code, such as 3, leaves the
            // previous text in place.
            switch (ScanFrame.MotorStatus)
            {
                case 0: UpdateControls(labMotorStatus, Language.Translate("Setting")); break;
                case 1: UpdateControls(labMotorStatus, Language.Translate("Motor Stopped")); break;
                case 2: UpdateControls(labMotorStatus, Language.Translate("Motor Error")); break;
                case 4: UpdateControls(labMotorStatus, Language.Translate("Motor Locked")); break;
            }
        }

        /// <summary>
        ///  Display the sensor board temperature.
        /// </summary>
        private void UpdateBoardTemp()
        {
            UpdateControls(labTemparature, ScanFrame.BoardTemperature.ToString("F1", System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Thread safe update of a control's text.
        /// </summary>
        private void UpdateControls(Control Ctrl, string strText)
        {
            // Nothing is written while the form is hidden, for example while CalculateNewSettings
            // hides it behind the regression dialog, so a reply landing then is not shown.
            // BeginInvoke queues the write without waiting for the UI thread, unlike the Invoke
            // used by the other display methods.
            if (Visible)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new UpdateDelegate(UpdateControls), new object[] { Ctrl, strText });
                    return;
                }
                Ctrl.Text = strText;
            }
        }

        /// <summary>
        /// Add text to list box.
        /// </summary>
        private void AddToList(string value)
        {
            if (this.InvokeRequired)
            {
                // Invoke waits for the UI thread to add the text before returning to the caller.
                this.Invoke(new AddToListDelegate(AddToList), new object[] { value });
                return;
            }
            listBox1.Items.Add(value);
        }

        /// <summary>
        /// Update RPM.
        /// </summary>
        private void UpdateRPM()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdateRPM()));
                return;
            }
            // RPMTarget is cached as text and shown unchanged; the tooltip shows its limits with
            // one decimal.
            txtRpmTarget.Text = ScanFrame.RPMTarget;
            tlTipRPM.Dispose();
            tlTipRPM = new ToolTip();
            tlTipRPM.SetToolTip(txtRpmTarget, Language.Translate("RPM Min") + ": " + ScanFrame.RPMMin.ToString("F1", ScanFrame.curCulture) + Language.Translate("Max") + ": " + ScanFrame.RPMMax.ToString("F1", ScanFrame.curCulture));
        }

        /// <summary>
        /// Update the product listing.
        /// </summary>
        private void UpdateProduct()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdateProduct()));
                return;
            }
            txtProductName.Text = ScanFrame.ProdName;
            tlTipProductMax.Dispose();
            tlTipProductMax = new ToolTip();
            // ProdNameMax shown here is the limit txtProductName_Validating checks against.
            tlTipProductMax.SetToolTip(txtProductName, Language.Translate("Max Length") + ": " + ScanFrame.ProdNameMax);
        }


        /// <summary>
        /// Update the settings tab controls.
        /// </summary>
        private void UpdateTabSettingsDisplay()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdateTabSettingsDisplay()));
                return;
            }
            // Group 2 is titled from the constituent selected for channel 2, and it is hidden when
            // that index is 0.
            grpConstituent1.Text = ScanFrame.Constituents.Details[0].Name;
            grpConstituent2.Text = ScanFrame.Constituents.Details[ScanFrame.Channel2ConstituentIndex].Name;
            txtDamp1.Text = ScanFrame.Damp1.ToString("F1",ScanFrame.curCulture);
            txtDamp2.Text = ScanFrame.Damp2.ToString("F1",ScanFrame.curCulture);
            tlTipDamp.Dispose();
            tlTipDamp = new ToolTip();
            // The damping limits are joined into the tooltip with default formatting, while the
            // values themselves use one decimal in the connection's culture.
            tlTipDamp.SetToolTip(txtDamp1, Language.Translate("Min") + ": " + ScanFrame.DampLimitsMin + "  Max: " + ScanFrame.DampLimitsMax);
            tlTipDamp.SetToolTip(txtDamp2, Language.Translate("Min") + ": " + ScanFrame.DampLimitsMin + "  Max: " + ScanFrame.DampLimitsMax);
            grpConstituent2.Visible = (ScanFrame.Channel2ConstituentIndex > 0);
        }

        #region Update display charts
        /// <summary>
        /// Set the FilterArray and Optic Drive data points.
        /// </summary>
        public void UpdateChart(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Because every step checks the tab, a chain in progress stops at its next reply once
            // the user leaves the diagnostics tab.
            if (tabControl1.SelectedTab.Name != "tabDiagnostics") { return; }
            switch (intCount)
            {
                // Each tick runs steps 1 to 7: filters, RPM on some passes, motor status, supply
                // values, supply status, board temperature, and then one redraw of the values.
                case 1: ScanFrame.GetIntExtFilters(this, UpdateChart, 2); break;
                case 2: if (ErrCode == 0) { UpdateFilters(); }
                    // The post-increment compares the old count, so RPM is read on one pass in
                    // four. Counts 0, 1 and 2 skip to step 3; count 3 reads RPM and resets to 0.
                    // Skipped passes call step 3 directly with ErrCode 0.
                    if (RpmLoopCount++ == RpmUpdateInterval) { RpmLoopCount = 0; ScanFrame.GetRPM(this, UpdateChart, 3); } else { UpdateChart(3); }
                    break;
                case 3: ScanFrame.GetMotorStatus(this, UpdateChart, 4); break;
                case 4: if (ErrCode == 0) { UpdateMotorStatus(); } ScanFrame.GetPSU(this, UpdateChart, 5); break;
                case 5: ScanFrame.GetPSUStatus(this, UpdateChart, 6); break;
                case 6: ScanFrame.GetBoardTemp(this, UpdateChart, 7); break;
                case 7: UpdatePSUValuesEtc();
                    break;
            }
        }
        /// <summary>
        /// Get the PSU status text and colour.
        /// </summary>
        private Color UpdatePSUStatus(ref string StatusText)
        {
            // Anything other than status 0 is shown red. VSTAT is matched as a whole value, so a
            // combination such as 3, two faults at once, shows Unknown.
            Color col = Color.Red;
            switch (ScanFrame.VSTAT)
            {
                case 0: StatusText = Language.Translate("OK"); col = Color.Lime; break;
                case 1: StatusText = Language.Translate("VCC Fault"); break;
                case 2: StatusText = Language.Translate("VP Fault"); break;
                case 4: StatusText = Language.Translate("VN Fault"); break;
                case 8: StatusText = Language.Translate("Hi Instrument Temperature"); break;
                default: StatusText = Language.Translate("Unknown"); break;
            }
            return col;
        }

        /// <summary>
        /// Update PSU values
        /// </summary>
        private void UpdatePSUValuesEtc()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdatePSUValuesEtc()));
                return;
            }

            // UpdatePSUStatus fills StatusText through ref alongside the colour it returns.
            string StatusText = "";
            labPSUstatus.ForeColor = UpdatePSUStatus(ref StatusText);
            labPSUstatus.Text = StatusText;
            // Each rail's colour comes from GenTypes.WithinRange_Green, using the reading and its
            // min and max. VCC is formatted in the current culture, while VP and VN use ToString's
            // default culture.
            labVCC.ForeColor = GenTypes.WithinRange_Green(ScanFrame.VCC, ScanFrame.VCCMin, ScanFrame.VCCMax);
            labVCC.Text = ScanFrame.VCC.ToString("F1", System.Globalization.CultureInfo.CurrentCulture);
            labVP.ForeColor = GenTypes.WithinRange_Green(ScanFrame.VP, ScanFrame.VPMin, ScanFrame.VPMax);
            labVP.Text = ScanFrame.VP.ToString("F1");
            labVN.ForeColor = GenTypes.WithinRange_Green(ScanFrame.VN, ScanFrame.VNMin, ScanFrame.VNMax);
            labVN.Text = ScanFrame.VN.ToString("F1");
            labRPM.Text = ScanFrame.RPM.ToString("F0");
            labTemparature.Text = ScanFrame.BoardTemperature.ToString("F1");
        }

        /// <summary>
        /// Update Intensity.
        /// </summary>
        private void UpdateFilters()
        {
            // FilterArray index 0 is skipped, and from index 1 the values alternate between the
            // two series. Example: i = 0 sets EXT from [1] and INT from [2]; i = 5 sets EXT from
            // [11] and INT from [12]; so 13 entries are read. The six points in each series must
            // already exist from SetFilterChartFilters.
            int FilterNdx = 1;

            for (int i = 0; i < 6; i++)
            {
                chart1.Series[strSeries1].Points[i].SetValueY(ScanFrame.FilterArray[FilterNdx++]);
                chart1.Series[strSeries2].Points[i].SetValueY(ScanFrame.FilterArray[FilterNdx++]);
            }
            // SetValueY does not redraw by itself, so the chart is invalidated once after all
            // twelve points are set.
            chart1.Invalidate();
        }
        #endregion // Update display charts

        #region Update diagnostics tab
        /// <summary>
        /// Update the diagnostics tab and start the chart timer.
        /// </summary>
        private void UpdateTabDiagnostics(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // RPM and the RPM target are read once when the tab opens. The timer poll
                // afterwards rereads RPM but not the target.
                case 1: ScanFrame.GetRPM(this, UpdateTabDiagnostics, 2); break;
                case 2: if (ErrCode == 0) { UpdateControls(labRPM, ScanFrame.RPM.ToString("F0", ScanFrame.curCulture));} ScanFrame.GetRPMTarget(this, UpdateTabDiagnostics, 3); break;
                // The timer is started once and keeps polling. UpdateChartTimerEvent stops it when
                // the diagnostics tab is no longer selected. It is started on the UI thread, whose
                // message loop makes it tick (replies arrive on the comms thread).
                case 3: if (ErrCode == 0) { UpdateRPM(); } if (!GetChartDataTimer.Enabled) { this.BeginInvoke(new MethodInvoker(GetChartDataTimer.Start)); } break;
            }
        }

        /// <summary>
        /// Initialize Intensity chart.
        /// </summary>
        private void SetFilterChartFilters()
        {
            // Runs once per form instance, so switching tabs does not rebuild the points and
            // labels.
            if (!ChartLabelsSet)
            {
                // The designer series are renamed so that later lookups by strSeries1 and
                // strSeries2 work; UpdateFilters relies on these names.
                chart1.Series[0].Name = strSeries1;
                chart1.Series[1].Name = strSeries2;
                chart1.Series[strSeries1].Points.Clear();
                chart1.Series[strSeries2].Points.Clear();
                chart1.Series[strSeries2].Enabled = true;
                chart1.Series[strSeries1].Enabled = true;       
                for (int i = 0; i < 6; i++)
                {
                    // Points sit at X 1 to 6 with Y at zero until the first poll, and each point
                    // shows its value as a label with two decimals.
                    chart1.Series[strSeries1].Points.AddXY(i + 1, 0);
                    chart1.Series[strSeries1].Points[i].IsValueShownAsLabel = true;
                    chart1.Series[strSeries1].Points[i].LabelFormat = "0.00";
                    chart1.Series[strSeries2].Points.AddXY(i + 1, 0);
                    chart1.Series[strSeries2].Points[i].IsValueShownAsLabel = true;
                    chart1.Series[strSeries2].Points[i].LabelFormat = "0.00";
                }
                chart1.ChartAreas["ChartArea1"].AxisX.CustomLabels.Clear();
                for (int i = 1; i < 7; i++)
                {
                    System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
                    // Each label spans half a unit either side of its point, so labels F1 to F6
                    // sit under X 1 to 6 without overlapping.
                    customLabel.FromPosition = i - 0.5;
                    customLabel.Text = "F" + i.ToString();
                    customLabel.ToPosition = i + 0.5;
                    chart1.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(customLabel);
                }
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Volts";
                chart1.ChartAreas["ChartArea1"].AxisX.Title = "Filters";
                // The Y axis keeps a fixed maximum of 6 rather than scaling with the data.
                chart1.ChartAreas["ChartArea1"].AxisY.Maximum = 6;
                ChartLabelsSet = true;
            }
        }
        #endregion // Update diagnostics tab

        #endregion // Diagnostics

        #region Settings
        /// <summary>
        /// Update display
        /// </summary>
        private void UpdateTabSettings(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Steps 1 to 6 read the constituent names, the channel 2 source, both damping values
            // and their limits. Error codes are not checked, and step 6 draws from whatever is
            // cached.
            switch (intCount)
            {
                case 1: ScanFrame.GetConstiuent1(this, UpdateTabSettings, 2); break;
                case 2: ScanFrame.GetChannel2Source(this, UpdateTabSettings, 3); break;
                case 3: ScanFrame.GetDamp1(this, UpdateTabSettings, 4); break;
                case 4: ScanFrame.GetDamp2(this, UpdateTabSettings, 5); break;
                case 5: ScanFrame.GetDampLimits(this, UpdateTabSettings, 6); break;
                case 6: UpdateTabSettingsDisplay();  break;
            }
        }
        #region Retrun from send
        /// <summary>
        /// Display msg from "Set RPM Target" operation.
        /// </summary>
        private void ReturnSetRpmTarget(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                // The accepted text is stored in the target cache rounded to 2 places, and the box
                // is then redrawn from the cache. On error, this restores the previous value.
                ScanFrame.RPMTarget = ScanFrame.FormatFloatString2Float(txtRpmTarget.Text, 2).ToString(ScanFrame.curCulture);
            }
            UpdateControls(txtRpmTarget, ScanFrame.RPMTarget);
        }

        /// <summary>
        /// Display msg from "Set Span" operation.
        /// </summary>
        private void ReturnSetSpan1(int intount = -1, int ErrCode = 0, object Response = null)
        {
            // On success the cache keeps the typed text, parsed and rounded to two places by
            // FormatFloatString2Float. The box is always redrawn from the cache, so a refused
            // write puts the previous span back. The other ReturnSet handlers follow the same
            // pattern.
            if (ErrCode == 0)
            {
                ScanFrame.Span1 = ScanFrame.FormatFloatString2Float(txtSpan1.Text, 2);
            }
            UpdateControls(txtSpan1, ScanFrame.Span1.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set Span" operation.
        /// </summary>
        private void ReturnSetSpan2(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.Span2 =  ScanFrame.FormatFloatString2Float(txtSpan2.Text, 2);
            }
            UpdateControls(txtSpan2, ScanFrame.Span2.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set Zero" operation.
        /// </summary>
        private void ReturnSetZero1(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                // Zero is parsed with Single.Parse in the current culture instead of
                // FormatFloatString2Float, so no rounding is applied before it is cached.
                ScanFrame.Zero1 = System.Single.Parse(txtZero1.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture);
            }
            UpdateControls(txtZero1, ScanFrame.Zero1.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set Zero" operation.
        /// </summary>
        private void ReturnSetZero2(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.Zero2 = System.Single.Parse(txtZero2.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture);
            }
            UpdateControls(txtZero2, ScanFrame.Zero2.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set HiAlarm" operation.
        /// </summary>
        private void ReturnSetAlarmHi1(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.AlarmHi1 = ScanFrame.FormatFloatString2Float(txtAlarmHi1.Text, 2); 
            }
            UpdateControls(txtAlarmHi1, ScanFrame.AlarmHi1.ToString("F2", ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set HiAlarm" operation.
        /// </summary>
        private void ReturnSetAlarmHi2(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.AlarmHi2 = ScanFrame.FormatFloatString2Float(txtAlarmHi2.Text, 2); 
            }
            UpdateControls(txtAlarmHi2, ScanFrame.AlarmHi2.ToString("F2", ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set Product" operation.
        /// </summary>
        private void ReturnSetProduct(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
                {
                    // On success the name is cached and the list is unbound while it is reread;
                    // step 2 then rebinds it so the renamed entry shows. On failure the box goes
                    // back to the cached name.
                    case 1: if (ErrCode == 0) { ScanFrame.ProdName = txtProductName.Text; BindList(false); ScanFrame.GetCalibrationList(this, ReturnSetProduct, 2); } else { UpdateControls(txtProductName, ScanFrame.ProdName); } break;
                    case 2: BindList(true); break;
                }
        }

        /// <summary>
        /// Display msg from "Set AlarmLo" operation.
        /// </summary>
        private void ReturnSetAlarmLo1(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.AlarmLo1 = ScanFrame.FormatFloatString2Float(txtAlarmLo1.Text, 2);
            }
            UpdateControls(txtAlarmLo1, ScanFrame.AlarmLo1.ToString("F2", ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set AlarmLo" operation.
        /// </summary>
        private void ReturnSetAlarmLo2(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.AlarmLo2 = ScanFrame.FormatFloatString2Float(txtAlarmLo2.Text, 2);
            }
            UpdateControls(txtAlarmLo2, ScanFrame.AlarmLo2.ToString("F2", ScanFrame.curCulture));
        }
        #endregion

        #region Listbox update
        /// <summary>
        /// Update the listbox.
        /// </summary>
        private void UpdateListBox()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdateListBox()));
                return;
            }

            // Binds the cached list without the handler detachment and index clamping that
            // BindList does.
            listBox1.DataSource = ScanFrame.CalibrationList.Items;
            listBox1.ValueMember = "Key";
            listBox1.DisplayMember = "Value";
        }

        /// <summary>
        /// Issue refresh command to the listbox.
        /// </summary>
        private void RefreshListBox()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => RefreshListBox()));
                return;
            }
            listBox1.Refresh();
        }

        /// <summary>
        /// Re-initialize the display.
        /// </summary>
        public void ResetList(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // RemoveCalibration calls this with the delete reply's error code. Success only
                // lowers the cached count. On failure the cache is dropped and rebuilt from the
                // device: the active index, its name, the count, and then the list.
                case 1: if (ErrCode != 0) { ScanFrame.CalibrationList.Clear(); ScanFrame.GetCalIndex(this, ResetList, 2); } else { ScanFrame.CalCount -= 1; } break;
                    // After a failed delete, the active product becomes the edited product again.
                    case 2: if (ErrCode == 0) { CalEditIndex = ScanFrame.CalIndex; ScanFrame.GetProductName(CalEditIndex, this, ResetList, 3);} break;
                case 3: ScanFrame.GetCalCount(this, ResetList, 4); break;
                case 4: if (ErrCode == 0) { ScanFrame.GetCalibrationList(this, ResetList, 5); } break;
            }
        }
        #endregion //Listbox update

        #region Setting Permissions Enable/Disable device tabs
        /// <summary>
        /// Set the page permissions.
        /// </summary>
        private void SetPermissions()
        {
            // mn.Privilege is compared as an integer: Engineering needs at least manager level,
            // and Miscellaneous needs at least supervisor level.
            EnablePage(tabEngineering, mn.Privilege >= (int)UserLevels.PL_Manager);
            EnablePage(tabMiscellaneous, mn.Privilege >= (int)UserLevels.PL_Supervisor);
        }

        /// <summary>
        /// Function to dynamically add and remove tabs.
        /// </summary>
        private void EnablePage(TabPage page, bool enable)
        {
            // The hiddenPages checks make a repeated call with the same flag do nothing. A page
            // that is put back is appended, so it goes to the end of the tab strip rather than to
            // its designer position.
            if (enable)
            {
                if (hiddenPages.Contains(page))
                {
                    tabControl1.TabPages.Add(page);
                    hiddenPages.Remove(page);
                }
            }
            else
            {
                if (!hiddenPages.Contains(page))
                {
                    tabControl1.TabPages.Remove(page);
                    hiddenPages.Add(page);
                }
            }
        }
        #endregion //Setting Permissions Enable/Disable device tabs

        #region Return settings
        /// <summary>
        /// Display msg from "Set Damp" operation.
        /// </summary>
        private void ReturnSetDamp1(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.Damp1 = ScanFrame.FormatFloatString2Float(txtDamp1.Text, 2);
            }
            UpdateControls(txtDamp1, ScanFrame.Damp1.ToString("F1", ScanFrame.curCulture));
        }

        /// <summary>
        /// Display msg from "Set Damp" operation.
        /// </summary>
        private void ReturnSetDamp2(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.Damp2 = ScanFrame.FormatFloatString2Float(txtDamp2.Text, 2);
            }
            UpdateControls(txtDamp2, ScanFrame.Damp2.ToString("F1", ScanFrame.curCulture));
        }

        #endregion //Return settings
        #endregion // Settings

        #region Status
        /// <summary>
        /// Set the Id box color.
        /// </summary>
        private void SetIdBox(Control IdBox, bool blRed)
        {
            // False gives the green image and true gives the red one.
            IdBox.BackgroundImage = !blRed ? Properties.Resources.j7_Green_Idiot_Box_87_ : Properties.Resources.j8_Red_Idiot_Box_88_;
        }

        /// <summary>
        /// Update sensor status box.
        /// </summary>
        private void UpdateSensorStatus()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => UpdateSensorStatus()));
                return;
            }
            // Status lights are updated only while the status tab is selected. SavedSensorStatus
            // is not advanced in the meantime, so on return the first scan compares against the
            // last status drawn and catches up.
            if (tabControl1.SelectedTab.Name =="tabStatus")
            {
                // Each panel is compared only on its own bits. Panels start green and
                // SavedSensorStatus starts at 0, so the first status with a fault bit turns that
                // panel red.
                if (ScanFrame.SensorStatus != SavedSensorStatus)
                {           
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panMotor, InterfaceDefs.MOTOR_STOPPED, InterfaceDefs.MOTOR_ERROR);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panDetector, InterfaceDefs.THR_ERROR, InterfaceDefs.COOLER_ERROR);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panIntTemp, InterfaceDefs.TEMP_FAULT);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panLoSig, InterfaceDefs.AGC_HI_GAIN);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panHiSig, InterfaceDefs.AGC_LO_GAIN);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panDirtyWin, InterfaceDefs.DIRTY_WIN);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panVCC, InterfaceDefs.VCC_FAULT);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panVP, InterfaceDefs.VP_FAULT);
                    CheckStatus(ScanFrame.SensorStatus, SavedSensorStatus, panVN, InterfaceDefs.VN_FAULT);
                    SavedSensorStatus = ScanFrame.SensorStatus;
                }
            }
        }

        /// <summary>
        /// Check for change and apply value to ID box color.
        /// </summary>
        private void CheckStatus(UInt16 SourceInt, UInt16 SavedInt, Control IdBox, params UInt16[] maskArgs)
        {
            // The mask is the OR of all given bits. The box changes only when the masked bits
            // differ between the saved and new status, and it turns red when any masked bit is
            // set. Example with two mask bits: saved has the first, new has the second, so the
            // masked values differ, both are nonzero, and the box is drawn red.
            UInt16 uiMask = 0;
            for (int i = 0; i < maskArgs.Length; i++)
            { uiMask |= maskArgs[i]; }
            UInt16 uiSource = (UInt16)(SourceInt & uiMask);
            UInt16 uiSaved = (UInt16)(SavedInt & uiMask);
            if (uiSource != uiSaved)
            {
                SetIdBox(IdBox, uiSource > 0);
            }
        }
        #endregion

        #region Misc routines

        /// <summary>
        /// Update chart timer event.
        /// </summary>
        private void UpdateChartTimerEvent(Object myObject, EventArgs myEventArgs)
        {
            // Besides form closing, this is the only place the poll stops. The next visit to the
            // tab restarts it through UpdateTabDiagnostics.
            if (tabControl1.SelectedTab.Name != "tabDiagnostics")
            {
                if (GetChartDataTimer.Enabled) { GetChartDataTimer.Stop(); }
            }
            else
            {
                // Each tick starts a fresh chain at step 1.
                UpdateChart(1);
            }
        }

        /// <summary>
        /// Common routine to enable/disable textbox and label controls.
        /// </summary>
        private void Tab1EnableCtrls(bool Flg)
        {
            // Toggles the channel-1 calibration fields and their captions together.
            label3.Enabled = Flg; //SPAN
            label4.Enabled = Flg; //ZERO
            label7.Enabled = Flg; //ALM LO
            label8.Enabled = Flg; //ALM HI
            txtSpan1.Enabled = Flg;
            txtZero1.Enabled = Flg;
            txtAlarmLo1.Enabled = Flg;
            txtAlarmHi1.Enabled = Flg;
        }

        /// <summary>
        /// Control key handler.
        /// </summary>
        private void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control instead of reaching the text box. Leaving the
            // box raises its Validating handler, which sends the value, so Enter acts as a commit.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

      
        /// <summary>
        /// Message data found event.
        /// </summary>
        private void ScanDataReceived(Object myObject, EventArgs myEventArgs)
        {
            // Raised by the connection's scan-data event, possibly off the UI thread;
            // UpdateSensorStatus marshals itself.
            UpdateSensorStatus();
        }

        /// <summary>
        /// Check which tab is currently selected and issue initial refresh/upload command.
        /// </summary>
        private void CheckWhichTab()
        {
            // The list is unbound on every tab change, and only the calibration chain binds it
            // again, at its last step.
            BindList(false);
            // The status and miscellaneous tabs start no request chain here; status lights follow
            // scan-data events instead.
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabCalibrations": UpdateCalibrations(1); break;
                case "tabDiagnostics": UpdateTabDiagnostics(1); break;
                case "tabSettings": UpdateTabSettings(1); break;
                case "tabEngineering": UpdateTabEngineering(1); break;
            }
        }

        /// <summary>
        /// Add new calibration item
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // blAddingOrSubtracting is shared with btnDelete_Click, so while an add or delete is
            // waiting on the device, further clicks on either button are ignored.
            if (!blAddingOrSubtracting)
            {
                blAddingOrSubtracting = true;
                AddProduct(1);
            }
        }

        /// <summary>
        /// Add product, or wait for listbox to refresh.
        /// </summary>
        public void AddProduct(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // Adding is refused at the limit, for example MaxCal 10 with CalCount 10, and the
                // busy flag is released at once.
                case 1: if (ScanFrame.CalCount < ScanFrame.MaxCal) { ScanFrame.SetNewCal(this, AddProduct, 2); } else { MessageBox.Show(Language.Translate("Maximum calibrations reached")); blAddingOrSubtracting = false; } break;
                // The new product is taken as the last entry: CalCount 4 gives list row 3, which
                // INDEX_OFFSET shifts to a device index. A failed create releases the flag without
                // changing the selection.
                case 2: if (ErrCode == 0) { CalEditIndex = ScanFrame.CalCount - 1 + ScanFrame.INDEX_OFFSET; ScanFrame.GetProductName(CalEditIndex, this, AddProduct, 3); } else { blAddingOrSubtracting = false; } break;
                // The list entry is added only when the name was read, and the flag is cleared
                // either way.
                case 3: if (ErrCode == 0) { ScanFrame.CalibrationList.Add(ScanFrame.ProdName); } blAddingOrSubtracting = false; break;
            }
        }

        /// <summary>
        /// Textbox Rpm target validating event.
        /// </summary>
        private void txtRpmTarget_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            // Only text that GeneralSettings.ValidateLimits accepts within RPMMin and RPMMax is
            // sent, with the reply going to ReturnSetRpmTarget. e.Cancel is never set, so focus
            // leaves the box either way.
            if (GeneralSettings.ValidateLimits(txtRpmTarget, ScanFrame.RPM, ScanFrame.RPMMin, ScanFrame.RPMMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F2"))
            {
                ScanFrame.SetRPMTarget(fltVal, this, ReturnSetRpmTarget);
            }
        }

        /// <summary>
        /// txtSpan1 Validating event.
        /// </summary>
        private void txtSpan1_Validating(object sender, CancelEventArgs e)
        {
            SetSpan1();
        }

        /// <summary>
        /// txtZero1 Validating event.
        /// </summary>
        private void txtZero1_Validating(object sender, CancelEventArgs e)
        {
            SetZero1();
        }

       
        /// <summary>
        /// Validate and set the selected zero.
        /// </summary>
        private void SetZero1()
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            // Writes to the product selected in the list, CalEditIndex, which need not be the
            // active one. The box is corrected when the reply arrives.
            if (GeneralSettings.ValidateLimits(txtZero1, ScanFrame.Zero1, ScanFrame.ZeroMin, ScanFrame.ZeroMax, ref fltVal, ref strRet, ScanFrame.curCulture, ScanFrame.PrecisionFormat))
            {
                ScanFrame.SetZero1(CalEditIndex, fltVal, this, ReturnSetZero1);
            }
        }

         /// <summary>
        /// Validate and set the selected span.
        /// </summary>
        private void SetSpan1()
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtSpan1, ScanFrame.Span1, ScanFrame.SpanMin, ScanFrame.SpanMax, ref fltVal, ref strRet, ScanFrame.curCulture, ScanFrame.PrecisionFormat))
            {
                ScanFrame.SetSpan1(CalEditIndex, fltVal, this, ReturnSetSpan1);
            }
        }

        /// <summary>
        /// txtAlarmHi1 Validating event.
        /// </summary>
        private void txtAlarmHi1_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            // Alarm values are validated and shown with two decimals, F2.
            if (GeneralSettings.ValidateLimits(txtAlarmHi1, ScanFrame.AlarmHi1, ScanFrame.AlarmHiMin, ScanFrame.AlarmHiMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F2"))
            {
                ScanFrame.SetAlarmHi1(CalEditIndex, fltVal, this, ReturnSetAlarmHi1);
            }
        }

        private void txtProductName_Validating(object sender, CancelEventArgs e)
        {
            bool blMatch = true;
            // An unchanged name sends nothing. The limit is strict: with ProdNameMax 16, a
            // 15-character name is sent and a 16-character one is refused.
            if (txtProductName.Text != ScanFrame.ProdName)
            {
                if (txtProductName.TextLength < ScanFrame.ProdNameMax)
                {
                    ScanFrame.SetCalName(CalEditIndex, txtProductName.Text, this, ReturnSetProduct, 1);
                    blMatch = false;
                }
                else
                {
                    mn.UpdateStatusMsg("Max character length: " + ScanFrame.ProdNameMax);
                    System.Media.SystemSounds.Asterisk.Play();
                }
            }
            // Unless a rename was sent, the box is reset to the cached name. A sent name stays
            // until ReturnSetProduct confirms or restores it.
            if (blMatch) { txtProductName.Text = ScanFrame.ProdName; }
        }

        /// <summary>
        /// Validate events to set Alarm Limits.
        /// </summary>
        private void txtAlarmLo1_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtAlarmLo1, ScanFrame.AlarmLo1, ScanFrame.AlarmLoMin, ScanFrame.AlarmLoMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F2"))
            {
                ScanFrame.SetAlarmLo1(CalEditIndex, fltVal, this, ReturnSetAlarmLo1);
            }
        }

        /// <summary>
        /// Remove calibrations from internal and display list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!blAddingOrSubtracting)
            {
                blAddingOrSubtracting = true;
                RemoveCalibration(1);
            }
        }

        /// <summary>
        /// Remove calibration from list.
        /// </summary>
        public void RemoveCalibration(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // Deleting needs at least two products and a selection other than the active
                // product; otherwise only the busy flag is released. Example: with CalCount 1, or
                // with the active product selected, nothing is sent.
                case 1: if (ScanFrame.CalCount > 1 && CalEditIndex != ScanFrame.CalIndex) { ScanFrame.DeleteCal(CalEditIndex, this, RemoveCalibration, 2); } else { blAddingOrSubtracting = false; } break;
                // Removes by the list row, which matches CalEditIndex through INDEX_OFFSET while
                // the list is bound, on the UI thread that shows it, then selects and shows the row
                // RemoveItem gives. ResetList then lowers CalCount, or rebuilds on a refusal.
                case 2: if (ErrCode == 0) { this.Invoke(new MethodInvoker(() => { CalEditIndex = ScanFrame.CalibrationList.RemoveItem(listBox1.SelectedIndex) + ScanFrame.INDEX_OFFSET; BindList(true); ScanFrame.GetProductName(CalEditIndex, this, ListChanged, 0); })); } ResetList(1, ErrCode); blAddingOrSubtracting = false; break;
            }
        }
        #endregion //Misc routines

        /// <summary>
        /// On form close event.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Hidden pages are outside the form's control tree, so disposing the form would not
            // reach them; they are disposed here before the base handler runs.
            foreach (TabPage page in hiddenPages)
            {
                page.Dispose();
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// txtSpan2 Validating event.
        /// </summary>
        private void txtSpan2_Validating(object sender, CancelEventArgs e)
        {
            SetSpan2();
        }

        /// <summary>
        /// txtZero2 Validating event.
        /// </summary>
        private void txtZero2_Validating(object sender, CancelEventArgs e)
        {
            SetZero2();
        }

        /// <summary>
        /// Validate and set the selected zero.
        /// </summary>
        private void SetZero2()
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtZero2, ScanFrame.Zero2, ScanFrame.ZeroMin, ScanFrame.ZeroMax, ref fltVal, ref strRet, ScanFrame.curCulture, ScanFrame.PrecisionFormat))
            {
                ScanFrame.SetZero2(CalEditIndex, fltVal, this, ReturnSetZero2);
            }           
        }

        /// <summary>
        /// Validate and set the selected span.
        /// </summary>
        private void SetSpan2()
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtSpan2, ScanFrame.Span2, ScanFrame.SpanMin, ScanFrame.SpanMax, ref fltVal, ref strRet, ScanFrame.curCulture, ScanFrame.PrecisionFormat))
            {
                ScanFrame.SetSpan2(CalEditIndex, fltVal, this, ReturnSetSpan2);
            }            
        }

        /// <summary>
        /// txtAlarmHi2 Validating event.
        /// </summary>
        private void txtAlarmHi2_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtAlarmHi2, ScanFrame.AlarmHi2, ScanFrame.AlarmHiMin, ScanFrame.AlarmHiMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F2"))
            {
                ScanFrame.SetAlarmHi2(CalEditIndex, fltVal, this, ReturnSetAlarmHi2);
            }           
        }

        /// <summary>
        /// Validate events to set Alarm Limits.
        /// </summary>
        private void txtAlarmLo2_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtAlarmLo2, ScanFrame.AlarmLo2, ScanFrame.AlarmLoMin, ScanFrame.AlarmLoMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F2"))
            {
                ScanFrame.SetAlarmLo2(CalEditIndex, fltVal, this, ReturnSetAlarmLo2);
            }
        }

        /// <summary>
        /// txtDamp1 Validating event.
        /// </summary>
        private void txtDamp1_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            // Damping goes to the device without a product index, unlike the calibration values,
            // and uses one decimal, F1.
            if (GeneralSettings.ValidateLimits(txtDamp1, ScanFrame.Damp1, ScanFrame.DampLimitsMin, ScanFrame.DampLimitsMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F1"))
            {
                ScanFrame.SetDamp1(fltVal, this, ReturnSetDamp1);
            }
        }

        /// <summary>
        /// txtDamp2 Validating event.
        /// </summary>
        private void txtDamp2_Validating(object sender, CancelEventArgs e)
        {
            float fltVal = 0.0F;
            string strRet = string.Empty;

            if (GeneralSettings.ValidateLimits(txtDamp2, ScanFrame.Damp2, ScanFrame.DampLimitsMin, ScanFrame.DampLimitsMax, ref fltVal, ref strRet, ScanFrame.curCulture, "F1"))
            {
                ScanFrame.SetDamp2(fltVal, this, ReturnSetDamp2);
            }
        }

        /// <summary>
        /// On Load event.
        /// </summary>
        private void SensorSettings_Load(object sender, EventArgs e)
        {
            // The designer gives these labels a solid green back colour. Making them transparent
            // lets the panel's green or red image show behind the white text.
            labLoSig.BackColor = Color.Transparent;
            labMotor.BackColor = Color.Transparent;
            labDetector.BackColor = Color.Transparent;
            labIntTemp.BackColor = Color.Transparent;
            labHiSig.BackColor = Color.Transparent;
            labDirtyWin.BackColor = Color.Transparent;
            labVCCfault.BackColor = Color.Transparent;
            labVPfault.BackColor = Color.Transparent;
            labVNfault.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Calculate button click event.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            CalculateNewSettings();
        }

        /// <summary>
        /// Calculate and apply new settings.
        /// </summary>
        private void CalculateNewSettings()
        {

            try
            {
                // The regression dialog starts from the zero and span of the channel chosen by the
                // radio buttons; UpdateParameters resets that choice to channel 1 on each refresh.
                float PrimaryCal = radChannel1.Checked ? ScanFrame.Zero1 : ScanFrame.Zero2;
                float SecondaryCal = radChannel1.Checked ? ScanFrame.Span1 : ScanFrame.Span2;

                LinearRegression.frmLinearRegression frm = new LinearRegression.frmLinearRegression(PrimaryCal, SecondaryCal, GeneralSettings.LogPath, "", "", ScanFrame.Precision);
                // The settings form is hidden while the modal dialog is open and shown again
                // afterwards; UpdateControls skips its writes during that time.
                this.Visible = false;
                frm.ShowDialog();
                this.Visible = true;

                if (frm != null)
                {
                    if (frm.SaveSettings)
                    {
                        if (radChannel1.Checked)
                        {
                            // With SaveOffset, only the zero is replaced, by ZeroOffset; otherwise
                            // both the new zero and the new span are written. Each value is put in
                            // the box first and then sent through SetZero or SetSpan, the same
                            // validation path as typing.
                            if (frm.SaveOffset) //add offset to TB
                            {
                                txtZero1.Text = frm.ZeroOffset.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
                                SetZero1();                               
                            }
                            else //save all
                            {
                                txtZero1.Text = frm.NewZero.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
                                SetZero1();
                                txtSpan1.Text = frm.NewSpan.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
                                SetSpan1();
                            }
                        }
                        else
                        {
                            if (frm.SaveOffset) //add offset to TB
                            {
                                txtZero2.Text = frm.ZeroOffset.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
                                SetZero2();
                            }
                            else //save all
                            {
                                txtZero2.Text = frm.NewZero.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
                                SetZero2();
                                txtSpan2.Text = frm.NewSpan.ToString(ScanFrame.PrecisionFormat, ScanFrame.curCulture);
                                SetSpan2();
                            }
                        }
                    }
                    // The dialog is closed and disposed whether or not its values were saved.
                    frm.Close();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("CalculateNewSettings:" + ex.Message);
            }
        }

        /// <summary>
        /// Update the engineering tab controls.
        /// </summary>

        private void UpdateTabEngineering(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // Only the units-limit request carries the callback. The display is built when its
                // reply arrives, after the names, units and enable mask asked for before it.
                case 1:
                    // Four constituents, indices 0 to 3, are requested, which are exactly the
                    // entries UpdateTabEngineeringDisplay reads.
                    for (sbyte i = 0; i < 4; i++) { ScanFrame.GetConstituentName(i); ScanFrame.GetConstituentUnits(i); }
                    ScanFrame.GetConstiuentStatus(); ScanFrame.GetContituentLimits(); ScanFrame.GetContituentUnitsLimits(this, UpdateTabEngineering, 11); break;
                case 11: UpdateTabEngineeringDisplay();
            break;
            }
        }

        /// <summary>
        /// Update the engineering tab controls.
        /// </summary>
        private void UpdateTabEngineeringDisplay()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdateTabEngineeringDisplay()));
                return;
            }

            // Reads only the cache filled by step 1 of UpdateTabEngineering; indices 0 to 3 must
            // all exist in Constituents.Details.
            txtConst0.Text = ScanFrame.Constituents.Details[0].Name;

            txtConst1.Text = ScanFrame.Constituents.Details[1].Name;
            txtConst2.Text = ScanFrame.Constituents.Details[2].Name;
            txtConst3.Text = ScanFrame.Constituents.Details[3].Name;
            txtUnits0.Text = ScanFrame.Constituents.Details[0].Units;
            txtUnits1.Text = ScanFrame.Constituents.Details[1].Units;
            txtUnits2.Text = ScanFrame.Constituents.Details[2].Units;
            txtUnits3.Text = ScanFrame.Constituents.Details[3].Units;
            // The link text names the action: an enabled constituent shows Disable and a disabled
            // one shows Enable. Name and units are editable only while the constituent is enabled.
            labEnable0.Text = ScanFrame.Constituents.Details[0].Enabled ? Language.Translate("Disable") : Language.Translate("Enable");
            labEnable1.Text = ScanFrame.Constituents.Details[1].Enabled ? Language.Translate("Disable") : Language.Translate("Enable");
            labEnable2.Text = ScanFrame.Constituents.Details[2].Enabled ? Language.Translate("Disable") : Language.Translate("Enable");
            labEnable3.Text = ScanFrame.Constituents.Details[3].Enabled ? Language.Translate("Disable") : Language.Translate("Enable");

            txtConst0.ReadOnly = !ScanFrame.Constituents.Details[0].Enabled;
            txtConst1.ReadOnly = !ScanFrame.Constituents.Details[1].Enabled;
            txtConst2.ReadOnly = !ScanFrame.Constituents.Details[2].Enabled;
            txtConst3.ReadOnly = !ScanFrame.Constituents.Details[3].Enabled;
            txtUnits0.ReadOnly = !ScanFrame.Constituents.Details[0].Enabled;
            txtUnits1.ReadOnly = !ScanFrame.Constituents.Details[1].Enabled;
            txtUnits2.ReadOnly = !ScanFrame.Constituents.Details[2].Enabled;
            txtUnits3.ReadOnly = !ScanFrame.Constituents.Details[3].Enabled;

            // The tooltips show the length limits that the name and units validators check, with
            // the limit itself allowed.
            tlTipUnits.Dispose();
            tlTipUnits = new ToolTip();
            tlTipUnits.SetToolTip(txtUnits0, Language.Translate("Max") + ": " + ScanFrame.ConstituentUnitMax);
            tlTipUnits.SetToolTip(txtUnits1, Language.Translate("Max") + ": " + ScanFrame.ConstituentUnitMax);
            tlTipUnits.SetToolTip(txtUnits2, Language.Translate("Max") + ": " + ScanFrame.ConstituentUnitMax);
            tlTipUnits.SetToolTip(txtUnits3, Language.Translate("Max") + ": " + ScanFrame.ConstituentUnitMax);
            tlTipConstituents.Dispose();
            tlTipConstituents = new ToolTip();
            tlTipConstituents.SetToolTip(txtConst0, Language.Translate("Max") + ": " + ScanFrame.ConstituentMax);
            tlTipConstituents.SetToolTip(txtConst1, Language.Translate("Max") + ": " + ScanFrame.ConstituentMax);
            tlTipConstituents.SetToolTip(txtConst2, Language.Translate("Max") + ": " + ScanFrame.ConstituentMax);
            tlTipConstituents.SetToolTip(txtConst3, Language.Translate("Max") + ": " + ScanFrame.ConstituentMax);
        }

        /// <summary>
        /// Handle textbox update, called by ReturnTabEngineering.
        /// </summary>
        private void UpdateTabEngineeringDisplayChanges(int intCount)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => UpdateTabEngineeringDisplayChanges(intCount)));
                return;
            }
            // Codes 0 to 3 copy the name boxes of constituents 0 to 3 into the cache, and codes 4
            // to 7 copy the units boxes. For example, code 5 stores txtUnits1 as constituent 1's
            // units. These are the codes the validators pass with each request.
            switch (intCount)
            {
                case 0: ScanFrame.Constituents.Details[0].Name = txtConst0.Text; break;
                case 1: ScanFrame.Constituents.Details[1].Name = txtConst1.Text; break;
                case 2: ScanFrame.Constituents.Details[2].Name = txtConst2.Text; break;
                case 3: ScanFrame.Constituents.Details[3].Name = txtConst3.Text; break;
                case 4: ScanFrame.Constituents.Details[0].Units = txtUnits0.Text; break;
                case 5: ScanFrame.Constituents.Details[1].Units = txtUnits1.Text; break;
                case 6: ScanFrame.Constituents.Details[2].Units = txtUnits2.Text; break;
                case 7: ScanFrame.Constituents.Details[3].Units = txtUnits3.Text; break;
            }
        }

        /// <summary>
        /// txtConst3 Validating event.
        /// </summary>
        private void txtConst3_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Names from 1 to ConstituentMax characters are sent, with the limit itself
                // allowed, unlike the product name. An empty or too long name puts the cached one
                // back.
                if ((txtConst3.TextLength > 0) & (txtConst3.TextLength <= ScanFrame.ConstituentMax))
                {
                    ScanFrame.SetConstituentName(3, txtConst3.Text, this, ReturnTabEngineering, 3);
                }
                else { txtConst3.Text = ScanFrame.Constituents.Details[3].Name; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtConst3_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// txtConst2 Validating event.
        /// </summary>
        private void txtConst2_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtConst2.TextLength > 0) & (txtConst2.TextLength <= ScanFrame.ConstituentMax))
                {
                    ScanFrame.SetConstituentName(2, txtConst2.Text, this, ReturnTabEngineering, 2);
                }
                else { txtConst2.Text = ScanFrame.Constituents.Details[2].Name; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtConst2_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// txtConst1 Validating event.
        /// </summary>
        private void txtConst1_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtConst1.TextLength > 0) & (txtConst1.TextLength <= ScanFrame.ConstituentMax))
                {
                    ScanFrame.SetConstituentName(1, txtConst1.Text, this, ReturnTabEngineering, 1);
                }
                else { txtConst1.Text = ScanFrame.Constituents.Details[1].Name; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtConst0_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// txtConst0 Validating event.
        /// </summary>
        private void txtConst0_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtConst0.TextLength > 0) & (txtConst0.TextLength <= ScanFrame.ConstituentMax))
                {
                    ScanFrame.SetConstituentName(0, txtConst0.Text, this, ReturnTabEngineering, 0);
                }
                else { txtConst0.Text = ScanFrame.Constituents.Details[0].Name; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtConst0_Validating:" + ex.Message);
            }
        }


        /// <summary>
        /// Handle return messsages from TabEngineering.
        /// </summary>
        private void ReturnTabEngineering(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            try
            {
                // On success the sent text becomes the cached value. On failure the whole tab is
                // redrawn from the cache, which also undoes the rejected edit.
                if (ErrCode == 0)
                {
                    UpdateTabEngineeringDisplayChanges(intCount);
                }
                else { UpdateTabEngineeringDisplay(); }
            }
            catch(Exception e)
            { mn.UpdateStatusMsg("ReturnTabEngineering:" + e.Message); }
        }

        /// <summary>
        /// Enables or disables constituent 0 name and units.
        /// </summary>
        private void labEnable0_Click(object sender, EventArgs e)
        {
            // Asks for the opposite of the cached state. The cache is flipped only when
            // ReturnEnableConst sees a successful reply, with the constituent index passed back as
            // intCount.
            ScanFrame.SetConstiuentStatus(0, !ScanFrame.Constituents.Details[0].Enabled, this, ReturnEnableConst, 0);
        }

        /// <summary>
        /// Enables or disables constituent 1 name and units.
        /// </summary>
        private void labEnable1_Click(object sender, EventArgs e)
        {
            ScanFrame.SetConstiuentStatus(1, !ScanFrame.Constituents.Details[1].Enabled, this, ReturnEnableConst, 1);
        }

        /// <summary>
        /// Enables or disables constituent 3 name and units.
        /// </summary>
        private void labEnable3_Click(object sender, EventArgs e)
        {
            ScanFrame.SetConstiuentStatus(3, !ScanFrame.Constituents.Details[3].Enabled, this, ReturnEnableConst, 3);
        }

        /// <summary>
        /// Enables or disables constituent 2 name and units.
        /// </summary>
        private void labEnable2_Click(object sender, EventArgs e)
        {
            ScanFrame.SetConstiuentStatus(2, !ScanFrame.Constituents.Details[2].Enabled, this, ReturnEnableConst, 2);
        }

        /// <summary>
        /// Return status.
        /// </summary>
        private void ReturnEnableConst(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                // intCount carries the constituent index, 0 to 3, given by the click handler.
                ScanFrame.Constituents.Details[intCount].Enabled = !ScanFrame.Constituents.Details[intCount].Enabled;
                UpdateTabEngineeringDisplay();
            }
        }

        /// <summary>
        /// txtUnits0 Validating event.
        /// </summary>
        private void txtUnits0_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Units follow the same rule as names but against ConstituentUnitMax; code 4 maps
                // the reply to constituent 0's units.
                if ((txtUnits0.TextLength > 0) & (txtUnits0.TextLength <= ScanFrame.ConstituentUnitMax))
                {
                    ScanFrame.SetConstituentUnits(0, txtUnits0.Text, this, ReturnTabEngineering, 4);
                }
                else { txtUnits0.Text = ScanFrame.Constituents.Details[0].Units; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtUnits0_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// txtUnits1 Validating event.
        /// </summary>
        private void txtUnits1_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtUnits1.TextLength > 0) & (txtUnits1.TextLength <= ScanFrame.ConstituentUnitMax))
                {
                    ScanFrame.SetConstituentUnits(1, txtUnits1.Text, this, ReturnTabEngineering, 5);
                }
                else { txtUnits1.Text = ScanFrame.Constituents.Details[1].Units; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtUnits1_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// txtUnits2 Validating event.
        /// </summary>
        private void txtUnits2_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtUnits2.TextLength > 0) & (txtUnits2.TextLength <= ScanFrame.ConstituentUnitMax))
                {
                    ScanFrame.SetConstituentUnits(2, txtUnits2.Text, this, ReturnTabEngineering, 6);
                }
                else { txtUnits2.Text = ScanFrame.Constituents.Details[2].Units; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtUnits2_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// txtConst0 Validating event.
        /// </summary>
        private void txtConst0_Validating_1(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtConst0.TextLength > 0) & (txtConst0.TextLength <= ScanFrame.ConstituentMax))
                {
                    // This is the handler the designer attaches to txtConst0; on success, code 0
                    // stores the name of constituent 0.
                    ScanFrame.SetConstituentName(0, txtConst0.Text, this, ReturnTabEngineering, 0);
                }
                else { txtConst0.Text = ScanFrame.Constituents.Details[0].Name; }
            }
            catch (Exception ex)
            {
               mn.UpdateStatusMsg("txtConst0_Validating:" + ex.Message);
            }
        }

        /// <summary>
        /// Mouse event hand change.
        /// </summary>
        private void Gen_MouseHover(object sender, EventArgs e)
        {
            // Sets the form's cursor, not the label's, so the hand shows over the link-style
            // labels until Gen_MouseLeave restores it.
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Mouse event hand change.
        /// </summary>
        private void Gen_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void labResetPassword_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user confirms with OK; the reset goes through the
            // container's vClient with the value named in the prompt.
            System.Windows.Forms.DialogResult res = MessageBox.Show(Language.Translate("Reset User Password to 0000 ?"), Language.Translate("Reset Password"), MessageBoxButtons.OKCancel);
            if (DialogResult.OK == res)
            {
                mn.vClient.SavePasswords("0000", "0000", true);
            }
        }

        private void SensorSettings_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so keys reach this handler before the focused
            // control, and they are passed on to the container's key-sequence test.
            mn.TestKeySequence(sender, e);
        }

        private void txtUnits3_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((txtUnits3.TextLength > 0) & (txtUnits3.TextLength <= ScanFrame.ConstituentUnitMax))
                {
                    // Code 7 maps the reply to constituent 3's units.
                    ScanFrame.SetConstituentUnits(3, txtUnits3.Text, this, ReturnTabEngineering, 7);
                }
                else { txtUnits3.Text = ScanFrame.Constituents.Details[3].Units; }
            }
            catch (Exception ex)
            {
                mn.UpdateStatusMsg("txtUnits2_Validating:" + ex.Message);
            }
        }
    }
}
