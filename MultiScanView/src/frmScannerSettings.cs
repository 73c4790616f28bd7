/*
 * Settings window for one scanning frame unit: the entry of the container's ScanFrames list chosen
 * by CommsCommonSettings.ActiveIndex. Most tabs load through a chain of asynchronous requests,
 * where a method such as UpdateRecipes passes itself to the comms layer as callback with the next
 * step number, and the last step redraws on the UI thread through BeginInvoke. Edits are checked
 * against the unit's limits and sent, and the cached ScanFrame value changes only when the reply's
 * ErrCode is 0. Status words arrive through the ScanDataFound event and diagnostics through a 500
 * ms timer; local options go to GeneralSettings, saved on closing, or per unit to
 * LocalSettings.Units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using weldaRix;
using ImperialMetric;
using SettingsHandler;
using MsOfficeDetect;
using CustomIO;
using SqLiteInterface;

namespace MultiScanView
{
    public partial class frmScannerSettings : Form
    {
        #region Private Data

        // Tab Page list persistence
        private static int SavedLastTab = 0;

        /// <summary>
        /// Pages that EnablePage takes out of tabControl1 are kept here, so they can be put back
        /// later and disposed when the form closes; a page is in this list or in TabPages, not
        /// both.
        /// </summary>
        private List<TabPage> hiddenPages = new List<TabPage>();

        // Recipe being edited (device index)
        private int RecipeEditIndex;
        // Analogue output being edited (1 to 3)
        private byte AnalogChannel = 1;

        // Diagnostics poll timer
        Timer GetDiagsDataTimer = new Timer();

        // Saved status words
        private ushort SavedScanCtrlStatus, SavedSensorStatus;
        // Flags for updating parameters, adding or subtracting recipes and refreshing the display
        private bool blUpdatingParams, blAddingOrSubtracting, blUpdatingDisplay;
        // GeneralSettings changed, saved on closing
        private bool blSettingsChanged;
        // Reference to container form
        private frmContainer mn;
        // Update delegate class
        private delegate void UpdateDelegate(Control crl, string value);
        // Scaning communications member
        CommsInterface ScanFrame;
        // Per unit keys of this screen
        private const string TrendSamples = "TrendSamples", AnalogStatic = "AnalogStatic", DispProf = "DispProf";
        // Analogue output modes, in the order the unit numbers them
        private readonly string[] AnalogModes = { "4-20mA", "0-20mA", "0-10V" };
        // Tool tips
        private ToolTip tlTipLimits = new ToolTip();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the frmScannerSettings class.
        /// </summary>
        public frmScannerSettings(frmContainer Parent)
        {
            InitializeComponent();

            // mn supplies the unit list, the status bar messages, the user's privilege and the key
            // sequence check used throughout this form.
            mn = Parent;
            // frmContainer builds one instance before any unit exists; that one stays unbound.
            if (CommsCommonSettings.ActiveIndex >= 0 && CommsCommonSettings.ActiveIndex < mn.ScanFrames.Count)
            {
                // When ActiveIndex is out of range ScanFrame stays null; the handlers that test
                // for that (FormClosing, chkAnalogStatic_VisibleChanged, SetAnalogChannel) then
                // leave it alone.
                ScanFrame = mn.ScanFrames[CommsCommonSettings.ActiveIndex];
                // The title has the form "Name (ID)", the same format labFrameName_Click writes
                // after a rename.
                Text = ScanFrame.Connection.Name + " (" + ScanFrame.Connection.ID + ")";
            }
            // The handler is attached here, but the timer is started only by UpdateTabDiagsDisplay
            // and stops itself once another tab is selected.
            GetDiagsDataTimer.Tick += new EventHandler(UpdateDiagsTimerEvent);
            // 500 ms gives two diagnostics polls a second while the diagnostics tab is shown.
            GetDiagsDataTimer.Interval = 500;
        }
        #endregion //Constructor

        /// <summary>
        /// Runs when the idler limit box loses focus. The value goes to the device only if it lies
        /// within the allowed minimum and maximum. It is never cancelled here, so focus can always
        /// move on.
        /// </summary>
        private void txtVirtIdlerLimit_Validating(object sender, CancelEventArgs e)
        {
            float Val = 0;
            string ErrStr = string.Empty;
            // ValidateLimits gets the box, the current value, the limits, the unit's culture and
            // the display format; only when it returns true is Val used and sent.
            if (GeneralSettings.ValidateLimits(txtVirtIdlerLimit, ScanFrame.AutoIdlerLimit, ScanFrame.AutoIdlerLimitsMin, ScanFrame.AutoIdlerLimitsMax, ref Val, ref ErrStr, ScanFrame.curCulture, "F1"))
            {
                // The entered value is converted to millimetres before sending. The stored limit
                // is left alone until the device reply arrives.
                ScanFrame.SetAutoIdlerLimit(ImperialMetric.Distance.Set_mm(Val), this,
                    new CommsAsyncClass.RecProcess(ReturnSetVirtIdlerLimit), 0, true);
            }
        }

        /// <summary>
        /// Callback for the idler limit send. A non-zero ErrCode leaves the old stored limit in
        /// place.
        /// </summary>
        private void ReturnSetVirtIdlerLimit(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                // The stored limit is parsed again from the box text with two decimals, not taken
                // from the sent value; for example a typed "12.34" is stored as 12.34 and then
                // shown as "12.3".
                ScanFrame.AutoIdlerLimit = ScanFrame.FormatFloatString2Float(txtVirtIdlerLimit.Text, 2);
            }
            // Runs on success and on failure alike, so a rejected value is replaced by the last
            // stored limit, shown with one decimal place.
            UpdateControls(txtVirtIdlerLimit, ScanFrame.AutoIdlerLimit.ToString("F1", ScanFrame.curCulture));
        }

        private void labSecondProfile_Click(object sender, EventArgs e)
        {
            // Each click flips the setting, so clicking twice restores it.
            GeneralSettings.SecondProfileEnabled = !GeneralSettings.SecondProfileEnabled;
            // The flag only marks GeneralSettings for saving on close; nothing is sent to the unit
            // for this option.
            blSettingsChanged = true;
            // Redraws the label text and enables or hides every control that depends on the second
            // profile.
            UpdateSecondProfileEnabled();
        }

        private void cmbChannelOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays 0 when parsing fails, but it is then not stored.
            byte NewVal = 0;
            // Selections whose value is null or not a byte number change nothing and do not mark
            // the settings as changed.
            if ((cmbChannelOptions.SelectedValue != null) && byte.TryParse(cmbChannelOptions.SelectedValue.ToString(), out NewVal))
            {
                // One bit per second profile source; UpdateTabSettingsDisplay reads these bits to
                // decide which radConst buttons are shown.
                GeneralSettings.SecondConstituentMask = NewVal;
                blSettingsChanged = true;
            }
        }

        private void txtLeftInd_Validating(object sender, CancelEventArgs e)
        {
            // The label is saved per connected unit on every focus loss, even when the text is
            // unchanged.
            LocalSettings.Units.Save(ScanFrame.Connection.ID, LocalSettings.LeftInd, txtLeftInd.Text, false, true, 0);
            // Although the label text goes to LocalSettings, the flag also makes
            // GeneralSettings.Save run when the form closes.
            blSettingsChanged = true;
        }

        private void txtRightInd_Validating(object sender, CancelEventArgs e)
        {
            // Same as the left label, under the RightInd key of this unit.
            LocalSettings.Units.Save(ScanFrame.Connection.ID, LocalSettings.RightInd, txtRightInd.Text, false, true, 0);
            blSettingsChanged = true;
        }

        private void Gen_MouseHover(object sender, EventArgs e)
        {
            // Any control wired to this handler shows the hand cursor, marking it as clickable;
            // Gen_MouseLeave restores the default.
            Cursor = Cursors.Hand;
        }

        private void Gen_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// On a checkbox the Click event comes after Checked has flipped, so the new state is what
        /// is sent, as 1 or 0.
        /// </summary>
        private void chkAutoResume_Click(object sender, EventArgs e)
        {
            // Sent without a callback, so a failed send does not put the checkbox back.
            ScanFrame.SetAutoResume((byte)(chkAutoResume.Checked ? 1 : 0), null, null, 0, true);
        }

        #region Form
        /// <summary>
        /// On Load event.
        /// </summary>
        private void ScannerSettings_Load(object sender, EventArgs e)
        {
            // The status panels carry no image in the designer, so they start green here.
            foreach (Panel Pan in new Panel[] { panComError, panWebBreak, panLimitStop, panVP, panVN, panCountError, panLimit, panLimitSwitch, panWebDetect })
            {
                // Every listed panel starts from the green image; CheckStatus later switches
                // single panels to red and back.
                Pan.BackgroundImage = Properties.Resources.j7_Green_Idiot_Box_87_;
                // Each panel's first child is made transparent so the panel image shows through
                // behind it; each panel must therefore hold at least one control.
                Pan.Controls[0].BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// On shown event.
        /// </summary>
        private void ScannerSettings_Shown(object sender, EventArgs e)
        {
            try
            {
                // Subscribing here and unsubscribing in FormClosing keeps status updates coming
                // only while the form is open.
                ScanFrame.ScanDataFound += new EventHandler(ScanDataReceived);
                // Permissions run before SetTabPage, so hidden pages are already out of TabPages
                // and the saved index counts visible pages only.
                SetPermissions();
                SetTabPage(SavedLastTab);
                // Starts the load for whichever tab ends up selected.
                CheckWhichTab();
            }
            catch (Exception ex)
            {
                // Any exception in these steps is shown on the container's status bar as an error
                // instead of escaping from the event.
                mn.UpdateStatusMsg("ScannerSettings_Shown:" + ex.Message, (byte)StatLabs.Error);
            }
        }

        /// <summary>
        /// On FormClosing event.
        /// </summary>
        private void ScannerSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unbinding detaches the list controls from the ScanFrame lists before the form goes
            // away.
            BindList(false);
            if (GetDiagsDataTimer.Enabled)
            {
                GetDiagsDataTimer.Stop();
            }
            if (ScanFrame != null)
            {
                // Removing with a new delegate works because delegates compare equal when they
                // have the same target and method.
                ScanFrame.ScanDataFound -= new EventHandler(ScanDataReceived);
            }
            // Saving raises StoredSettingsChanged, so the main screen redraws with the new settings.
            if (blSettingsChanged)
            {
                GeneralSettings.Save();
            }
        }

        private void ScannerSettings_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key goes to the container, which checks it against its key sequence.
            mn.TestKeySequence(sender, e);
        }

        /// <summary>
        /// Sets the selected tab page (if it's not hidden).
        /// </summary>
        private void SetTabPage(int Index)
        {
            // Hidden pages are out of TabPages, so an index saved at a higher privilege may be out of range.
            if (Index > 0 && Index < tabControl1.TabPages.Count)
            {
                // For example, with four visible pages a saved index of 5 is ignored and the
                // current page stays selected.
                tabControl1.SelectedIndex = Index;
            }
        }

        /// <summary>
        /// Form tabChanged event.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The field is static, so the next instance of this form opens on the same page.
            SavedLastTab = tabControl1.SelectedIndex;
            CheckWhichTab();
        }

        /// <summary>
        /// Control key handler.
        /// </summary>
        private void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves the focus on, and Validating sends the value.
                e.SuppressKeyPress = true;
                // The arguments are: forward, tab stops only, nested controls included, and wrap
                // from the last control to the first.
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Check which tab is currently selected and issue initial refresh/upload command.
        /// </summary>
        private void CheckWhichTab()
        {
            // The recipe and product lists are unbound on every tab change; UpdateRecipes binds
            // them again at its last step.
            BindList(false);
            // Cases match the designer page names; a page not listed here loads nothing.
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabRecipeSetup": UpdateRecipes(1); break;
                case "tabDiags": UpdateTabDiags(1); break;
                case "tabStatus":
                    // Every panel is repainted once from the current words.
                    SavedScanCtrlStatus = (ushort)~ScanFrame.ScanCtrlStatus;
                    SavedSensorStatus = (ushort)~ScanFrame.SensorStatus;
                    // UpdateScannerStatus then stores the real words, so later updates repaint
                    // only panels whose bits change.
                    UpdateScannerStatus();
                    break;
                case "tabSettings": UpdateTabSettings(1); break;
                case "tabAnalogs": UpdateTabAnalogs(1); break;
                case "tabEngineering": UpdateTabEngineering(); break;
            }
        }

        /// <summary>
        /// Thread safe update of a control's text.
        /// </summary>
        private void UpdateControls(Control Ctrl, string strText)
        {
            // Updates for a form that is not visible are dropped, which covers replies that come
            // back after the form closed.
            if (Visible)
            {
                if (InvokeRequired)
                {
                    // BeginInvoke queues the same call on the UI thread and returns without
                    // waiting; the queued call then sets the text.
                    this.BeginInvoke(new UpdateDelegate(UpdateControls), new object[] { Ctrl, strText });
                    return;
                }
                Ctrl.Text = strText;
            }
        }

        /// <summary>
        /// Validates a box against its limits and sends the value. The reply stores it on success
        /// and shows the stored value again either way.
        /// </summary>
        private void SendValue(TextBox Box, float Current, float Min, float Max, string Format, Action<float, CommsAsyncClass.RecProcess> Send, Action<float> Store)
        {
            // Val is captured by the reply lambda below, so the reply stores and shows exactly the
            // value that was sent.
            float Val = 0;
            string ErrStr = string.Empty;
            if (GeneralSettings.ValidateLimits(Box, Current, Min, Max, ref Val, ref ErrStr, ScanFrame.curCulture, Format))
            {
                // Send receives the value and this reply; each caller wraps its own ScanFrame
                // setter with the edited recipe or output index.
                Send(Val, (intCount, ErrCode, Response) =>
                {
                    if (ErrCode == 0) { Store(Val); }
                    // Example: Current 10.0, typed 12.5 within limits 0 to 20; a reply with
                    // ErrCode 0 stores 12.5 and shows "12.5", any other ErrCode shows "10.0"
                    // again.
                    UpdateControls(Box, (ErrCode == 0 ? Val : Current).ToString(Format, ScanFrame.curCulture));
                });
            }
        }

        /// <summary>
        /// Shows a box's limits as its tool tip.
        /// </summary>
        private void ShowLimits(Control Box, float Min, float Max, string Format)
        {
            // With format "F1" and limits 0 and 500 the tip reads like "Min: 0.0 Max: 500.0", with
            // the two words translated and the unit's culture used for the numbers.
            tlTipLimits.SetToolTip(Box, Language.Translate("Min") + ": " + Min.ToString(Format, ScanFrame.curCulture) + " " + Language.Translate("Max") + ": " + Max.ToString(Format, ScanFrame.curCulture));
        }

        /// <summary>
        /// Reads a per unit setting of this screen.
        /// </summary>
        private string LoadUnitSetting(string Key, string Default)
        {
            // Settings are kept per unit ID; Default is returned when this unit has no entry for
            // Key.
            return LocalSettings.Units.Load(ScanFrame.Connection.ID, Key, Default);
        }

        /// <summary>
        /// Asks for a text of at most MaxLength characters; null when cancelled.
        /// </summary>
        private string AskText(string Caption, string Current, int MaxLength)
        {
            // A small dialog built in code; the using block disposes it and its controls once an
            // answer is read.
            using (Form Dlg = new Form() { Text = Caption, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(260, 64), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                // MaxLength stops typing past the limit, so the returned text never exceeds it.
                TextBox Txt = new TextBox() { Text = Current, MaxLength = MaxLength, Bounds = new Rectangle(10, 10, 240, 20) };
                Button Ok = new Button() { Text = Language.Translate("OK"), DialogResult = DialogResult.OK, Bounds = new Rectangle(175, 36, 75, 23) };
                Dlg.Controls.AddRange(new Control[] { Txt, Ok });
                // Enter presses OK; closing the dialog any other way gives a result other than OK,
                // and the method returns null.
                Dlg.AcceptButton = Ok;
                // An empty text also returns null, so callers never send an empty name or serial
                // number.
                return (Dlg.ShowDialog(this) == DialogResult.OK && Txt.TextLength > 0) ? Txt.Text : null;
            }
        }
        #endregion //Form

        #region Recipes
        /// <summary>
        /// Update the recipe list and the sensor products a recipe can use.
        /// </summary>
        private void UpdateRecipes(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Each case sends one request and names this method as callback with the next step, so
            // the steps run one after another as replies arrive.
            switch (intCount)
            {
                case 1: ScanFrame.GetRecipeIndex(this, UpdateRecipes, 2); break;
                // The recipe the frame runs is edited first.
                case 2: if (ErrCode == 0) { RecipeEditIndex = ScanFrame.RecipeIndex; ScanFrame.GetMaxRecipe(this, UpdateRecipes, 3); } break;
                // Steps 3, 4, 6 and 7 go on whatever ErrCode they get; only steps 2 and 5 stop the
                // chain on error.
                case 3: ScanFrame.GetRecipeNameMax(this, UpdateRecipes, 4); break;
                case 4: ScanFrame.GetRecipeCount(this, UpdateRecipes, 5); break;
                // Without a recipe count the list is not read, so the chain ends here and the
                // lists stay unbound.
                case 5: if (ErrCode == 0) { ScanFrame.GetRecipeList(this, UpdateRecipes, 6); } break;
                case 6: ScanFrame.GetCalCount(this, UpdateRecipes, 7); break;
                case 7: ScanFrame.GetCalibrationList(this, UpdateRecipes, 8); break;
                // The lists are bound before the name is asked for; that reply goes to
                // RecipeChanged, which reads the edited recipe's parameters.
                case 8: BindList(true);
                    ScanFrame.GetRecipeName(RecipeEditIndex, this, RecipeChanged, 0);
                    break;
            }
        }

        /// <summary>
        /// Bind/Unbind the recipe and product lists to/from their datasources, with the selection
        /// handler detached so a rebind sends nothing.
        /// </summary>
        private void BindList(bool blBind = true)
        {
            // Reply callbacks can arrive off the UI thread, so the call is queued on it.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => BindList(blBind)));
                return;
            }
            if (blBind)
            {
                // With the handler detached, setting DataSource and SelectedIndex below cannot
                // send a GetRecipeName or change RecipeEditIndex.
                lstRecipe.SelectedIndexChanged -= new EventHandler(lstRecipe_SelectedIndexChanged);
                // Clearing first makes the list reread the items even when the same list object is
                // assigned again.
                lstRecipe.DataSource = null;
                lstRecipe.DataSource = ScanFrame.RecipeList.Items;
                lstRecipe.ValueMember = "Key";
                lstRecipe.DisplayMember = "Value";
                // A device index outside the list falls back to INDEX_OFFSET; for example
                // INDEX_OFFSET + 4 with three items is reset and row 0 is selected.
                if (RecipeEditIndex - ScanFrame.INDEX_OFFSET < 0 || RecipeEditIndex - ScanFrame.INDEX_OFFSET >= lstRecipe.Items.Count)
                {
                    RecipeEditIndex = ScanFrame.INDEX_OFFSET;
                }
                // With an empty list the index is reset, then Math.Min gives -1, so nothing is
                // selected and the product group below is disabled.
                lstRecipe.SelectedIndex = Math.Min(RecipeEditIndex - ScanFrame.INDEX_OFFSET, lstRecipe.Items.Count - 1);
                lstRecipe.SelectedIndexChanged += new EventHandler(lstRecipe_SelectedIndexChanged);
                cmbProduct.DataSource = null;
                // The product list is the unit's calibration list; RecipeRefresh selects the row
                // of the edited recipe's product.
                cmbProduct.DataSource = ScanFrame.CalibrationList.Items;
                cmbProduct.ValueMember = "Key";
                cmbProduct.DisplayMember = "Value";
            }
            else
            {
                lstRecipe.DataSource = null;
                cmbProduct.DataSource = null;
            }
            // Product and recipe fields can be edited only while a recipe is selected.
            grpCurrentProducr.Enabled = lstRecipe.SelectedIndex >= 0;
        }

        /// <summary>
        /// On selection changed event (lstRecipe).
        /// </summary>
        private void lstRecipe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when the list is cleared, and nothing is asked then.
            if (lstRecipe.SelectedIndex != -1)
            {
                // Rows count from 0 while device indexes start at INDEX_OFFSET; BindList does the
                // reverse subtraction.
                RecipeEditIndex = lstRecipe.SelectedIndex + ScanFrame.INDEX_OFFSET;
                ScanFrame.GetRecipeName(RecipeEditIndex, this, RecipeChanged, 0);
            }
        }

        /// <summary>
        /// Refresh the recipe name and parameters after the list selection changed.
        /// </summary>
        public void RecipeChanged(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // A selection made while a read is running starts no new chain; the running one reads
            // RecipeEditIndex again at each step, so it follows the latest selection.
            if (!blUpdatingParams)
            {
                blUpdatingParams = true;
                UpdateRecipeParameters(1);
            }
        }

        /// <summary>
        /// Read the edited recipe's limits and values. Only the last request of each step carries
        /// the callback.
        /// </summary>
        public void UpdateRecipeParameters(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Read at every step, so each step addresses the recipe being edited at that moment.
            int i = RecipeEditIndex;
            switch (intCount)
            {
                // Limits first, then values; these requests carry no callback and only the last
                // request of the step moves the chain on.
                case 1: ScanFrame.GetMotorLimits(); ScanFrame.GetIdlerLimits(); ScanFrame.GetParkPosLimits(); ScanFrame.GetSpeedLimits(); ScanFrame.GetZoneLimits();
                    ScanFrame.GetScanTargetLimits(); ScanFrame.GetScanAlarmHiLimits(); ScanFrame.GetScanAlarmLoLimits(); ScanFrame.GetScanAlertHiLimits(); ScanFrame.GetScanAlertLoLimits(); ScanFrame.GetScanRangeHiLimits(); ScanFrame.GetScanRangeLoLimits();
                    ScanFrame.GetMotorLimit(i); ScanFrame.GetIdlerLimit(i); ScanFrame.GetParkPos(i); ScanFrame.GetSpeed(i); ScanFrame.GetZones(i, 0); ScanFrame.GetZones(i, 1);
                    ScanFrame.GetScanTarget1(i); ScanFrame.GetScanAlarmHi1(i); ScanFrame.GetScanAlarmLo1(i); ScanFrame.GetScanAlertHi1(i); ScanFrame.GetScanAlertLo1(i); ScanFrame.GetScanRangeHi1(i);
                    // Example: with the second profile disabled the next step is 3, so the profile
                    // 2 values are not read.
                    ScanFrame.GetScanRangeLo1(i, this, UpdateRecipeParameters, GeneralSettings.SecondProfileEnabled ? 2 : 3);
                    break;
                case 2: ScanFrame.GetScanTarget2(i); ScanFrame.GetScanAlarmHi2(i); ScanFrame.GetScanAlarmLo2(i); ScanFrame.GetScanAlertHi2(i); ScanFrame.GetScanAlertLo2(i); ScanFrame.GetScanRangeHi2(i);
                    ScanFrame.GetScanRangeLo2(i, this, UpdateRecipeParameters, 3);
                    break;
                case 3: ScanFrame.GetRecipeCalIndex(i, this, UpdateRecipeParameters, 4); break;
                // Cleared before the redraw so a selection made during the redraw can start a new
                // read.
                case 4: blUpdatingParams = false;
                    RecipeRefresh();
                    break;
            }
        }

        /// <summary>
        /// Show the edited recipe.
        /// </summary>
        private void RecipeRefresh()
        {
            // Reached from comms replies, so the redraw is queued on the UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => RecipeRefresh()));
                return;
            }
            // The name box shows the cached name; txtRecipeName_Validating compares against it to
            // decide whether to send.
            txtRecipeName.Text = ScanFrame.RecipeName;
            tlTipLimits.SetToolTip(txtRecipeName, Language.Translate("Max Length") + ": " + ScanFrame.RecipeNameMax);
            txtMotor.Text = ScanFrame.MotorLimit.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtMotor, ScanFrame.MotorLimitsMin, ScanFrame.MotorLimitsMax, "F1");
            txtIdler.Text = ScanFrame.IdlerLimit.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtIdler, ScanFrame.IdlerLimitsMin, ScanFrame.IdlerLimitsMax, "F1");
            // Width is derived, not read: idler 1200.0 and motor 200.0 show 1000.0.
            txtWidth.Text = (ScanFrame.IdlerLimit - ScanFrame.MotorLimit).ToString("F1", ScanFrame.curCulture);
            txtParkPos.Text = ScanFrame.ParkPos.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtParkPos, ScanFrame.ParkPosMin, ScanFrame.ParkPosMax, "F1");
            txtSpeed.Text = ScanFrame.Speed.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtSpeed, ScanFrame.SpeedMin, ScanFrame.SpeedMax, "F1");
            txtZones1.Text = ScanFrame.ZoneCount1.ToString();
            ShowLimits(txtZones1, ScanFrame.ZonesMin, ScanFrame.ZonesMax, "F0");
            // Profile 1 and profile 2 bands, in the order target, alarm, alert, range.
            TextBox[] Boxes = { txtTarget1, txtAlarmHi1, txtAlarmLo1, txtAlertHi1, txtAlertLo1, txtRangeHi1, txtRangeLo1, txtTarget2, txtAlarmHi2, txtAlarmLo2, txtAlertHi2, txtAlertLo2, txtRangeHi2, txtRangeLo2 };
            float[] Values = { ScanFrame.ScanTarget1, ScanFrame.ScanAlarmHi1, ScanFrame.ScanAlarmLo1, ScanFrame.ScanAlertHi1, ScanFrame.ScanAlertLo1, ScanFrame.ScanRangeHi1, ScanFrame.ScanRangeLo1,
                ScanFrame.ScanTarget2, ScanFrame.ScanAlarmHi2, ScanFrame.ScanAlarmLo2, ScanFrame.ScanAlertHi2, ScanFrame.ScanAlertLo2, ScanFrame.ScanRangeHi2, ScanFrame.ScanRangeLo2 };
            float[] Mins = { ScanFrame.ScanTargetMin, ScanFrame.ScanAlarmHiMin, ScanFrame.ScanAlarmLoMin, ScanFrame.ScanAlertHiMin, ScanFrame.ScanAlertLoMin, ScanFrame.ScanRangeHiMin, ScanFrame.ScanRangeLoMin };
            float[] Maxs = { ScanFrame.ScanTargetMax, ScanFrame.ScanAlarmHiMax, ScanFrame.ScanAlarmLoMax, ScanFrame.ScanAlertHiMax, ScanFrame.ScanAlertLoMax, ScanFrame.ScanRangeHiMax, ScanFrame.ScanRangeLoMax };
            for (int i = 0; i < Boxes.Length; i++)
            {
                Boxes[i].Text = Values[i].ToString("F2", ScanFrame.curCulture);
                // Both profiles share one set of limits; i % 7 maps profile 2 onto it, for example
                // i = 9 (txtAlarmLo2) gives 2, the alarm low limits.
                ShowLimits(Boxes[i], Mins[i % 7], Maxs[i % 7], "F2");
            }
            grpProfile2.Visible = GeneralSettings.SecondProfileEnabled;
            // The keys are "DispProf0" and "DispProf1"; with no stored value the box starts
            // checked.
            chkDipsProf0.Checked = LoadUnitSetting(DispProf + "0", "1") == "1";
            chkDipsProf1.Checked = LoadUnitSetting(DispProf + "1", "1") == "1";
            // Converts the product's device index back to a list row; the row is set only when the
            // list is bound and the row exists.
            int Row = ScanFrame.RecipeCalIndex - ScanFrame.INDEX_OFFSET;
            if (cmbProduct.DataSource != null && Row >= 0 && Row < cmbProduct.Items.Count)
            {
                cmbProduct.SelectedIndex = Row;
            }
        }

        /// <summary>
        /// Add new recipe item
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // One flag guards both add and delete, so a second click before the reply does
            // nothing.
            if (!blAddingOrSubtracting)
            {
                blAddingOrSubtracting = true;
                AddRecipe(1);
            }
        }

        /// <summary>
        /// Add a recipe; the new one is the last and is edited next.
        /// </summary>
        public void AddRecipe(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // The unit's MaxRecipe caps the count; at the cap a message is shown and the flag
                // is cleared so the button works again.
                case 1: if (ScanFrame.RecipeCount < ScanFrame.MaxRecipe) { ScanFrame.SetNewRecipe(this, AddRecipe, 2); } else { MessageBox.Show(Language.Translate("Maximum calibrations reached")); blAddingOrSubtracting = false; } break;
                // The new recipe is taken as the last one, its index derived from RecipeCount as
                // it stands when the reply arrives.
                case 2: if (ErrCode == 0) { RecipeEditIndex = ScanFrame.RecipeCount - 1 + ScanFrame.INDEX_OFFSET; ScanFrame.GetRecipeName(RecipeEditIndex, this, AddRecipe, 3); } else { blAddingOrSubtracting = false; } break;
                // The list object is changed and rebound on the UI thread, then RecipeChanged
                // reads the new recipe's parameters.
                case 3: if (ErrCode == 0) { this.BeginInvoke(new MethodInvoker(() => { ScanFrame.RecipeList.Add(ScanFrame.RecipeName); BindList(true); RecipeChanged(); })); } blAddingOrSubtracting = false; break;
            }
        }

        /// <summary>
        /// Remove recipes from internal and display list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Shares the add guard; see btnAdd_Click.
            if (!blAddingOrSubtracting)
            {
                blAddingOrSubtracting = true;
                RemoveRecipe(1);
            }
        }

        /// <summary>
        /// Remove a recipe; one is always kept and the running one cannot be deleted.
        /// </summary>
        public void RemoveRecipe(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // Example: with three recipes and recipe INDEX_OFFSET + 1 running, trying to
                // delete that one only clears the flag.
                case 1: if (ScanFrame.RecipeCount > 1 && RecipeEditIndex != ScanFrame.RecipeIndex) { ScanFrame.DeleteRecipe(RecipeEditIndex, this, RemoveRecipe, 2); } else { blAddingOrSubtracting = false; } break;
                // The index RemoveItem returns, plus INDEX_OFFSET, becomes the edited recipe; the
                // list is rebound and that recipe's parameters are read.
                case 2: if (ErrCode == 0) { this.BeginInvoke(new MethodInvoker(() => { RecipeEditIndex = ScanFrame.RecipeList.RemoveItem(lstRecipe.SelectedIndex) + ScanFrame.INDEX_OFFSET; BindList(true); ScanFrame.GetRecipeName(RecipeEditIndex, this, RecipeChanged, 0); })); } blAddingOrSubtracting = false; break;
            }
        }

        private void txtRecipeName_Validating(object sender, CancelEventArgs e)
        {
            // Stays true when nothing is sent, so the box goes back to the cached name.
            bool blMatch = true;
            if (txtRecipeName.Text != ScanFrame.RecipeName)
            {
                // The length must be below RecipeNameMax; with a maximum of 16 a name of up to 15
                // characters is sent.
                if (txtRecipeName.TextLength < ScanFrame.RecipeNameMax)
                {
                    ScanFrame.SetRecipeName(RecipeEditIndex, txtRecipeName.Text, this, ReturnSetRecipeName, 1);
                    blMatch = false;
                }
                else
                {
                    // A name that is too long is not sent; the message and the sound tell the
                    // user, and the box is reset below.
                    mn.UpdateStatusMsg("Max character length: " + ScanFrame.RecipeNameMax, (byte)StatLabs.Error);
                    System.Media.SystemSounds.Asterisk.Play();
                }
            }
            // When a send is under way the box keeps the typed text until ReturnSetRecipeName
            // stores or restores it.
            if (blMatch) { txtRecipeName.Text = ScanFrame.RecipeName; }
        }

        /// <summary>
        /// Display msg from "Set Recipe Name"; the list is reloaded with the new name.
        /// </summary>
        private void ReturnSetRecipeName(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // On success the cache takes the new name and the list is unbound while it is read
                // again, so the list shows the renamed recipe.
                case 1: if (ErrCode == 0) { ScanFrame.RecipeName = txtRecipeName.Text; BindList(false); ScanFrame.GetRecipeList(this, ReturnSetRecipeName, 2); } else { UpdateControls(txtRecipeName, ScanFrame.RecipeName); } break;
                // Rebinds whatever list the reply left, on success or failure of the read.
                case 2: BindList(true); break;
            }
        }

        /// <summary>
        /// The sensor product the edited recipe uses.
        /// </summary>
        private void cmbProduct_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only for a user's choice, so binding the list and
            // RecipeRefresh's selection send nothing.
            int Cal = cmbProduct.SelectedIndex + ScanFrame.INDEX_OFFSET;
            // RecipeRefresh selects the row of RecipeCalIndex, so a refused choice jumps back to
            // the previous product.
            ScanFrame.SetRecipeCalIndex(RecipeEditIndex, Cal, this, (intCount, ErrCode, Response) => { if (ErrCode == 0) { ScanFrame.RecipeCalIndex = Cal; } RecipeRefresh(); });
        }

        /// <summary>
        /// After storing, the width box is computed again from the new limit.
        /// </summary>
        private void txtMotor_Validating(object sender, CancelEventArgs e)
        {
            // The setters of motor, idler and park position convert to millimetres themselves.
            SendValue(txtMotor, ScanFrame.MotorLimit, ScanFrame.MotorLimitsMin, ScanFrame.MotorLimitsMax, "F1", (v, r) => ScanFrame.SetMotorLimit(RecipeEditIndex, v, this, r), v => { ScanFrame.MotorLimit = v; UpdateWidth(); });
        }

        private void txtIdler_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtIdler, ScanFrame.IdlerLimit, ScanFrame.IdlerLimitsMin, ScanFrame.IdlerLimitsMax, "F1", (v, r) => ScanFrame.SetIdlerLimit(RecipeEditIndex, v, this, r), v => { ScanFrame.IdlerLimit = v; UpdateWidth(); });
        }

        private void UpdateWidth()
        {
            // Called from reply callbacks, so the thread safe UpdateControls sets the text.
            UpdateControls(txtWidth, (ScanFrame.IdlerLimit - ScanFrame.MotorLimit).ToString("F1", ScanFrame.curCulture));
        }

        private void txtParkPos_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtParkPos, ScanFrame.ParkPos, ScanFrame.ParkPosMin, ScanFrame.ParkPosMax, "F1", (v, r) => ScanFrame.SetParkPos(RecipeEditIndex, v, this, r), v => ScanFrame.ParkPos = v);
        }

        private void txtSpeed_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtSpeed, ScanFrame.Speed, ScanFrame.SpeedMin, ScanFrame.SpeedMax, "F1", (v, r) => ScanFrame.SetSpeed(RecipeEditIndex, v, this, r), v => ScanFrame.Speed = v);
        }

        private void txtZones1_Validating(object sender, CancelEventArgs e)
        {
            // Zone counts use "F0"; the value is sent as an int and cached as a byte, so a typed
            // "12" is sent and stored as 12.
            SendValue(txtZones1, ScanFrame.ZoneCount1, ScanFrame.ZonesMin, ScanFrame.ZonesMax, "F0", (v, r) => ScanFrame.SetZones(RecipeEditIndex, 0, (int)v, this, r), v => ScanFrame.ZoneCount1 = (byte)v);
        }

        private void txtTarget1_Validating(object sender, CancelEventArgs e)
        {
            // Profile 1 boxes address constituent 0 of the edited recipe.
            SendValue(txtTarget1, ScanFrame.ScanTarget1, ScanFrame.ScanTargetMin, ScanFrame.ScanTargetMax, "F2", (v, r) => ScanFrame.SetScanTarget(false, RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanTarget1 = v);
        }

        private void txtAlarmHi1_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlarmHi1, ScanFrame.ScanAlarmHi1, ScanFrame.ScanAlarmHiMin, ScanFrame.ScanAlarmHiMax, "F2", (v, r) => ScanFrame.SetScanAlarmHi(RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanAlarmHi1 = v);
        }

        private void txtAlarmLo1_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlarmLo1, ScanFrame.ScanAlarmLo1, ScanFrame.ScanAlarmLoMin, ScanFrame.ScanAlarmLoMax, "F2", (v, r) => ScanFrame.SetScanAlarmLo(RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanAlarmLo1 = v);
        }

        private void txtAlertHi1_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlertHi1, ScanFrame.ScanAlertHi1, ScanFrame.ScanAlertHiMin, ScanFrame.ScanAlertHiMax, "F2", (v, r) => ScanFrame.SetScanAlertHi(RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanAlertHi1 = v);
        }

        private void txtAlertLo1_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlertLo1, ScanFrame.ScanAlertLo1, ScanFrame.ScanAlertLoMin, ScanFrame.ScanAlertLoMax, "F2", (v, r) => ScanFrame.SetScanAlertLo(RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanAlertLo1 = v);
        }

        private void txtRangeHi1_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtRangeHi1, ScanFrame.ScanRangeHi1, ScanFrame.ScanRangeHiMin, ScanFrame.ScanRangeHiMax, "F2", (v, r) => ScanFrame.SetScanRangeHi(RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanRangeHi1 = v);
        }

        private void txtRangeLo1_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtRangeLo1, ScanFrame.ScanRangeLo1, ScanFrame.ScanRangeLoMin, ScanFrame.ScanRangeLoMax, "F2", (v, r) => ScanFrame.SetScanRangeLo(RecipeEditIndex, 0, v, this, r), v => ScanFrame.ScanRangeLo1 = v);
        }

        private void txtTarget2_Validating(object sender, CancelEventArgs e)
        {
            // Profile 2 boxes address the constituent given by Channel2ConstituentIndex instead of
            // 0.
            SendValue(txtTarget2, ScanFrame.ScanTarget2, ScanFrame.ScanTargetMin, ScanFrame.ScanTargetMax, "F2", (v, r) => ScanFrame.SetScanTarget(false, RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanTarget2 = v);
        }

        private void txtAlarmHi2_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlarmHi2, ScanFrame.ScanAlarmHi2, ScanFrame.ScanAlarmHiMin, ScanFrame.ScanAlarmHiMax, "F2", (v, r) => ScanFrame.SetScanAlarmHi(RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanAlarmHi2 = v);
        }

        private void txtAlarmLo2_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlarmLo2, ScanFrame.ScanAlarmLo2, ScanFrame.ScanAlarmLoMin, ScanFrame.ScanAlarmLoMax, "F2", (v, r) => ScanFrame.SetScanAlarmLo(RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanAlarmLo2 = v);
        }

        private void txtAlertHi2_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlertHi2, ScanFrame.ScanAlertHi2, ScanFrame.ScanAlertHiMin, ScanFrame.ScanAlertHiMax, "F2", (v, r) => ScanFrame.SetScanAlertHi(RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanAlertHi2 = v);
        }

        private void txtAlertLo2_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAlertLo2, ScanFrame.ScanAlertLo2, ScanFrame.ScanAlertLoMin, ScanFrame.ScanAlertLoMax, "F2", (v, r) => ScanFrame.SetScanAlertLo(RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanAlertLo2 = v);
        }

        private void txtRangeHi2_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtRangeHi2, ScanFrame.ScanRangeHi2, ScanFrame.ScanRangeHiMin, ScanFrame.ScanRangeHiMax, "F2", (v, r) => ScanFrame.SetScanRangeHi(RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanRangeHi2 = v);
        }

        private void txtRangeLo2_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtRangeLo2, ScanFrame.ScanRangeLo2, ScanFrame.ScanRangeLoMin, ScanFrame.ScanRangeLoMax, "F2", (v, r) => ScanFrame.SetScanRangeLo(RecipeEditIndex, ScanFrame.Channel2ConstituentIndex, v, this, r), v => ScanFrame.ScanRangeLo2 = v);
        }

        /// <summary>
        /// Auto Set puts the bands around the target with their present half widths; Active first
        /// makes the measured average the target.
        /// </summary>
        private void btnAutoSet1_Click(object sender, EventArgs e)
        {
            // This handler serves both buttons of profile 1; the sender tells whether the Active
            // button was pressed.
            AutoSet(sender == btnActive1, 0);
        }

        private void btnAutoSet2_Click(object sender, EventArgs e)
        {
            // Same for profile 2, with its constituent index.
            AutoSet(sender == btnActive2, ScanFrame.Channel2ConstituentIndex);
        }

        private void AutoSet(bool blActive, byte bytConstit)
        {
            // Constituent 0 is profile 1; any other index uses the profile 2 values.
            bool blFirst = bytConstit == 0;
            // Half widths are kept in ScanFrame; for example alarm high 12 and low 8 give
            // AutoAlarm 2, so the alarm band stays 2 on either side of the target.
            ScanFrame.AutoAlarm = ((blFirst ? ScanFrame.ScanAlarmHi1 - ScanFrame.ScanAlarmLo1 : ScanFrame.ScanAlarmHi2 - ScanFrame.ScanAlarmLo2) / 2);
            ScanFrame.AutoAlert = ((blFirst ? ScanFrame.ScanAlertHi1 - ScanFrame.ScanAlertLo1 : ScanFrame.ScanAlertHi2 - ScanFrame.ScanAlertLo2) / 2);
            ScanFrame.AutoRange = ((blFirst ? ScanFrame.ScanRangeHi1 - ScanFrame.ScanRangeLo1 : ScanFrame.ScanRangeHi2 - ScanFrame.ScanRangeLo2) / 2);
            CommsAsyncClass.RecProcess SendTarget = (intCount, ErrCode, Response) =>
            {
                // Read when the lambda runs, so with Active it uses the average the GetAverages
                // reply has just brought.
                float Target = blActive ? (blFirst ? ScanFrame.Channel1Avg : ScanFrame.Channel2Avg) : (blFirst ? ScanFrame.ScanTarget1 : ScanFrame.ScanTarget2);
                // A failed GetAverages sends nothing; after a send the recipe view is redrawn.
                if (ErrCode == 0) { ScanFrame.SetScanTarget(true, RecipeEditIndex, bytConstit, Target, this, (c, err, r) => RecipeRefresh()); }
            };
            // Without Active the target is sent at once from the stored value.
            if (blActive) { ScanFrame.GetAverages(this, SendTarget); } else { SendTarget(); }
        }

        private void chkDipsProf0_CheckedChanged(object sender, EventArgs e)
        {
            // Per unit choice of which profiles to display, stored as "1" or "0".
            LocalSettings.Units.Save(ScanFrame.Connection.ID, DispProf + "0", chkDipsProf0.Checked ? "1" : "0", false, true, 0);
        }

        private void chkDipsProf1_CheckedChanged(object sender, EventArgs e)
        {
            LocalSettings.Units.Save(ScanFrame.Connection.ID, DispProf + "1", chkDipsProf1.Checked ? "1" : "0", false, true, 0);
        }
        #endregion //Recipes

        #region Settings
        /// <summary>
        /// Read the frame settings; only the last request carries the callback.
        /// </summary>
        private void UpdateTabSettings(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // The second zone count belongs to the edited recipe, the running one until another is chosen.
                case 1: if (RecipeEditIndex == 0) { ScanFrame.GetRecipeIndex(this, UpdateTabSettings, 2); } else { UpdateTabSettings(2); } break;
                case 2: if (RecipeEditIndex == 0) { RecipeEditIndex = ScanFrame.RecipeIndex; }
                    // None of these requests carries a callback; the reply to GetFrameMode ends
                    // the chain.
                    ScanFrame.GetFrameLimits(); ScanFrame.GetSerialNumberLimits(); ScanFrame.GetAutoResume(); ScanFrame.GetAutoMotorLimits(); ScanFrame.GetAutoMotorLimit();
                    ScanFrame.GetAutoIdlerLimits(); ScanFrame.GetAutoIdlerLimit(); ScanFrame.GetOverRunLimits(); ScanFrame.GetOverRun(); ScanFrame.GetFrameInvert(); ScanFrame.GetRememberLimits();
                    ScanFrame.GetZoneLimits(); ScanFrame.GetZones(RecipeEditIndex, 1); ScanFrame.GetFrameMode(this, UpdateTabSettings, 3);
                    break;
                // Redraws only after the last reply, so every value shown comes from this read.
                case 3: UpdateTabSettingsDisplay(); break;
            }
        }

        /// <summary>
        /// Update the settings tab controls.
        /// </summary>
        private void UpdateTabSettingsDisplay()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateTabSettingsDisplay()));
                return;
            }
            // While set, the CheckedChanged handlers below only redraw and send nothing.
            blUpdatingDisplay = true;
            labFrameName.Text = ScanFrame.Connection.Name;
            labSerialNumber.Text = ScanFrame.Connection.SerialNumber;
            chkAutoResume.Checked = ScanFrame.AutoResume;
            txtVirtMotorLimit.Text = ScanFrame.AutoMotorLimit.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtVirtMotorLimit, ScanFrame.AutoMotorLimitsMin, ScanFrame.AutoMotorLimitsMax, "F1");
            txtVirtIdlerLimit.Text = ScanFrame.AutoIdlerLimit.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtVirtIdlerLimit, ScanFrame.AutoIdlerLimitsMin, ScanFrame.AutoIdlerLimitsMax, "F1");
            txtOverRun.Text = ScanFrame.OverRun.ToString("F1", ScanFrame.curCulture);
            ShowLimits(txtOverRun, ScanFrame.OverRunLimitsMin, ScanFrame.OverRunLimitsMax, "F1");
            // The labels show the action a click performs.
            labFrameInvert.Text = ScanFrame.FrameInvert ? Language.Translate("Disable") : Language.Translate("Enable");
            labRememberLimits.Text = ScanFrame.RememberLimits ? Language.Translate("Disable") : Language.Translate("Enable");
            // Setting one radio button unchecks the other, whose handler then returns without
            // sending.
            radAuto.Checked = ScanFrame.FrameMode == InterfaceDefs.SCAN_AUTO;
            radFixed.Checked = ScanFrame.FrameMode == InterfaceDefs.SCAN_FIXED;
            // The current box text is the default when no text is stored for this unit.
            txtLeftInd.Text = LoadUnitSetting(LocalSettings.LeftInd, txtLeftInd.Text);
            txtRightInd.Text = LoadUnitSetting(LocalSettings.RightInd, txtRightInd.Text);
            radTrend.Checked = GeneralSettings.SecondConstituentType == DEFS.TREND;
            radProfile.Checked = !radTrend.Checked;
            // "10" samples when this unit has none stored.
            txtTrendSamples.Text = LoadUnitSetting(TrendSamples, "10");
            txtTrendSamples.Enabled = labTrendSamples.Enabled = radTrend.Checked;
            RadioButton[] Sources = { radConst0, radConst1, radConst2, radConst3 };
            for (int i = 0; i < Sources.Length; i++)
            {
                // The mask bits (DEFS.SECOND_SOURCE_0..3) choose which sources are offered.
                Sources[i].Visible = (GeneralSettings.SecondConstituentMask & (1 << i)) != 0;
                Sources[i].Checked = GeneralSettings.SecondConstituentSource == i;
            }
            txtZones2.Text = ScanFrame.ZoneCount2.ToString();
            ShowLimits(txtZones2, ScanFrame.ZonesMin, ScanFrame.ZonesMax, "F0");
            // Only source 0 has its own zone count, so the box is usable only while it is chosen.
            txtZones2.Enabled = labZones2.Enabled = radConst0.Checked;
            blUpdatingDisplay = false;
            // Runs after the guard is cleared; it sets no radio buttons, so it cannot send
            // anything.
            UpdateSecondProfileEnabled();
        }

        private void labFrameName_Click(object sender, EventArgs e)
        {
            // The caption comes from the label next to the name, so it is already translated.
            string strName = AskText(label29.Text, ScanFrame.Connection.Name, ScanFrame.Connection.MaxNameLength);
            if (strName != null)
            {
                ScanFrame.SetFrameName(strName, this, (intCount, ErrCode, Response) =>
                {
                    // On success the cached name and the form title change together; the title
                    // keeps the "Name (ID)" format.
                    if (ErrCode == 0) { ScanFrame.Connection.Name = strName; UpdateControls(this, strName + " (" + ScanFrame.Connection.ID + ")"); }
                    // Runs on failure too, so the label shows the name the unit still has.
                    UpdateControls(labFrameName, ScanFrame.Connection.Name);
                });
            }
        }

        private void labSerialNumber_Click(object sender, EventArgs e)
        {
            // Same pattern as the name: asked with the unit's length limit, cached only on
            // success.
            string Serial = AskText(label23.Text, ScanFrame.Connection.SerialNumber, ScanFrame.Connection.MaxSerialNumberLength);
            if (Serial != null)
            {
                ScanFrame.SetFrameSerialNumber(Serial, this, (intCount, ErrCode, Response) =>
                {
                    if (ErrCode == 0) { ScanFrame.Connection.SerialNumber = Serial; }
                    UpdateControls(labSerialNumber, ScanFrame.Connection.SerialNumber);
                });
            }
        }

        private void labFrameInvert_Click(object sender, EventArgs e)
        {
            // Sends the opposite of the cached state; the cache flips in ReturnToggle.
            ScanFrame.SetFrameInvert(!ScanFrame.FrameInvert, this, ReturnToggle, 1);
        }

        private void labRememberLimits_Click(object sender, EventArgs e)
        {
            // Same as frame invert, with step 2 in ReturnToggle.
            ScanFrame.SetRememberLimits(!ScanFrame.RememberLimits, this, ReturnToggle, 2);
        }

        /// <summary>
        /// Return of the click-to-toggle labels: 1 frame invert, 2 remember limits, 3 analogue enable.
        /// </summary>
        private void ReturnToggle(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // A refused toggle leaves both the cached state and the label as they were.
            if (ErrCode == 0)
            {
                switch (intCount)
                {
                    // Example: invert was off, on success it becomes on and the label offers
                    // "Disable".
                    case 1: ScanFrame.FrameInvert = !ScanFrame.FrameInvert; UpdateControls(labFrameInvert, ScanFrame.FrameInvert ? Language.Translate("Disable") : Language.Translate("Enable")); break;
                    case 2: ScanFrame.RememberLimits = !ScanFrame.RememberLimits; UpdateControls(labRememberLimits, ScanFrame.RememberLimits ? Language.Translate("Disable") : Language.Translate("Enable")); break;
                    // The analogue tab shows several controls from the enable state, so the whole
                    // tab is redrawn.
                    case 3: ScanFrame.AnalogEnable = !ScanFrame.AnalogEnable; UpdateTabAnalogsDisplay(); break;
                }
            }
        }

        private void radAuto_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the radio being unchecked; only the newly checked one
            // sends.
            if (radAuto.Checked) { SetFrameMode(InterfaceDefs.SCAN_AUTO); }
        }

        private void radFixed_CheckedChanged(object sender, EventArgs e)
        {
            if (radFixed.Checked) { SetFrameMode(InterfaceDefs.SCAN_FIXED); }
        }

        /// <summary>
        /// Sends the automatic or fixed scan mode; a refused mode is shown again as it was.
        /// </summary>
        private void SetFrameMode(byte bytMode)
        {
            // Example: while UpdateTabSettingsDisplay checks radAuto for a unit already in
            // automatic mode, nothing is sent.
            if (!blUpdatingDisplay && bytMode != ScanFrame.FrameMode)
            {
                // On failure FrameMode keeps the old mode and the redraw checks its radio button
                // again.
                ScanFrame.SetFrameMode(bytMode, this, (intCount, ErrCode, Response) => { if (ErrCode == 0) { ScanFrame.FrameMode = bytMode; } UpdateTabSettingsDisplay(); });
            }
        }

        private void txtOverRun_Validating(object sender, CancelEventArgs e)
        {
            // Sent without a recipe index; overrun is a frame setting.
            SendValue(txtOverRun, ScanFrame.OverRun, ScanFrame.OverRunLimitsMin, ScanFrame.OverRunLimitsMax, "F1", (v, r) => ScanFrame.SetOverRun(v, this, r), v => ScanFrame.OverRun = v);
        }

        private void txtVirtMotorLimit_Validating(object sender, CancelEventArgs e)
        {
            // As for the idler, the value is converted to millimetres before sending.
            SendValue(txtVirtMotorLimit, ScanFrame.AutoMotorLimit, ScanFrame.AutoMotorLimitsMin, ScanFrame.AutoMotorLimitsMax, "F1", (v, r) => ScanFrame.SetAutoMotorLimit(ImperialMetric.Distance.Set_mm(v), this, r, 0, true), v => ScanFrame.AutoMotorLimit = v);
        }

        private void radTrend_CheckedChanged(object sender, EventArgs e)
        {
            // The samples box follows the choice at once, even during a redraw.
            txtTrendSamples.Enabled = labTrendSamples.Enabled = radTrend.Checked;
            if (!blUpdatingDisplay)
            {
                // Saved only on user changes; a redraw from the display guard writes nothing.
                GeneralSettings.SecondConstituentType = radTrend.Checked ? DEFS.TREND : DEFS.PROFILE;
                blSettingsChanged = true;
            }
        }

        private void txtTrendSamples_Validating(object sender, CancelEventArgs e)
        {
            int Samples;
            // Example: "0", "-3" or "abc" are refused and the box shows the stored value again, or
            // "10" if none is stored.
            if (int.TryParse(txtTrendSamples.Text, out Samples) && Samples > 0)
            {
                // Stored in invariant form as plain digits from int.ToString.
                LocalSettings.Units.Save(ScanFrame.Connection.ID, TrendSamples, Samples.ToString(), false, true, 0);
                blSettingsChanged = true;
            }
            else { txtTrendSamples.Text = LoadUnitSetting(TrendSamples, "10"); }
        }

        private void radConst0_Click(object sender, EventArgs e) { SetSecondSource(0); }

        private void radConst1_Click(object sender, EventArgs e) { SetSecondSource(1); }

        private void radConst2_Click(object sender, EventArgs e) { SetSecondSource(2); }

        private void radConst3_Click(object sender, EventArgs e) { SetSecondSource(3); }

        /// <summary>
        /// The second profile's source; only source 0 has its own zone count.
        /// </summary>
        private void SetSecondSource(byte bytSource)
        {
            // The source number is the position of the radio button in radConst0 to radConst3.
            GeneralSettings.SecondConstituentSource = bytSource;
            blSettingsChanged = true;
            // Read after the click has checked the button, so the zone box follows the new choice.
            txtZones2.Enabled = labZones2.Enabled = radConst0.Checked;
        }

        private void radConst3_CheckedChanged(object sender, EventArgs e)
        {
            // The static analogue option is offered only for source 3.
            chkAnalogStatic.Visible = radConst3.Checked;
        }

        private void chkAnalogStatic_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the box appears it reloads this unit's stored choice, default off.
            if (chkAnalogStatic.Visible && ScanFrame != null) { chkAnalogStatic.Checked = LoadUnitSetting(AnalogStatic, "0") == "1"; }
        }

        private void chkAnalogStatic_Click(object sender, EventArgs e)
        {
            // Saved per unit on the click itself.
            LocalSettings.Units.Save(ScanFrame.Connection.ID, AnalogStatic, chkAnalogStatic.Checked ? "1" : "0", false, true, 0);
            blSettingsChanged = true;
        }

        private void txtZones2_Validating(object sender, CancelEventArgs e)
        {
            // Zone set 1 of the edited recipe; profile 1 uses set 0 in txtZones1_Validating.
            SendValue(txtZones2, ScanFrame.ZoneCount2, ScanFrame.ZonesMin, ScanFrame.ZonesMax, "F0", (v, r) => ScanFrame.SetZones(RecipeEditIndex, 1, (int)v, this, r), v => ScanFrame.ZoneCount2 = (byte)v);
        }
        #endregion //Settings

        #region Analogs
        /// <summary>
        /// Read the edited analogue output.
        /// </summary>
        private void UpdateTabAnalogs(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                case 1:
                    // Names of constituents 0 to 3, used by the source label; sent without
                    // callbacks ahead of the output read.
                    for (sbyte i = 0; i < 4; i++) { ScanFrame.GetConstituentName(i); }
                    // Only the output read carries the callback, so the display waits for its
                    // reply.
                    ScanFrame.GetAnalogLimits(); ScanFrame.GetAnalogOutput(AnalogChannel, this, UpdateTabAnalogs, 2); break;
                case 2: UpdateTabAnalogsDisplay(); break;
            }
        }

        /// <summary>
        /// Update the analogue output controls.
        /// </summary>
        private void UpdateTabAnalogsDisplay()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateTabAnalogsDisplay()));
                return;
            }
            labEnableAnalogs.Text = ScanFrame.AnalogEnable ? Language.Translate("Disable") : Language.Translate("Enable");
            labAnalogState.Text = ScanFrame.AnalogEnable ? Language.Translate("Online") : Language.Translate("Offline");
            // The modulo keeps the index inside the three modes; for example a mode of 4 shows
            // "0-20mA".
            labMode.Text = AnalogModes[ScanFrame.AnalogMode % AnalogModes.Length];
            // Sources number 0 to 3, matching the constituent names read above.
            labSource.Text = ScanFrame.Constituents.Details[ScanFrame.AnalogSource % 4].Name;
            // Shows which of the three outputs is being edited.
            labOutput.Text = AnalogChannel.ToString();
            // Tag "Disable1": mode, source and range follow the output's enable.
            labMode.Enabled = labSource.Enabled = txtAnalogLo.Enabled = txtAnalogHi.Enabled = ScanFrame.AnalogEnable;
            txtAnalogLo.Text = ScanFrame.AnalogLo.ToString("F2", ScanFrame.curCulture);
            txtAnalogHi.Text = ScanFrame.AnalogHi.ToString("F2", ScanFrame.curCulture);
            ShowLimits(txtAnalogLo, ScanFrame.AnalogMin, ScanFrame.AnalogMax, "F2");
            ShowLimits(txtAnalogHi, ScanFrame.AnalogMin, ScanFrame.AnalogMax, "F2");
        }

        private void radAnalog1_CheckedChanged(object sender, EventArgs e) { SetAnalogChannel(radAnalog1, 1); }

        private void radAnalog2_CheckedChanged(object sender, EventArgs e) { SetAnalogChannel(radAnalog2, 2); }

        private void radAnalog3_CheckedChanged(object sender, EventArgs e) { SetAnalogChannel(radAnalog3, 3); }

        private void SetAnalogChannel(RadioButton Rad, byte bytChannel)
        {
            // CheckedChanged also fires for the radio button being unchecked; only the checked one
            // switches the output and reads it.
            if (Rad.Checked && ScanFrame != null)
            {
                AnalogChannel = bytChannel;
                UpdateTabAnalogs(1);
            }
        }

        private void labEnableAnalogs_Click(object sender, EventArgs e)
        {
            // Sends the opposite of the cached enable for the edited output; ReturnToggle step 3
            // flips the cache on success.
            ScanFrame.SetAnalogEnable(AnalogChannel, !ScanFrame.AnalogEnable, this, ReturnToggle, 3);
        }

        private void labMode_Click(object sender, EventArgs e)
        {
            // Each click moves on to the next mode.
            byte bytMode = (byte)((ScanFrame.AnalogMode + 1) % AnalogModes.Length);
            // On failure AnalogMode keeps the old mode and the redraw shows it again.
            ScanFrame.SetAnalogMode(AnalogChannel, bytMode, this, (intCount, ErrCode, Response) => { if (ErrCode == 0) { ScanFrame.AnalogMode = bytMode; } UpdateTabAnalogsDisplay(); });
        }

        private void labSource_Click(object sender, EventArgs e)
        {
            // Sources cycle 0, 1, 2, 3 and back, so a source of 3 moves to 0.
            byte bytSource = (byte)((ScanFrame.AnalogSource + 1) % 4);
            // The cache changes only on success; the redraw shows whichever source the unit now
            // has.
            ScanFrame.SetAnalogSource(AnalogChannel, bytSource, this, (intCount, ErrCode, Response) => { if (ErrCode == 0) { ScanFrame.AnalogSource = bytSource; } UpdateTabAnalogsDisplay(); });
        }

        private void txtAnalogLo_Validating(object sender, CancelEventArgs e)
        {
            // Both ends of the output range use the same AnalogMin and AnalogMax limits.
            SendValue(txtAnalogLo, ScanFrame.AnalogLo, ScanFrame.AnalogMin, ScanFrame.AnalogMax, "F2", (v, r) => ScanFrame.SetAnalogLo(AnalogChannel, v, this, r), v => ScanFrame.AnalogLo = v);
        }

        private void txtAnalogHi_Validating(object sender, CancelEventArgs e)
        {
            SendValue(txtAnalogHi, ScanFrame.AnalogHi, ScanFrame.AnalogMin, ScanFrame.AnalogMax, "F2", (v, r) => ScanFrame.SetAnalogHi(AnalogChannel, v, this, r), v => ScanFrame.AnalogHi = v);
        }
        #endregion //Analogs

        #region Status
        /// <summary>
        /// Message data found event.
        /// </summary>
        private void ScanDataReceived(Object myObject, EventArgs myEventArgs)
        {
            // The event can be raised off the UI thread; UpdateScannerStatus queues itself when
            // needed.
            UpdateScannerStatus();
        }

        /// <summary>
        /// Update the status panels and the diagnostics head position from the scan-data poll.
        /// </summary>
        private void UpdateScannerStatus()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateScannerStatus()));
                return;
            }
            // Both words are read once, so all panels of one update come from the same values.
            ushort Ctrl = ScanFrame.ScanCtrlStatus, Sensor = ScanFrame.SensorStatus;
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabStatus":
                    // Motor and idler bits share one panel; it turns red when either is set.
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panLimitStop, DEFS.MOTOR_LIMIT_STOP, DEFS.IDLER_LIMIT_STOP);
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panLimitSwitch, DEFS.MOTOR_LIMIT_SWITCH, DEFS.IDLER_LIMIT_SWITCH);
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panLimit, DEFS.MOTOR_LIMIT, DEFS.IDLER_LIMIT);
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panWebDetect, DEFS.WEB_DETECT_FAULT);
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panWebBreak, DEFS.WEB_BREAK_FAULT);
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panCountError, DEFS.COUNT_ERROR);
                    CheckStatus(Ctrl, SavedScanCtrlStatus, panComError, DEFS.COM_ERROR);
                    // The supply faults are sensor bits; 0x0400 in the scan word is SENSOR_ONLINE.
                    CheckStatus(Sensor, SavedSensorStatus, panVP, DEFS.VP_FAULT);
                    CheckStatus(Sensor, SavedSensorStatus, panVN, DEFS.VN_FAULT);
                    // Saved after comparing, so the next update repaints only panels whose bits
                    // changed.
                    SavedScanCtrlStatus = Ctrl;
                    SavedSensorStatus = Sensor;
                    break;
                case "tabDiags":
                    // The limit switch lamps are set on every update, not only on change.
                    pbxMotorLimit.Image = (Ctrl & DEFS.MOTOR_LIMIT_SWITCH) != 0 ? Properties.Resources.h8_20px_Red_On_GreyBk_70_ : Properties.Resources.h7_20px_Red_Off_GreyBk_69_;
                    pbxIdlerLimit.Image = (Ctrl & DEFS.IDLER_LIMIT_SWITCH) != 0 ? Properties.Resources.h8_20px_Red_On_GreyBk_70_ : Properties.Resources.h7_20px_Red_Off_GreyBk_69_;
                    // Position text and the marker below come from the same ScanFrame.Position
                    // value.
                    labPos.Text = ScanFrame.Position.ToString("F1", ScanFrame.curCulture);
                    labPositionUnits.Text = ImperialMetric.Distance.DisplayInches;
                    // The sensor marker moves across the slider picture with the head position.
                    pbxSensor.Left = SliderX(ScanFrame.Position, pbxSensor);
                    // Only constituent 0 is shown on the diagnostics tab.
                    labProfile1Name.Text = ScanFrame.Constituents.Details[0].Name;
                    labProfile1Value.Text = ScanFrame.Constituents.Details[0].Single.ToString("F2", ScanFrame.curCulture);
                    labAverageName.Text = ScanFrame.Constituents.Details[0].Name;
                    labAverageValue.Text = ScanFrame.Constituents.Details[0].Average.ToString("F2", ScanFrame.curCulture);
                    labProfile1Units.Text = labAverageUnits.Text = ScanFrame.Constituents.Details[0].Units;
                    break;
            }
        }

        /// <summary>
        /// Check for change and apply value to ID box color.
        /// </summary>
        private void CheckStatus(UInt16 SourceInt, UInt16 SavedInt, Control IdBox, params UInt16[] maskArgs)
        {
            // Several masks are joined into one; for example MOTOR_LIMIT and IDLER_LIMIT together
            // cover both limit bits.
            UInt16 uiMask = 0;
            for (int i = 0; i < maskArgs.Length; i++)
            { uiMask |= maskArgs[i]; }
            // Example: current 0x0000 and saved 0xFFFF differ under any non-zero mask, so the
            // panel is repainted green.
            if ((SourceInt & uiMask) != (SavedInt & uiMask))
            {
                // The Tag names the colour shown, as the designer's "Green" does.
                bool blRed = (SourceInt & uiMask) != 0;
                IdBox.BackgroundImage = blRed ? Properties.Resources.j8_Red_Idiot_Box_88_ : Properties.Resources.j7_Green_Idiot_Box_87_;
                // These Tag strings are not numbers, so SetControlPermissions leaves these panels
                // alone.
                IdBox.Tag = blRed ? "Red" : "Green";
            }
        }
        #endregion //Status

        #region Diagnostics
        /// <summary>
        /// Read the frame length and edges, then poll speed, time and samples while the tab is shown.
        /// </summary>
        private void UpdateTabDiags(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                // Length and motor edge are sent without callbacks; the idler edge reply brings
                // the display.
                case 1: ScanFrame.ReadFrameLength(); ScanFrame.ReadMotorEdge(); ScanFrame.ReadIdlerEdge(this, UpdateTabDiags, 2); break;
                case 2: UpdateTabDiagsDisplay(); break;
            }
        }

        /// <summary>
        /// Update the diagnostics tab controls.
        /// </summary>
        private void UpdateTabDiagsDisplay()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateTabDiagsDisplay()));
                return;
            }
            // The scale marks 20 to 80 % of the frame, motor end at 0.
            Label[] Scale = { lab20Perc, lab40Perc, lab60Perc, lab80Perc };
            // Marks are fifths of the frame: a length of 2000 gives 400, 800, 1200 and 1600.
            for (int i = 0; i < Scale.Length; i++) { Scale[i].Text = (ScanFrame.FrameLength * (i + 1) / 5).ToString("F0", ScanFrame.curCulture); }
            labMotorEnd.Text = "0";
            labIdlerEnd.Text = ScanFrame.FrameLength.ToString("F0", ScanFrame.curCulture);
            labMotorEdge.Text = ScanFrame.MotorEdge.ToString("F1", ScanFrame.curCulture);
            labIdlerEdge.Text = ScanFrame.IdlerEdge.ToString("F1", ScanFrame.curCulture);
            // Both edge markers are placed with the same scale as the sensor marker.
            pbxSliderM.Left = SliderX(ScanFrame.MotorEdge, pbxSliderM);
            pbxSliderI.Left = SliderX(ScanFrame.IdlerEdge, pbxSliderI);
            labScanSpeedValue.Text = ScanFrame.ScanSpeed.ToString("F1", ScanFrame.curCulture);
            labScanTimeValue.Text = ScanFrame.ScanTime.ToString("F1", ScanFrame.curCulture);
            labSampleCountValue.Text = ScanFrame.SampleCount.ToString();
            // The first display starts polling; later ones, from timer replies, find it running
            // already.
            if (!GetDiagsDataTimer.Enabled) { GetDiagsDataTimer.Start(); }
        }

        /// <summary>
        /// X of a marker centred on a frame position across the slider picture.
        /// </summary>
        private int SliderX(float fltPosition, Control Marker)
        {
            // The fraction is clamped to 0 to 1, and a length of 0 puts the marker at the left end
            // instead of dividing by zero.
            float Fraction = ScanFrame.FrameLength > 0 ? Math.Max(0, Math.Min(1, fltPosition / ScanFrame.FrameLength)) : 0;
            // Example: length 2000, position 500, picture at x 10 with width 400 and a marker 20
            // wide: 10 + 100 - 10 = 100.
            return pictureBox1.Left + (int)(pictureBox1.Width * Fraction) - Marker.Width / 2;
        }

        /// <summary>
        /// Diagnostics timer event.
        /// </summary>
        private void UpdateDiagsTimerEvent(Object myObject, EventArgs myEventArgs)
        {
            if (tabControl1.SelectedTab.Name != "tabDiags")
            {
                // Polling ends on the first tick after another tab is chosen; returning to the tab
                // starts it again.
                GetDiagsDataTimer.Stop();
            }
            else
            {
                // The averages and speed requests carry no callback; the end-of-scan reply redraws
                // the tab.
                ScanFrame.GetAverages(); ScanFrame.GetSCanSpeed(); ScanFrame.GetDiagsEndOfScan(this, (intCount, ErrCode, Response) => UpdateTabDiagsDisplay());
            }
        }

        private void pbxJogLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing only changes the picture; the jog is sent when the button is released.
            pbxJogLeft.Image = Properties.Resources.i6_Jog_Bkw_Down_77_;
        }

        private void pbxJogLeft_MouseUp(object sender, MouseEventArgs e)
        {
            pbxJogLeft.Image = Properties.Resources.i5_Jog_Bkw_Up_76_;
            // Releasing restores the up picture and sends one jog step to the left.
            ScanFrame.JogLeft();
        }

        private void pbxJogRight_MouseDown(object sender, MouseEventArgs e)
        {
            pbxJogRight.Image = Properties.Resources.i8_Jog_Fwd_Down_79_;
        }

        private void pbxJogRight_MouseUp(object sender, MouseEventArgs e)
        {
            pbxJogRight.Image = Properties.Resources.i7_Jog_Fwd_Up_78_;
            // Releasing restores the up picture and sends one jog step to the right.
            ScanFrame.JogRight();
        }

        private void pbxPause_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed picture matches the action the release will perform.
            pbxPause.Image = ScanFrame.ActiveScanFlag ? Properties.Resources.Pause_Btn_Down : Properties.Resources.i3_Play_Btn_Down_74_;
        }

        /// <summary>
        /// Pauses a running scan, or starts it again; the button then shows the other action.
        /// </summary>
        private void pbxPause_MouseUp(object sender, MouseEventArgs e)
        {
            // The action is chosen from ActiveScanFlag at release.
            if (ScanFrame.ActiveScanFlag) { ScanFrame.StopScan(); pbxPause.Image = Properties.Resources.Play_Up_Btn; }
            else { ScanFrame.StartScan(); pbxPause.Image = Properties.Resources.Pause_Btn_Up; }
        }
        #endregion //Diagnostics

        #region Engineering
        /// <summary>
        /// Update the engineering tab controls.
        /// </summary>
        private void UpdateTabEngineering()
        {
            // The choices are the combinations of the four second profile sources.
            List<KeyValuePair<byte, string>> Options = new List<KeyValuePair<byte, string>>();
            // Source names come from the radio buttons' text, so the choices read the same as on
            // the settings tab.
            RadioButton[] Sources = { radConst0, radConst1, radConst2, radConst3 };
            // Every mask from SECOND_SOURCE_0 up to all four bits is offered; for example the mask
            // with bits 0 and 2 reads "name0 + name2" from the radio texts.
            for (byte Mask = DEFS.SECOND_SOURCE_0; Mask <= (DEFS.SECOND_SOURCE_0 | DEFS.SECOND_SOURCE_1 | DEFS.SECOND_SOURCE_2 | DEFS.SECOND_SOURCE_3); Mask++)
            {
                List<string> Names = new List<string>();
                for (int i = 0; i < Sources.Length; i++) { if ((Mask & (1 << i)) != 0) { Names.Add(Sources[i].Text); } }
                Options.Add(new KeyValuePair<byte, string>(Mask, string.Join(" + ", Names.ToArray())));
            }
            // Detached so filling the list and setting the current mask do not mark settings as
            // changed.
            cmbChannelOptions.SelectedIndexChanged -= new EventHandler(cmbChannelOptions_SelectedIndexChanged);
            cmbChannelOptions.DataSource = Options;
            cmbChannelOptions.ValueMember = "Key";
            cmbChannelOptions.DisplayMember = "Value";
            // Selects the entry whose Key equals the stored mask.
            cmbChannelOptions.SelectedValue = GeneralSettings.SecondConstituentMask;
            cmbChannelOptions.SelectedIndexChanged += new EventHandler(cmbChannelOptions_SelectedIndexChanged);
            // The checkbox shows whether a log is open, not the stored setting.
            chkDiagnostic.Checked = ScanFrame.DiagsLog != null;
            fpnlDiagDataInterval.Visible = fpnlDiagFileSaveInterval.Visible = chkDiagnostic.Checked;
            // These intervals use the PC's culture, not the unit's, as their validation does.
            txtDiagDataInterval.Text = GeneralSettings.DiagsDataRecordInterval.ToString("F0", CultureInfo.CurrentCulture);
            txtDiagFileInterval.Text = GeneralSettings.DiagsFileSaveInterval.ToString("F0", CultureInfo.CurrentCulture);
            UpdateSecondProfileEnabled();
        }

        /// <summary>
        /// Show the second profile's state on every tab that depends on it.
        /// </summary>
        private void UpdateSecondProfileEnabled()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateSecondProfileEnabled()));
                return;
            }
            // The label shows the action a click performs.
            labSecondProfile.Text = GeneralSettings.SecondProfileEnabled ? Language.Translate("Disable") : Language.Translate("Enable");
            // The source group and the channel choice work only while the second profile is on.
            grpSecondProfileSource.Enabled = cmbChannelOptions.Enabled = GeneralSettings.SecondProfileEnabled;
            grpProfile2.Visible = GeneralSettings.SecondProfileEnabled;
        }

        /// <summary>
        /// Diagnostics logging on or off for this unit; the log outlives the screen.
        /// </summary>
        private void chkDiagnostic_Click(object sender, EventArgs e)
        {
            // The choice is saved per unit before the log is opened or closed.
            LocalSettings.Units.Save(ScanFrame.Connection.ID, LocalSettings.LoggingDiagsEnabled, chkDiagnostic.Checked ? "1" : "0", false, true, 0);
            if (chkDiagnostic.Checked && ScanFrame.DiagsLog == null)
            {
                // A new log is opened only when none exists, so clicks cannot open a second one.
                ScanFrame.DiagsLog = new FrameDiagnostics(ScanFrame);
                ScanFrame.DiagsLog.Open();
            }
            else if (!chkDiagnostic.Checked && ScanFrame.DiagsLog != null)
            {
                // Closed before the reference is cleared.
                ScanFrame.DiagsLog.Close();
                ScanFrame.DiagsLog = null;
            }
            // Interval boxes are shown only while logging is on.
            fpnlDiagDataInterval.Visible = fpnlDiagFileSaveInterval.Visible = chkDiagnostic.Checked;
        }

        private void txtDiagDataInterval_Validating(object sender, CancelEventArgs e)
        {
            float Val = 0;
            string ErrStr = string.Empty;
            // Seconds between logged rows.
            if (GeneralSettings.ValidateLimits(txtDiagDataInterval, GeneralSettings.DiagsDataRecordInterval, DEFS.LOGGING_DIAG_DATA_MIN, DEFS.LOGGING_DIAG_DATA_MAX, ref Val, ref ErrStr, CultureInfo.CurrentCulture, "F0"))
            {
                // Stored in GeneralSettings and written to disk when the form closes.
                GeneralSettings.DiagsDataRecordInterval = Val;
                blSettingsChanged = true;
            }
        }

        private void txtDiagFileInterval_Validating(object sender, CancelEventArgs e)
        {
            float Val = 0;
            string ErrStr = string.Empty;
            // Minutes between file saves.
            if (GeneralSettings.ValidateLimits(txtDiagFileInterval, GeneralSettings.DiagsFileSaveInterval, DEFS.LOGGING_DIAG_FILE_MIN, DEFS.LOGGING_DIAG_FILE_MAX, ref Val, ref ErrStr, CultureInfo.CurrentCulture, "F0"))
            {
                // Stored in GeneralSettings and written to disk when the form closes.
                GeneralSettings.DiagsFileSaveInterval = Val;
                blSettingsChanged = true;
            }
        }
        #endregion //Engineering

        #region Setting Permissions Enable/Disable device tabs
        /// <summary>
        /// Set the page permissions.
        /// </summary>
        private void SetPermissions()
        {
            // Below manager level the engineering page is removed; at manager level or above a
            // page hidden earlier is put back.
            EnablePage(tabEngineering, mn.Privilege >= (int)UserLevels.PL_Manager);
            SetControlPermissions(this);
        }

        /// <summary>
        /// A numeric Tag is the lowest privilege that may change the control.
        /// </summary>
        private void SetControlPermissions(Control Parent)
        {
            foreach (Control Ctrl in Parent.Controls)
            {
                int Level;
                // Example: Tag "3" and privilege 2 disable the control; a Tag that is not a
                // number, such as "Green", is skipped.
                if (Ctrl.Tag != null && int.TryParse(Ctrl.Tag.ToString(), out Level)) { Ctrl.Enabled = mn.Privilege >= Level; }
                // The walk goes through every child level, but pages removed by EnablePage are no
                // longer children and are not visited.
                SetControlPermissions(Ctrl);
            }
        }

        /// <summary>
        /// Function to dynamically add and remove tabs.
        /// </summary>
        private void EnablePage(TabPage page, bool enable)
        {
            if (enable)
            {
                if (hiddenPages.Contains(page))
                {
                    // Add appends, so a page put back ends up last in the tab order.
                    tabControl1.TabPages.Add(page);
                    hiddenPages.Remove(page);
                }
            }
            else
            {
                if (!hiddenPages.Contains(page))
                {
                    // Removing keeps the page object alive in hiddenPages.
                    tabControl1.TabPages.Remove(page);
                    hiddenPages.Add(page);
                }
            }
        }

        /// <summary>
        /// On form close event.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Hidden pages are no longer children of the form.
            foreach (TabPage page in hiddenPages)
            {
                // Disposed here because the form's own disposal no longer reaches them.
                page.Dispose();
            }

            // The base call raises FormClosed after the hidden pages are gone.
            base.OnFormClosed(e);
        }
        #endregion //Setting Permissions Enable/Disable device tabs

        protected override void Dispose(bool disposing)
        {
            // components is the designer's container, including the diagnostics timer if the
            // designer created one; GetDiagsDataTimer and tlTipLimits are created in code and are
            // not added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the controls still on the form.
            base.Dispose(disposing);
        }
    }
}
