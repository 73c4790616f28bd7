/*
 * Hosts the scan units' display windows in an MDI container and drives them as a group. Each unit
 * is a CommsInterface in ScanFrames paired with a frmScan in Profiles at the same position, and
 * AddFrame gives it that position as its UnitKey. The toolbar buttons walk ScanFrames to start,
 * stop, park or disconnect every connected unit, and replies are routed back to the matching
 * frmScan by UnitKey. Connection-state events from any unit are moved onto the UI thread and end
 * in SetDisconnectedState, which tears everything down and reopens the connect window once no unit
 * is left connected. Logins come from a password prompt and are dropped by a five-minute timer, an
 * hourly timer re-checks the licence, and status messages are shown on the status bar and
 * optionally appended to a daily error log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using weldaRix;
using garroLio;
using CustomIO;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using System.Timers;

namespace MultiScanView
{
    public partial class frmContainer : Form
    {
        #region Definitions

        /// <summary>
        /// Held only by ShowProfile while it walks Profiles and ScanFrames side by side.
        /// </summary>
        readonly object ProfileLock = new object();
        /// <summary>
        /// One entry per unit. Its position matches the unit's window in Profiles and the UnitKey
        /// set in AddFrame, and the upload and download handlers index it with
        /// CommsCommonSettings.ActiveIndex.
        /// </summary>
        public List<CommsInterface> ScanFrames = new List<CommsInterface>();
        /// <summary>
        /// Display windows, parallel to ScanFrames: entry i shows unit i. StopAll, StartAll and
        /// ParkAll index it by UnitKey, so both lists must stay the same length and in the same
        /// order.
        /// </summary>
        List<frmScan> Profiles = new List<frmScan>();

        /// <summary>
        /// Table of child window names and positions. Register and DeRegister fill it, SaveOrder
        /// writes its sorted list into GeneralSettings.Layout, and ShownComplete rebuilds the
        /// layout from that setting.
        /// </summary>
        MDIChildLayout FormLayout;
        public bool blPanelVisible = true;
        /// <summary>
        /// ResizeToFitScreen subtracts this from the screen width when width divided by height is
        /// above 1.5, and X_BORDER_4_3 otherwise. Y_BORDER is always subtracted from the height.
        /// </summary>
        const int X_BORDER_16_9 = 340;
        const int X_BORDER_4_3 = 100;
        const int Y_BORDER = 80;
        bool _AnyConnected;
        int _privilege;
        /// <summary>
        /// Counts the frmScan windows that have called ShownComplete since ShowProfile last set it
        /// to zero.
        /// </summary>
        int FormsShown;
        const byte START_ALL = 1;
        const byte STOP_ALL = 2;
        /// <summary>
        /// A Forms timer, so its Tick runs on the UI thread. UpdateStatusMsg restarts it after
        /// every message, and RefreshStatusBar stops it once it has put the active unit's version
        /// string back.
        /// </summary>
        System.Windows.Forms.Timer RefreshStatusBarTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// A System.Timers timer: Elapsed fires on a pool thread, which is why ResetPermissions
        /// marshals itself. CheckCredentials restarts it after a login above PL_None, and
        /// ResetPrivilege stops it.
        /// </summary>
        System.Timers.Timer ResetPermissionsTimer = new System.Timers.Timer();
        /// <summary>
        /// ShowProfile starts it when at least one unit is connected, and SetDisconnectedState
        /// stops it when the last unit disconnects. Its hourly Elapsed runs LicenceCheck.
        /// </summary>
        System.Timers.Timer LicenseTimer = new System.Timers.Timer();

        /// <summary>
        /// Built in frmContainer_Load. It supplies licence state, messages, the selected user and
        /// that user's privilege to the rest of the form.
        /// </summary>
        public garroLio.ValidateClient vClient;
        /// <summary>
        /// Only stored and returned through UnitConnection; nothing in this class reads it
        /// otherwise.
        /// </summary>
        private weldaRix.ConnectorType _UnitConnection = weldaRix.ConnectorType.USB;

        public CommsInterface GeneralConnection;
        public bool PassWordMatch;
        public frmConnect ConnectForm;
        public frmSensorSettings SensorSettings;
        public frmScannerSettings ScanSet;
        /// <summary>
        /// Set by an Error message so that the next RefreshStatusBar tick is skipped. This keeps
        /// the error text in the right-hand box for at least one extra second before the version
        /// string replaces it.
        /// </summary>
        bool TickDelay;

        //Start and stop button images
        Bitmap HandStartDown;
        /// <summary>
        /// Filled by GetStopButtonColors. They are null until RefreshScreen first runs at the end
        /// of frmContainer_Load.
        /// </summary>
        Bitmap HandStartUp;
        Bitmap HandStopDown;
        Bitmap HandStopUp;

        //Set while all units are being disconnected
        public bool GlobalDisconnectRequest;
        /// <summary>
        /// MessageBox.Show pumps messages, so UpdateStatusMsg can run again while a box is open.
        /// This flag stops a second log-failure box from opening on top of the first.
        /// </summary>
        bool ErrorMessageDisplayed;

        #endregion

        #region Form Start and close

        /// <summary>
        /// The steps run in this order. The splash is shown for one second, then the designer
        /// controls are built and the form is sized to the screen. GeneralConnection is created
        /// before frmConnect because the connect window uses it. Settings menus and the toolbar are
        /// disabled until a unit connects. The three timers are wired up here but none of them is
        /// started.
        /// </summary>
        public frmContainer()
        {
            //Display splash form
            frmSplash SplashForm = new frmSplash();
            SplashForm.Show();
            // Lets the splash form paint before Thread.Sleep blocks the UI thread for a second.
            Application.DoEvents();
            Thread.Sleep(1000);
            SplashForm.Close();
            SplashForm.Dispose();
            //Standard form initialisation
            InitializeComponent();
            ResizeToFitScreen();
            FormLayout = new MDIChildLayout();
            //Set up window for connections; its search for units uses GeneralConnection
            GeneralConnection = new CommsInterface(ConnectorType.Ethernet);
            ConnectForm = new frmConnect(this);
            // Keeps the settings menus disabled and the toolbar hidden while no unit is connected.
            this.SettingsEnabled = false;
            ScanSet = new frmScannerSettings(this);
            ConnectForm.Show();
            //Set title application name and version
            AppVersion = this.GetVersion();
            this.SetTitle = Application.ProductName;

            RefreshStatusBarTimer.Tick += new EventHandler(RefreshStatusBar);
            RefreshStatusBarTimer.Interval = 1000;

            this.ResetPermissionsTimer.Elapsed += new ElapsedEventHandler(ResetPermissions);
            // Login lifetime: 300,000 ms, counted from the last successful CheckCredentials.
            this.ResetPermissionsTimer.Interval = 5 * 60 * 1000; //5mins

            this.LicenseTimer.Elapsed += new ElapsedEventHandler(LicenceCheck);
            // 3,600,000 ms between licence checks while any unit is connected.
            this.LicenseTimer.Interval = 60 * 60 * 1000; //1Hr
        }

        /// <summary>
        /// Clears the debug and peeker "shown" flags so that those windows can be opened, then runs
        /// the licence check with its prompts. Any exception is reported on the status bar instead
        /// of escaping the Shown event.
        /// </summary>
        private void frmContainer_Shown(object sender, EventArgs e)
        {
            try
            {
                CommsCommonSettings.DebugWindowShown = false;
                CommsCommonSettings.PeekerWindowShown = false;
                CheckLicense();
            }
            catch (Exception ex)
            {
                UpdateStatusMsg("Container_Shown:" + ex.Message, (byte)StatLabs.Error);
            }
        }

        private void frmContainer_Resize(object sender, EventArgs e)
        {
            ArrangeWindows();
        }

        private void frmContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every connected unit is disconnected and the static event handlers are detached, so
            // the closed form is not kept alive or called back. A copy of the list is walked, since a
            // disconnect tidies its unit away.
            if (!e.Cancel)
            {
                // Stores the current window order before the units are disconnected and their
                // windows go away.
                SaveOrder();
                foreach (CommsInterface _ScanFrame in ScanFrames.ToArray())
                {
                    if (_ScanFrame != null)
                    {
                        if (_ScanFrame.Connected)
                        {
                            _ScanFrame.Disconnect();
                        }
                    }
                }
                // Removing a newly built delegate works because delegates compare equal by target
                // and method. This detaches the handlers that frmContainer_Load attached to the
                // static events.
                CommsCommonSettings.StatusMessage -= new CommsCommonSettings.StatusMessageHandler(UpdateStatusMsg);
                GeneralSettings.StoredSettingsChanged -= new GeneralSettings.SettingsChangedEventHandler(RefreshScreen);
            }
        }

        /// <summary>
        /// Subscribed to StoredSettingsChanged, so a change to the button colour setting takes
        /// effect at once. The bitmaps must be reloaded before SetStopButtonImage chooses one of
        /// them.
        /// </summary>
        private void RefreshScreen()
        {
            GetStopButtonColors();
            SetStopButtonImage();
        }

        /// <summary>
        /// Subscribes to the static status and settings events, which FormClosing detaches again.
        /// ActiveIndex -1 means no unit is selected, so the settings menu handlers do nothing.
        /// Setting MdiWindowListItem to null stops the designer's choice of tsTools from listing
        /// child windows. If the licence is invalid, the Tools and Settings menus are disabled.
        /// </summary>
        private void frmContainer_Load(object sender, EventArgs e)
        {
            CommsCommonSettings.StatusMessage += new CommsCommonSettings.StatusMessageHandler(UpdateStatusMsg);
            GeneralSettings.StoredSettingsChanged += new GeneralSettings.SettingsChangedEventHandler(RefreshScreen);

            this.menuStrip1.MdiWindowListItem = null;
            CommsCommonSettings.ActiveIndex = -1;
            toolStrip1.Visible = false;

            //Set up security
            string FullPath = GeneralSettings.Company + "\\" + GeneralSettings.KeyName;
            string SuiteName = GeneralSettings.ProductSuite;
            vClient = new garroLio.ValidateClient(GeneralSettings.LicenseName, "", FullPath, SuiteName, null);

            this.DisplayModeBar(false);

            // Only the Tools and Settings menus are disabled here. CheckLicense then prompts the
            // user in frmContainer_Shown.
            if (!vClient.LicenseValid)
            {
                this.DisableApplication();
            }

            //Set up tool strip warnings
            tsGlobalProduct.ToolTipText = Language.Translate("Global Product Select");
            tsGlobalPark.ToolTipText = Language.Translate("Global Park");
            tsGlobalStop.ToolTipText = Language.Translate("Global Start/Stop");
            tsGlobalConnection.ToolTipText = Language.Translate("Global Disconnect");

            // First load of the start and stop bitmaps; until this runs the four Bitmap fields are
            // null.
            RefreshScreen();
        }

        #endregion

        #region Properties

        //Hold if any screens are connected, used to enable printing
        public bool AnyConnected
        {
            get { return this._AnyConnected; }
            set { this._AnyConnected = value; }
        }
        //Privilege levels
        //0=None - ResetPassWord button invisible
        //1=view only - Acess to Connect
        //2=Users- Access to frmScannerSettings
        //3=Supervisor - Priveleges for Highlight Silhouette and hide silhouette plus user privilages
        //4=Manager - Access to the Debug form
        public int Privilege
        {
            get { return this._privilege; }
            // The reset button and the permission label are shown only above PL_None. The label
            // shows vClient's selected user name, not the level number, so SelectedUser must be
            // set before any assignment. Callers test the value with >= PL_Manager for uploads,
            // downloads and the peeker, and with > PL_None for the settings dialogs.
            set
            {
                //Set the tray privilege level display
                btnReset.Visible = value > (int)UserLevels.PL_None;
                tsPermLevel.Visible = value > (int)UserLevels.PL_None;
                _privilege = value;
                tsPermLevel.Text = Language.Translate("Permission Level") + ": " + vClient.SelectedUser.Username;
            }
        }

        //Application version
        public string AppVersion { get; private set; }

        //Settings available
        public bool SettingsEnabled
        {
            // Reads only tsScanFrameSettings, while the setter changes four menus and the
            // toolbar's visibility together.
            get { return tsScanFrameSettings.Enabled; }
            set
            {
                tsScanFrameSettings.Enabled = value;
                tsSensorSettings.Enabled = value;
                tsApplicationSettings.Enabled = value;
                tsTools.Enabled = value;
                toolStrip1.Visible = value;
            }
        }

        //Settings for importing and exporting
        public bool EnableSettingsUploads
        {
            // Upload, download and product selection are enabled or disabled together. The getter
            // reports the upload menu only.
            get { return msUpload.Enabled; }
            set
            {
                msUpload.Enabled = value;
                msDownload.Enabled = value;
                tsSetProduct.Enabled = value;
            }
        }
        //Set form Title
        public string SetTitle
        {
            get { return this.Text; }
            // Builds "<name> <label> <AppVersion>", where the label is the translated "!!BETA!!
            // Version" when SoftwareUpdates reports a beta build and the translated "Version"
            // otherwise.
            set
            {
                string BetaVersion = String.Empty;
                if (SoftwareUpdates.BetaVersion())
                {
                    BetaVersion = Language.Translate("!!BETA!! Version");
                }
                else
                {
                    BetaVersion = Language.Translate("Version");
                }
                this.Text = value.ToString() + " " + BetaVersion + " " + AppVersion;
            }
        }

        //Connection type
        public ConnectorType UnitConnection
        {
            get { return this._UnitConnection; }
            set { this._UnitConnection = value; }
        }

        #endregion

        #region Basic Screen Commands

        //This function close the screen
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
        }

        //This function displays information about the application
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The licence expiry string is parsed with the invariant culture and shown in the
            // local short-date format. DateTime.Parse throws FormatException if the string does
            // not parse.
            string LicType = vClient.EvalSet ? Language.Translate("Evaluation") : Language.Translate("Full");
            DateTime dtExpiry = DateTime.Parse(vClient.License.ProductDetails.ExpiryDateString, CultureInfo.InvariantCulture);
            string ExpiryDate = dtExpiry.ToShortDateString();
            frmSplash SplashForm = new frmSplash(this.AppVersion, LicType, ExpiryDate);
            SplashForm.ShowDialog();
            if (SplashForm != null)
            {
                SplashForm.Close();
                SplashForm.Dispose();
            }
        }

        //This function displays a password editor form menu item clicked
        private void tsEditPasswords_Click(object sender, EventArgs e)
        {
            // Opens the library's password editor on the same vClient, so its user list is the one
            // CheckCredentials uses.
            garroLio.frmEditPassword fPass = new garroLio.frmEditPassword(vClient);
            fPass.ShowDialog();
            if (fPass != null) fPass.Dispose();
        }
        #endregion

        private void tsSetProduct_Click(object sender, System.EventArgs e)
        {
          SetProductConfig();
        }

        #region File uploads and downloads

        /// <summary>
        /// Asks for confirmation, requires a manager login, and then requests the active unit's
        /// controller settings. The request is asynchronous: ReturnDownloadFrameSettings runs when
        /// the data arrives. ActiveIndex must point at an entry in ScanFrames.
        /// </summary>
        private void msDownloadFrame_Click(object sender, System.EventArgs e)
        {
            //Export connection and settings
            DialogResult rtn = MessageBox.Show(Language.Translate("Download frame settings from") + " " + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name, Language.Translate("Export Frame settings"), MessageBoxButtons.YesNo);
            if (DialogResult.Yes == rtn)
            {
                CheckCredentials();
                if (this.Privilege >= (int)UserLevels.PL_Manager)
                {
                    ScanFrames[CommsCommonSettings.ActiveIndex].GetScanControllerDataSet(this, ReturnDownloadFrameSettings, 1);
                }
            }
        }

        private void msUploadFrame_Click(object sender, EventArgs e)
        {
            // Confirm, then manager login, then pick an XML file and load it into the active
            // unit's SettingsDatatable before sending it to the unit. ReturnUpload runs when the
            // unit has answered.
            DialogResult rtn = MessageBox.Show(Language.Translate("Upload frame settings from file into") + " " + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name, Language.Translate("Import Frame settings"), MessageBoxButtons.YesNo);
            if (DialogResult.Yes == rtn)
            {
                CheckCredentials();
                if (this.Privilege >= (int)UserLevels.PL_Manager)
                {
                    string File = "";
                    OpenFileDialog OpenDialog = new OpenFileDialog();
                    try
                    {
                        OpenDialog.Filter = "XML Files | *.xml";
                        DialogResult dr = OpenDialog.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            // Turned off before SettingsDatatable is replaced, so loading the file
                            // does not raise settings-changed notices. ReturnUpload turns it back
                            // on.
                            ScanFrames[CommsCommonSettings.ActiveIndex].SettingsChangedEventEnabled = false;
                            File = OpenDialog.FileName;
                            ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable = new DataTable();
                            // Passed by ref so that the loader can fill or replace the table held
                            // in the unit's SettingsDatatable field.
                            CustIO.LoadDataTable(ref ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable, File);
                            ScanFrames[CommsCommonSettings.ActiveIndex].UploadScanControllerDataSet(this, ReturnUpload, 0);
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Loading xml file " + err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Matches the RecProcess callback shape of count, error code and response. It offers a
        /// default file name such as "Line1_123__FrameSettings.XML" for a unit named Line1 with
        /// serial 123. An empty result from GetSavePath means the user cancelled. Saving uses path
        /// and FileName as GetSavePath left them.
        /// </summary>
        private void ReturnDownloadFrameSettings(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string path = GeneralSettings.LogPath;
            string FileName = ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name + "_" + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.SerialNumber + "__FrameSettings.XML";
            string savedFile = Browser.GetSavePath(ref path, ref FileName, "XML Files | *.xml", false, true);
            if (savedFile.Length > 0)
            {
                // The table name is written into the XML and labels the unit it came from.
                ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable.TableName = Language.Translate("Scan Settings for") + " " + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name;
                if (CustIO.SaveDataTable(ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable, path, FileName))
                {
                    MessageBox.Show(Language.Translate("Scan Controller Settings Saved"));
                }
            }
        }

        private void msDownloadSensor_Click(object sender, System.EventArgs e)
        {
            // Same flow as the frame download, but it requests the sensor dataset and answers
            // through ReturnDownloadSensorSettings.
            DialogResult rtn = MessageBox.Show(Language.Translate("Download sensor settings from") + " " + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name, Language.Translate("Export sensor settings"), MessageBoxButtons.YesNo);
            if (DialogResult.Yes == rtn)
            {
                CheckCredentials();
                if (this.Privilege >= (int)UserLevels.PL_Manager)
                {
                    ScanFrames[CommsCommonSettings.ActiveIndex].GetSensorDataSet(this, ReturnDownloadSensorSettings, 1);
                }
            }
        }

        private void msUploadSensor_Click(object sender, EventArgs e)
        {
            // Same flow as the frame upload, but the loaded table is sent with
            // UploadSensorDataSet.
            DialogResult rtn = MessageBox.Show(Language.Translate("Upload sensor settings from file into") + " " + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name, Language.Translate("Import Sensor settings"), MessageBoxButtons.YesNo);
            if (DialogResult.Yes == rtn)
            {
                CheckCredentials();
                if (this.Privilege >= (int)UserLevels.PL_Manager)
                {
                    string File = "";
                    OpenFileDialog OpenDialog = new OpenFileDialog();
                    try
                    {
                        OpenDialog.Filter = "XML Files | *.xml";
                        DialogResult dr = OpenDialog.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            ScanFrames[CommsCommonSettings.ActiveIndex].SettingsChangedEventEnabled = false;
                            File = OpenDialog.FileName;
                            ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable = new DataTable();
                            CustIO.LoadDataTable(ref ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable, File);
                            ScanFrames[CommsCommonSettings.ActiveIndex].UploadSensorDataSet(this, ReturnUpload, 0);
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Loading xml file " + err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Shared completion for both uploads. It turns the unit's settings-changed event back on
        /// and reports success only when ErrCode is 0.
        /// </summary>
        private void ReturnUpload(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            ScanFrames[CommsCommonSettings.ActiveIndex].SettingsChangedEventEnabled = true;
            if (ErrCode == 0)
            {
                MessageBox.Show(Language.Translate("Data uploaded"));
            }
            else
            {
                MessageBox.Show(Language.Translate("Error uploading data!"));
            }
        }

        /// <summary>
        /// Default name "&lt;Name&gt;_&lt;Serial&gt;__SensorSettings.XML". The save is skipped when
        /// the save dialog returns an empty path.
        /// </summary>
        private void ReturnDownloadSensorSettings(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string path = GeneralSettings.LogPath;
            string FileName = ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name + "_" + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.SerialNumber + "__SensorSettings.XML";
            string savedFile = Browser.GetSavePath(ref path, ref FileName, "XML Files | *.xml", false, true);
            if (savedFile.Length > 0)
            {
                ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable.TableName = Language.Translate("Sensor Settings for") + " " + ScanFrames[CommsCommonSettings.ActiveIndex].Connection.Name;
                if (CustIO.SaveDataTable(ScanFrames[CommsCommonSettings.ActiveIndex].SettingsDatatable, path, FileName))
                {
                    MessageBox.Show(Language.Translate("Sensor Settings Saved"));
                }
            }
        }
        #endregion

        #region Tools Options

        /// <summary>
        /// Flips and saves the tiling direction, then re-tiles. Passing false makes ArrangeWindows
        /// sort the layout table first.
        /// </summary>
        private void tsTile_Click(object sender, EventArgs e)
        {
            GeneralSettings.TileVertical = !GeneralSettings.TileVertical;
            GeneralSettings.Save();
            this.ArrangeWindows(false);
        }

        private void tsScanFrameSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens only when a unit is selected and the user logs in above PL_None. A failed
                // login shows nothing further.
                if (CommsCommonSettings.ActiveIndex >= 0)
                {
                    
                    CheckCredentials();
                    if (this.Privilege > (int)UserLevels.PL_None)
                    {
                        frmScannerSettings ScanSettings = new frmScannerSettings(this);
                        ScanSettings.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateStatusMsg(ex.Message, (byte)StatLabs.Error);
            }
        }

        /// <summary>
        /// Same gate as the scanner settings: a selected unit and a login above PL_None.
        /// </summary>
        private void tsSensorSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommsCommonSettings.ActiveIndex >= 0)
                {
                    
                    CheckCredentials();
                    if (this.Privilege > (int)UserLevels.PL_None)
                    {
                        frmSensorSettings sensorSettings = new frmSensorSettings(this);
                        sensorSettings.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateStatusMsg(ex.Message, (byte)StatLabs.Error); 
            }
        }

        /// <summary>
        /// Same gate again, opening the application settings dialog.
        /// </summary>
        private void tsApplicationSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommsCommonSettings.ActiveIndex >= 0)
                {
                    CheckCredentials();
                    if (this.Privilege > (int)UserLevels.PL_None)
                    {
                        frmApplicationSettings ApplicationSettings = new frmApplicationSettings(this);
                        ApplicationSettings.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                UpdateStatusMsg(ex.Message, (byte)StatLabs.Error);
            }
        }

        /// <summary>
        /// Resets the upgrade fields to "None" and 0 before opening registration, so the request is
        /// for the base product.
        /// </summary>
        private void tsRegisterProduct_Click(object sender, EventArgs e)
        {
            vClient.ProductName = Application.ProductName;
            vClient.UpgradeName = "None";
            vClient.UpgradeNumber = 0;
            garroLio.frmRegister fRegOptions = new garroLio.frmRegister(vClient);
            fRegOptions.ShowDialog();
            if (fRegOptions != null) fRegOptions.Dispose();
        }

        private void tsEnterProductKey_Click(object sender, EventArgs e)
        {
            garroLio.frmEnterCode fEnterCode = new garroLio.frmEnterCode(vClient);
            fEnterCode.ShowDialog();
            if (fEnterCode != null)
            {
                fEnterCode.Dispose();
            }
            // After a key is entered, the new product number is saved and the flag is cleared, so
            // the restart notice is shown once per upgrade.
            if (vClient.UpgradeRequested)
            {
                GeneralSettings.ProductCode = vClient.License.ProductDetails.ProductNo;
                GeneralSettings.Save();
                vClient.UpgradeRequested = false;
                MessageBox.Show(Language.Translate("This application has been upgaded. You must restart the application for changes to take effect."));
            }
        }
        #endregion

        #region Software Update


        private void tsCheckForUpdates_Click(object sender, EventArgs e)
        {
            // Marks the check as user-started before it runs.
            Program.ManualUpdate = true;
            SoftwareUpdates.Check(true);
        }

        private void checkForUpdateSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCheckUpdates CheckForUpdates = new frmCheckUpdates(this);
            CheckForUpdates.ShowDialog();
        }
        #endregion

        #region "Reset button events"

        //Revert to no permission when the reset button is clicked
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetPrivilege();
        }

        #endregion

        #region "Connection events"

        //Peeker menu item clicked
        private void tsPeeker_Click(object sender, EventArgs e)
        {
            // Menu path to the same gated peeker as Ctrl+P.
            this.ShowPeeker();
        }

        //Check credentials and open the comms peeker window
        public void ShowPeeker()
        {
            // Runs only when the peeker is not already open and the connect window is hidden. A
            // login below manager falls through to ResetPrivilege, so a failed attempt also drops
            // any current login.
            if ((!CommsCommonSettings.PeekerWindowShown) && (!ConnectForm.Visible))
            {
                
                CheckCredentials();
                if (this.Privilege >= (int)UserLevels.PL_Manager)
                {
                    // Set before the window opens, so a second request finds it already shown.
                    CommsCommonSettings.PeekerWindowShown = true;
                    List<CommsAsyncClass> CommsCollection = this.GetListOfCommsInstances();
                    frmPeeker FormPeeker = new frmPeeker(CommsCollection);
                    FormPeeker.Show();
                    return;
                }
                this.ResetPrivilege();
            }
        }
        //Get a list of scan frame commsAsyncClasses
        //Called by Peeker form start up

        private List<CommsAsyncClass> GetListOfCommsInstances()
        {
            List<CommsAsyncClass> CommsCollection = new List<CommsAsyncClass>();
            for (int i = 0; i < ScanFrames.Count; i++)
            {
                CommsCollection.Add(ScanFrames[i]);
            }
            return CommsCollection;
        }

        //Disconnect button pressed button graphic update
        private void tsGlobalConnection_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the pressed image is shown on press; the disconnect runs on release.
            tsGlobalConnection.Image = MultiScanView.Properties.Resources.iConnection_pressed;

        }
        //Disconnect button released button graphic update
        private void tsGlobalConnection_MouseUp(object sender, MouseEventArgs e)
        {
            tsGlobalConnection.Image = MultiScanView.Properties.Resources.iConnection;
            // Repaints the released image before DisConnectAll closes the unit windows.
            tsGlobalConnection.Invalidate();
            DisConnectAll();
        }

        //Send config button pressed button graphic update
        private void tsGlobalProduct_MouseDown(object sender, MouseEventArgs e)
        {
            // Press shows the pressed image; release opens the product list.
            tsGlobalProduct.Image = MultiScanView.Properties.Resources.Global_Products_Pressed;
            tsGlobalProduct.Invalidate();
        }
        //Send config button released button graphic update
        private void tsGlobalProduct_MouseUp(object sender, MouseEventArgs e)
        {
            tsGlobalProduct.Image = MultiScanView.Properties.Resources.Global_Products;
            tsGlobalProduct.Invalidate();
            SetProductConfig();
        }
        //Park button pressed button graphic update
        private void tsGlobalPark_MouseDown(object sender, MouseEventArgs e)
        {
            // Press shows the pressed image; release parks all units.
            tsGlobalPark.Image = MultiScanView.Properties.Resources.Park_Button_Pressed;
            tsGlobalPark.Invalidate();
        }
        //Park button released button graphic update
        private void tsGlobalPark_MouseUp(object sender, MouseEventArgs e)
        {
            tsGlobalPark.Image = MultiScanView.Properties.Resources.Park_Button;
            tsGlobalPark.Invalidate();
            ParkAll();
        }
        //Stop/start button pressed button graphic update
        private void tsGlobalStop_MouseDown(object sender, MouseEventArgs e)
        {
            //Determine if one or more controllers are scanning
            if (DetectIfFramesRunning())
            {
                tsGlobalStop.Image = HandStopDown;
                StopAll();
            }
            else
            {
                tsGlobalStop.Image = HandStartDown;
                StartAll();
            }
        }

        //Container function for global stop and start
        //Calls relevant subfunctions
        public void SpliceResponse(bool blStop)
        {
            // true stops all units and false starts all units.
            if (blStop)
            {
                StopAll();
            }
            else
            {
                StartAll();
            }
        }
        //Stop all connected units
        public void StopAll()
        {
            // Only connected units that are scanning get a stop. The reply goes to
            // Profiles[UnitKey], so UnitKey must be a valid index into Profiles. The button image
            // changes at once, without waiting for the replies; EnableStopButton corrects it
            // later.
            int i;
            //Loop throuh all connections
            foreach (CommsInterface _ScanFrame in ScanFrames)
            {
                if (_ScanFrame.Connected)
                {
                    i = _ScanFrame.UnitKey;
                    if (_ScanFrame.ActiveScanFlag)
                    {
                        //Send a stop command
                        _ScanFrame.StopScan(Profiles[i], Profiles[i].ReceiveStop);
                    }
                }
            }
            //Amend graphic on button
            tsGlobalStop.Image = HandStartUp;
        }
        //Send a command to all connected units
        public void GlobalSend(int CurrentUnit, byte Destination, String Command, object frm, CommsAsyncClass.RecProcess ReturnRouting, int DelCounter = 0, bool Confirm = true)
        {
            // Every connected unit other than CurrentUnit gets the command with no form, no
            // callback, no delay counter and no confirmation. Only CurrentUnit gets frm,
            // ReturnRouting, DelCounter and Confirm. For units with keys 0, 1 and 2 and
            // CurrentUnit 1, units 0 and 2 receive it without a reply and unit 1 with routing.
            int NoOfUnitsConnected = 0;
            int intUnit;
            //Count the number of units
            foreach (CommsInterface _ScanFrame in ScanFrames)
            {
                if (_ScanFrame.Connected)
                {
                    intUnit = _ScanFrame.UnitKey;
                    NoOfUnitsConnected++;
                    //Send command to unit
                    if (intUnit != CurrentUnit)
                    {
                        _ScanFrame.GenCommand(Destination, Command, null, null, 0, false);
                    }
                }
            }

            // CurrentUnit is compared with UnitKey above but is used here as a list index; the two
            // agree while each UnitKey equals its unit's position.
            if (ScanFrames[CurrentUnit].Connected)
            {
                ScanFrames[CurrentUnit].GenCommand(Destination, Command, frm, ReturnRouting, DelCounter, Confirm);
            }
            else
            {
                // When CurrentUnit is not connected, the caller's continuation still runs, called
                // with count -1 and error 0.
                ReturnRouting(-1, 0, null);
            }
        }
        //Start all connection
        private void StartAll()
        {
            // Mirror of StopAll: only connected units that are not scanning get a start, routed to
            // Profiles[UnitKey], and the image switches to stop at once.
            int i;
            //Loop throuh all connections
            foreach (CommsInterface _ScanFrame in ScanFrames)
            {
                if (_ScanFrame.Connected)
                {
                    i = _ScanFrame.UnitKey;
                    if (!_ScanFrame.ActiveScanFlag)
                    {
                        //Send a start command
                        _ScanFrame.StartScan(Profiles[i], Profiles[i].ReceiveStart);
                    }
                }
            }
            //Amend graphic on button
            tsGlobalStop.Image = HandStopUp;
        }

        /// <summary>
        /// Public hook that lets callers refresh the toolbar button after a unit's scan state
        /// changes.
        /// </summary>
        public void EnableStopButton()
        {
            SetStopButtonImage();
        }

        //Determine if any controllers are still running
        private bool DetectIfFramesRunning()
        {
            // Returns true as soon as any ActiveScanFlag is found, whether or not that unit is
            // connected. An empty ScanFrames gives false.
            bool FramesRunning = false;
            foreach (CommsInterface _ScanFrame in ScanFrames)
            {
                if (_ScanFrame.ActiveScanFlag)
                {
                    FramesRunning = true;
                    break;
                }
            }
            return FramesRunning;
        }

        //Amend graphic on button as one unit ends
        private void SetStopButtonImage()
        {
            //Determine if one or more controllers are scanning
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    SetStopButtonImage();
                });
                return;
            }
            if (DetectIfFramesRunning())
            {
                tsGlobalStop.Image = HandStopUp;
            }
            else
            {
                tsGlobalStop.Image = HandStartUp;
            }
        }

        //Send a park command to all connection
        private void ParkAll()
        {
            // Every connected unit is sent a park, whether or not it is scanning. Replies go to
            // Profiles[UnitKey], and the button shows the start image without waiting for them.
            try
            {
                int i;
                //Loop through all connections
                foreach (CommsInterface _ScanFrame in ScanFrames)
                {
                    if (_ScanFrame.Connected)
                    {
                        i = _ScanFrame.UnitKey;
                        //Send park command
                        _ScanFrame.ParkScan(Profiles[i], Profiles[i].ReceivePark);
                    }
                }
                tsGlobalStop.Image = HandStartUp;
            }
            catch (Exception ex)
            {
                UpdateStatusMsg("ParkAll:" + ex.Message, (byte)StatLabs.Error); 
            }
        }

        //Global disconnect all
        private void GlobalDisconnect()
        {
            // Runs SetDisconnectedState for each connected unit, skipping null entries.
            foreach (CommsInterface _ScanFrame in ScanFrames)
            {
                if (_ScanFrame != null)
                {
                    if (_ScanFrame.Connected)
                    {
                        SetDisconnectedState(_ScanFrame.UnitKey);
                    }
                }
            }
        }

        //Global disconnect all stage 1
        private void DisConnectAll()
        {
            try
            {
                // The layout is saved first, because the windows closed below remove themselves
                // from view.
                this.SaveOrder();
                this.GlobalDisconnectRequest = true;
                // Walks from the end so that RemoveFrame's RemoveAt does not shift entries not yet
                // visited. With 3 windows, i takes the values 2, 1 and 0. GlobalDisconnectRequest
                // stays set until SetDisconnectedState handles the last unit.
                for (int i = Profiles.Count - 1; i >= 0; i--)
                {
                    Profiles[i].Close();
                    this.RemoveFrame(i);
                }

            }
            catch (Exception err)
            {
                this.UpdateStatusMsg(err.Message, (byte)StatLabs.Error);
            }
        }
        #endregion

        #region Keyboard routines

        //This routine tests the value passed into a byte
        public bool BitSet(byte bytIn, int pos)
        {
            //Returns true if the specified bit is set in the input field otherwise false
            return ((bytIn & (1 << pos)) != 0);
        }

        //This routine tests to see if a key combo has been entered that
        //forces the opening of the com trace window
        public void TestKeySequence(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData must match exactly, so Ctrl+Shift+T does not count. SuppressKeyPress keeps
            // each handled key from also reaching the focused control.
            if (e.KeyData == (Keys.T | Keys.Control))
            {
                e.SuppressKeyPress = true;
                this.ShowCommsTrace();
            }
            else if (e.KeyData == (Keys.P | Keys.Control))
            {
                e.SuppressKeyPress = true;
                this.ShowPeeker();
            }
            else if (e.KeyData == (Keys.M | Keys.Control))
            {
                e.SuppressKeyPress = true;
                // The saved layout separates entries with colons. They are shown one per line, so
                // "A:B" is displayed as A above B.
                string strLayout = GeneralSettings.Layout.Replace(":", Environment.NewLine);
                using (var custMsgBox = new frmCustomMessage(strLayout))
                {
                    custMsgBox.ShowDialog();
                }
            }
            else if (e.KeyData == (Keys.A | Keys.Control))
            {
                e.SuppressKeyPress = true;
                Assemblies.DisplayList();
            }
            else if (e.KeyData == (Keys.X | Keys.Control))
            {
                e.SuppressKeyPress = true;
                // Closes the selected unit's main screen only when ActiveIndex is inside
                // ScanFrames.
                if (CommsCommonSettings.ActiveIndex >= 0 && CommsCommonSettings.ActiveIndex < ScanFrames.Count)
                    ScanFrames[CommsCommonSettings.ActiveIndex].MainScreen.Close();
            }
            else if (e.KeyData == (Keys.K | Keys.Control))
            {
                e.SuppressKeyPress = true;
                // Toggles comms logging and saves it. The notice is sent with the Error id so that
                // it stays on the bar for an extra tick.
                GeneralSettings.LogComms = !GeneralSettings.LogComms;
                GeneralSettings.Save();
                UpdateStatusMsg((GeneralSettings.LogComms) ? Language.Translate("Comms Log Enabled") : Language.Translate("Comms Log Disabled"), (byte)StatLabs.Error);
            }
            else if (e.KeyData == Keys.Return)
            {
                // Enter moves focus to the next control instead of being typed. sender must be a
                // Form. Focus moves in the container and then, if there is one, in the active MDI
                // child.
                e.SuppressKeyPress = true;
                Form frmSender = (Form)sender;
                Form frmActiveChild = frmSender.ActiveMdiChild;
                frmSender.SelectNextControl(frmSender.ActiveControl, true, true, true, true);
                if (frmActiveChild != null)
                    frmActiveChild.SelectNextControl(frmActiveChild.ActiveControl, true, true, true, true);
            }
        }

        //Call comms debug display
        public void ShowCommsTrace()
        {
            // Opens at most one trace window, using the shared DebugWindowShown flag.
            if (!CommsCommonSettings.DebugWindowShown)
            {
                CommsCommonSettings.DebugWindowShown = true;
                frmDebug formCommsDebug = new frmDebug();
                formCommsDebug.Show();
            }
        }
        #endregion

        #region Start Frames

        //This function creates all parts necessary to mange a connctiion
        public void AddFrame(ConnectorType conType)
        {
            try
            {
                // The new unit's key is the list count before adding, so the first unit is 0 and
                // the next is 1. The frmScan gets the same number, which keeps ScanFrames,
                // Profiles and UnitKey aligned.
                int intCount = ScanFrames.Count;
                //Comms interface and connection manager
                CommsInterface MyInterface = new CommsInterface(conType);
                // Subscribed before the unit joins the list, so a state change from this unit
                // reaches ConnectionChanged with its key.
                MyInterface.ConnectionStateChanged += new CommsAsyncClass.DisconnectionEventHandler(this.ConnectionChanged);
                MyInterface.UnitKey = intCount;
                ScanFrames.Add(MyInterface);
                //Form to display results
                frmScan UnitForm = new frmScan(this, intCount);
                Profiles.Add(UnitForm);
            }
            catch (Exception e)
            {
                UpdateStatusMsg(e.Message, (byte)StatLabs.Error);
            }
        }

        //This function removes and cleans up all parts required for a connection
        public void RemoveFrame(int intIndex = -1)
        {
            // An index inside the list removes that unit's window and interface together, and an
            // index at or beyond Count does nothing. The default of -1 removes the last window,
            // and removes the last interface only when there is more than one. Neither path
            // detaches ConnectionStateChanged.
            int intFrames = ScanFrames.Count;
            if (intIndex >= 0)
            {
                if (intIndex < intFrames)
                {
                    Profiles.RemoveAt(intIndex);
                    ScanFrames.RemoveAt(intIndex);
                }
            }
            else
            {
                Profiles.RemoveAt(intFrames - 1);
                if (intFrames > 1) ScanFrames.RemoveAt(intFrames - 1);
            }
        }
        #endregion

        #region "Sceen specific commands"

        //Enable or disable availability of software updates
        public void EnableUpdates(bool blEnable = true)
        {
            // Turns the "check for updates" menu item on or off.
            tsCheckForUpdates.Enabled = blEnable;
        }

        //Thread safe status message display function
        public void UpdateStatusMsg(String msg, byte id = (byte)StatLabs.Error)
        {
            // Can be called from any thread. The handle is created first because InvokeRequired
            // and BeginInvoke need one, even before the form is shown. Info and Error go to the
            // right-hand box, Status to the centre, Mode and ScanResult to their own labels, and
            // any other id changes no label. The refresh timer is stopped and then started again,
            // so the right-hand box returns to the version string after one tick, or two for
            // Error.
            try
            {
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        UpdateStatusMsg(msg, id);
                    });
                }
                else
                {
                    if (RefreshStatusBarTimer.Enabled)
                    {
                        RefreshStatusBarTimer.Stop();
                    }

                    switch (id)
                    {
                        case (byte)StatLabs.Info:
                            ssRightBox.Text = msg;
                            break;
                        case (byte)StatLabs.Error:
                            ssRightBox.Text = msg;
                            TickDelay = true;
                            break;
                        case (byte)StatLabs.Status:
                            ssCentreBox.Text = msg;
                            break;
                        case (byte)StatLabs.Mode:
                            ssMode.Text = msg;
                            break;
                        case (byte)StatLabs.ScanResult:
                            ssScanStatus.Text = msg;
                            break;
                        default:
                            break;
                    }
                    // A message is logged only when error logging is on, it does not start with
                    // "~" and it contains ":". "ParkAll:timeout" is logged, while "~x:y" and
                    // "Ready" are not.
                    if (GeneralSettings.LogErrors)
                    {
                        if (!msg.StartsWith("~"))
                        {
                            if (msg.Contains(":"))
                            {
                                // If the log write fails, the message itself is shown in a box
                                // instead.
                                if (!this.WriteErrorLog(DateTime.Now.ToString() + " : " + msg))
                                {
                                    if (!this.ErrorMessageDisplayed)
                                    {
                                        this.ErrorMessageDisplayed = true;
                                        System.Windows.Forms.MessageBox.Show(msg);
                                        this.ErrorMessageDisplayed = false;
                                    }
                                }
                            }
                        }
                    }
                    if (!RefreshStatusBarTimer.Enabled)
                    {
                        RefreshStatusBarTimer.Start();
                    }
                }
            }
            catch (Exception e)
            {
                // If updating the labels throws, the centre box shows the message, the id and the
                // exception text.
                ssCentreBox.Text = msg + "::" + id.ToString() + ":" + e.Message;
            }
        }

        //Open scan frames amd privilege level form shown indicator
        public void ShowProfile()
        {
            // FormsShown is set back to 0 before any window is shown, so ShownComplete counts this
            // round from zero. Only connected units' windows are shown, and Profiles[i] is paired
            // with ScanFrames[i]. If any unit is connected, the licence timer starts and any
            // pending disconnect message is cleared.
            lock (ProfileLock)
            {
                bool blAnyConnected = false;
                this.FormsShown = 0;
                for (int i = 0; i < Profiles.Count; i++)
                {
                    if (ScanFrames[i].Connected)
                    {
                        blAnyConnected = true;
                        Profiles[i].Dock = System.Windows.Forms.DockStyle.None;
                        Profiles[i].Show();
                    }
                }
                if (blAnyConnected)
                {
                    this.StartLicenceCheckTimer();
                    CommsCommonSettings.DisConnectMessage = string.Empty;
                }
            }
        }

        //Disconnect selected unit
        public void SetDisconnectedState(int intIndex)
        {
            // strAction records the current step so that an exception names where it happened. The
            // unit is disconnected if it is still connected, its trace is written when comms
            // logging is on, and its handler is removed. After that a scan looks for any other
            // connected unit. An index at or beyond Count is ignored.
            bool blLastOne = true;
            string strAction = string.Empty;
            try
            {
                //Is this the last unit
                strAction = "Checking alive screens " + intIndex.ToString();
                if (intIndex < ScanFrames.Count)
                {
                    if (ScanFrames[intIndex].Connected)
                    {
                        strAction = "Closing screen " + intIndex.ToString();
                        ScanFrames[intIndex].Disconnect(true);
                    }
                    strAction = "Saving comms trace";
                    if (GeneralSettings.LogComms)
                    {
                        ScanFrames[intIndex].WriteDebugComms(0);
                    }
                    //Remove event handler
                    strAction = "Removing event handler " + intIndex.ToString();
                    ScanFrames[intIndex].ConnectionStateChanged -= new CommsAsyncClass.DisconnectionEventHandler(this.ConnectionChanged);
                    strAction = "Close all connections " + intIndex.ToString();
                    // The unit at intIndex was just disconnected, so only another unit still
                    // connected sets blLastOne to false.
                    foreach (CommsInterface _ScanFrame in ScanFrames)
                    {
                        if (_ScanFrame.Connected)
                        {
                            blLastOne = false;
                            break;
                        }
                    }
                    // When it was the last unit, pop-ups are closed, both lists are cleared and
                    // every window is disposed, the toolbar is hidden and the login is dropped.
                    // The connect window then returns, the licence timer stops and any queued
                    // disconnect message is shown once.
                    if (blLastOne)
                    {
                        CloseAnyPopUpForms();
                        ScanFrames.Clear();
                        strAction = "Dispose all screen";
                        foreach (frmScan _Profile in Profiles)
                        {
                            _Profile.Dispose();
                        }
                        Profiles.Clear();
                        toolStrip1.Visible = false;
                        this.DisplayModeBar(false);
                        strAction = "Show connect screen";
                        ResetPrivilege();
                        this.GlobalDisconnectRequest = false;
                        if (ConnectForm != null)
                        {
                            SettingsEnabled = false;
                            ConnectForm.Show();
                            this.StopLicenceCheckTimer();
                            this.ConnectForm.SetConnectControls(false);
                            if (CommsCommonSettings.DisConnectMessage.Length > 0)
                            {
                                MessageBox.Show(CommsCommonSettings.DisConnectMessage);
                                CommsCommonSettings.DisConnectMessage = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // When other units remain, only this unit's window is closed. Its entries
                        // stay in both lists, so the other units keep their indexes.
                        if (!Profiles[intIndex].IsDisposed)
                        {
                            Profiles[intIndex].Close();
                            Profiles[intIndex].Dispose();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                UpdateStatusMsg(err.Message + " " + strAction, (byte)StatLabs.Error);
            }
        }

        //Attach the connection changed handler to all units
        public void AddHandlers()
        {
            // Each call adds one more subscription per unit. A unit already wired in AddFrame
            // would then raise ConnectionChanged twice for each state change.
            foreach (CommsInterface _ScanFrame in ScanFrames)
            {
                _ScanFrame.ConnectionStateChanged += new CommsAsyncClass.DisconnectionEventHandler(this.ConnectionChanged);
            }
        }

        //Show or hide status bar
        public void DisplayModeBar(bool blDisplay = true)
        {
            // Sets all four mode and scan status labels visible.
            ssSensorStatusLabel.Visible = true;
            ssMode.Visible = true;
            ssScanStatusLabel.Visible = true;
            ssScanStatus.Visible = true;
        }

        //Reset scan frames to initial layout
        public void ArrangeWindows(bool Initialise = false)
        {
            // The toolbar stays hidden while no unit has a window.
            toolStrip1.Visible = Profiles.Count > 0;

            tsTile.Text = (GeneralSettings.TileVertical == true ? Language.Translate("Tile Windows Horizontally") : Language.Translate("Tile Windows Vertically"));
            if (Profiles.Count > 0)
            {
                if (!Initialise)
                {
                    FormLayout.Sort();
                }
                if (GeneralSettings.TileVertical)
                {
                    this.LayoutMdi(MdiLayout.TileVertical);
                }
                else
                {
                    this.LayoutMdi(MdiLayout.TileHorizontal);
                }
            }
        }
        //Clear the layout table in preparation for re-register
        public void ClearLayoutTable()
        {
            // Empties the layout table so that windows can register again from scratch.
            FormLayout.Clear();
        }
        //Register form name and location
        public void Register(Form fr, string strName)
        {
            // Records the window under strName at its current screen position.
            this.FormLayout.AddToTable(fr, strName, fr.Location.X, fr.Location.Y);
        }

        //Notification of form being shown
        public void ShownComplete()
        {
            // Each shown unit window calls this. When the count equals NoOfUnitsConnected, the
            // saved layout is applied and the windows are tiled. With 3 connected units, the third
            // call does this, and any later call, which can only make the count larger, does not.
            this.FormsShown++;
            if (this.FormsShown == CommsCommonSettings.NoOfUnitsConnected)
            {
                FormLayout.InitialiseLayout(GeneralSettings.Layout);
                this.ArrangeWindows(true);
            }
        }
        //Remove form from layout table
        public void DeRegister(string strName)
        {
            // Takes the named window out of the layout table.
            this.FormLayout.RemoveFromTable(strName);
        }

        //Save the present layout order - save button pressed
        private void SaveOrder()
        {
            // Sorts the table and writes its list into the saved settings. It runs on global
            // disconnect and on closing.
            FormLayout.Sort();
            GeneralSettings.Layout = FormLayout.LayOutList;
            GeneralSettings.Save();
        }
        #endregion

        #region "File data functions"

        /// <summary>
        /// Makes concurrent WriteErrorLog calls take turns, so their lines do not interleave in the
        /// file.
        /// </summary>
        private readonly object ErrorLogLock = new object();

        /// <summary>
        /// Appends one line per call to a file for the current day under CommsFilePath, named
        /// "ErrorLog_" plus the date in the "ddd_dd_MMM_yyyy" pattern plus ".txt". Day and month
        /// names follow the current culture. It returns false when the path is empty or any file
        /// operation throws.
        /// </summary>
        public bool WriteErrorLog(string strErrors)
        {
            lock (ErrorLogLock)
            {
                bool funcOK = false;
                //Routine which writes error log text if the log has been opened.
                //Check to see otherwise the program will end in an exception.
                string filePath = CommsCommonSettings.CommsFilePath;
                string ErrorLog = "ErrorLog_" + DateTime.Now.ToString("ddd_dd_MMM_yyyy");
                string strLogFile = string.Empty;
                if (ErrorLog.Length > 0)
                {
                    if (filePath.Length > 0)
                    {
                        // Collapses doubled separators: a path holding two backslash characters in
                        // a row keeps only one.
                        filePath = filePath.Replace("\\\\", "\\");
                        strLogFile = filePath + @"\" + ErrorLog + ".txt";
                    }
                    if (strLogFile.Length > 0)
                    {
                        //Write data to file
                        try
                        {
                            // The first write of the day creates the folder if needed and then the
                            // file; later writes append to it.
                            if (!File.Exists(strLogFile))
                            {
                                // Create a file to write to.   
                                if (!Directory.Exists(filePath))
                                {
                                    Directory.CreateDirectory(filePath);
                                }

                                // Create the file. 
                                using (StreamWriter sw = File.CreateText(strLogFile))
                                {
                                    sw.Write(strErrors);
                                    sw.Write(sw.NewLine);
                                    sw.Close();
                                }
                            }
                            else
                            {
                                using (StreamWriter sw = File.AppendText(strLogFile))
                                {
                                    sw.Write(strErrors);
                                    sw.Write(sw.NewLine);
                                    sw.Close();
                                }
                            }
                            funcOK = true;
                        }
                        catch (Exception)
                        {
                            funcOK = false;
                        }
                    }
                    else
                    {
                        funcOK = false;
                    }
                }
                else
                {
                    funcOK = false;
                }
                return funcOK;
            }
        }
        #endregion

        #region "Private Methods"

        private string GetVersion()
        {
            try
            {
                // If reading the version throws, the title shows the translated "Debug" plus the
                // exception text instead.
                return Application.ProductVersion;
            }
            catch (Exception ex)
            {
                return Language.Translate("Debug") + " " + ex.Message;
            }
        }

        private void RefreshStatusBar(object myObject, EventArgs myEventArgs)
        {
            // After an Error message the first tick only clears TickDelay. On a later tick, when a
            // unit is selected, its version string is shown if it is connected and the timer
            // stops. With no units the right-hand box is cleared every tick, and with units but
            // none selected nothing changes.
            if (TickDelay)
            {
                TickDelay = false;
            }
            else
            {
                if (ScanFrames != null)
                {
                    if (ScanFrames.Count > 0)
                    {
                        if (CommsCommonSettings.ActiveIndex >= 0)
                        {
                            if (ScanFrames[CommsCommonSettings.ActiveIndex].Connected)
                            {
                                ssRightBox.Text = ScanFrames[CommsCommonSettings.ActiveIndex].VersionStr;
                            }
                            if (RefreshStatusBarTimer.Enabled)
                            {
                                RefreshStatusBarTimer.Stop();
                            }
                        }
                    }
                    else
                    {
                        ssRightBox.Text = string.Empty;
                    }
                }
                else
                {
                    ssRightBox.Text = string.Empty;
                }
            }
        }

        public void CheckCredentials()
        {
            //Check if the password level has been set previously
            if (!this.PassWordMatch)
            {
                //Get password
                frmPassword PassWordForm = new frmPassword(vClient);
                PassWordForm.ShowDialog();
                if (PassWordForm != null)
                {
                    this.PassWordMatch = PassWordForm.Match;
                    this.Privilege = vClient.SelectedUser.PasswordPriv;
                    if (this.Privilege > (int)UserLevels.PL_None)
                    {
                        this.Reset(ResetPermissionsTimer);
                    }
                    PassWordForm.Dispose();
                }
            }
        }

        private void Reset(System.Timers.Timer timer)
        {
            // Stop followed by Start begins the countdown again from its full interval.
            timer.Stop();
            timer.Start();
        }

        private void CloseAnyPopUpForms()
        {
            try
            {
                // The forms are collected first and closed afterwards, because closing a form
                // changes Application.OpenForms while it is being enumerated. Forms named
                // frmConnect, frmScan or frmContainer are kept, and of the rest only visible ones
                // are closed.
                List<Form> openForms = new List<Form>();
                //Close down any pop-up windows left open
                foreach (Form f in Application.OpenForms)
                    if (f.Name != "frmConnect" &&
                        f.Name != "frmScan" &&
                        f.Name != "frmContainer")
                        openForms.Add(f);

                foreach (Form f in openForms)
                    if (f.Visible == true)
                        f.Close();
            }
            catch (Exception err)
            {
                this.UpdateStatusMsg("CloseOpenForms:" + err.Message, (byte)StatLabs.Error);
            }
        }

        //Event hanndler for connection changed
        private void ConnectionChanged(int intIndex)
        {
            // Can be raised on a comms thread; SetAppDisconectSettings moves the work onto the UI
            // thread.
            this.SetAppDisconectSettings(intIndex);
        }

        //Amend screens etc after a disconnection
        private void SetAppDisconectSettings(int intFrmIndex)
        {
            // BeginInvoke queues the call and returns, so the disconnect is handled after the
            // raising thread has moved on.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.SetAppDisconectSettings(intFrmIndex);
                });
            }
            else
            {
                this.SetDisconnectedState(intFrmIndex);
            }
        }

        //This function opens the debug form
        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens at most one debug window, using the same flag as Ctrl+T.
            if (!CommsCommonSettings.DebugWindowShown)
            {
                CommsCommonSettings.DebugWindowShown = true;
                frmDebug formCommsDebug = new frmDebug();
                formCommsDebug.Show();
            }
        }

        //Security routine
        private void CheckLicense()
        {
            try
            {
                // A valid licence shows only its warning, if it has one. An invalid licence shows
                // its error and then either the registration form, when no key has been requested
                // yet, or the key entry form.
                if (this.vClient.LicenseValid)
                {
                    if (vClient.WarningMessage.Length > 0)
                    {
                        MessageBox.Show(vClient.WarningMessage);
                    }
                }
                else
                {
                    MessageBox.Show(vClient.ErrorMessage);
                    if (!vClient.KeyRequested)
                    {
                        vClient.ProductName = Application.ProductName;
                        vClient.UpgradeName = "None";
                        vClient.UpgradeNumber = 0;
                        garroLio.frmRegister fRegOptions = new garroLio.frmRegister(vClient);
                        fRegOptions.ShowDialog();
                        if (fRegOptions != null) fRegOptions.Dispose();
                    }
                    else
                    {
                        garroLio.frmEnterCode fEnterCode = new garroLio.frmEnterCode(vClient);
                        fEnterCode.ShowDialog();
                        if (fEnterCode != null) fEnterCode.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                UpdateStatusMsg("CheckLicense:" + e.Message, (byte)StatLabs.Error);
            }
        }

        //Disable controls
        private void DisableApplication()
        {
            // Leaves the File and Help menus usable so that registration and key entry stay
            // reachable.
            tsTools.Enabled = false;
            tsSettings.Enabled = false;
        }
        //Open product register form
        private void SetProductConfig()
        {
            try
            {
                 // Opened modally. It is closed when the product changed, and disposed in every
                 // case.
                 frmProductList FormProductList = new frmProductList(this, true);
                 FormProductList.ShowDialog();
                 if (FormProductList != null)
                 {
                     if (FormProductList.ProductChanged)
                     {
                         FormProductList.Close();
                     }
                     FormProductList.Dispose();
                 }
            }
            catch (Exception ex)
            {
                this.UpdateStatusMsg(ex.Message, (byte)StatLabs.Error);
            }
        }

        //Thread safe reset frm privilege call
        private void ResetPermissions(object sender, ElapsedEventArgs e)
        {
            try
            {
                //Check for cross thread call
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((MethodInvoker) delegate
                    {
                        this.ResetPermissions(sender, e);
                    });
                }
                else
                {
                    this.ResetPrivilege();
                }
            }
            catch (Exception ex)
            {
                this.UpdateStatusMsg("ResetPermissions:" + ex.Message, (byte)StatLabs.Error);
            }
        }
   
        private void LicenceCheck(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Runs hourly while a unit is connected. A fresh ValidateClient is built each
                // time, and an invalid result disconnects every unit through DisConnectAll.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        this.LicenceCheck(sender, e);
                    });
                }
                else
                {
                    ValidateClient vData = new ValidateClient( GeneralSettings.LicenseName, "", GeneralSettings.Company + @"\" + Application.ProductName, GeneralSettings.ProductSuite, null);
                    if (!vData.LicenseValid)
                    {
                        this.DisConnectAll();
                    }
                }
            }
            catch (Exception ex)
            {
                this.UpdateStatusMsg("LicenceCheck:" + ex.Message, (byte)StatLabs.Error);
            }
        }

        //Revert to no permission
        private void ResetPrivilege()
        {
            // Clearing PassWordMatch makes the next gated action prompt again. Setting Privilege
            // hides the reset button and label, and the auto-reset timer stops.
            this.PassWordMatch = false;
            this.Privilege = (int)UserLevels.PL_None;
            if (ResetPermissionsTimer.Enabled)
            {
                ResetPermissionsTimer.Stop();
            }
        }

        private void StopLicenceCheckTimer()
        {
            // Stops the hourly check only when it is running.
            if (LicenseTimer.Enabled)
            {
                LicenseTimer.Stop();
            }
        }

        private void StartLicenceCheckTimer()
        {
            // The guard means that repeated ShowProfile calls leave a countdown already running
            // alone.
            if (!LicenseTimer.Enabled)
            {
                LicenseTimer.Start();
            }
        }

        //Determine colour of the start and stop buttons
        private void GetStopButtonColors()
        {
            // Black_White uses each bitmap under its own name. Any other setting swaps the start
            // and stop resources, so the stop state shows the start-named images and the start
            // state the stop-named ones.
            if (GeneralSettings.GlobalStopColour == (int)ButtonColoration.Black_White)
            {
                this.HandStopDown = MultiScanView.Properties.Resources.HandStopDown;
                this.HandStopUp = MultiScanView.Properties.Resources.HandStopUp;
                this.HandStartDown = MultiScanView.Properties.Resources.HandStartDown;
                this.HandStartUp = MultiScanView.Properties.Resources.HandStartUp;
            }
            else
            {
                this.HandStopDown = MultiScanView.Properties.Resources.HandStartDown;
                this.HandStopUp = MultiScanView.Properties.Resources.HandStartUp;
                this.HandStartDown = MultiScanView.Properties.Resources.HandStopDown;
                this.HandStartUp = MultiScanView.Properties.Resources.HandStopUp;
            }
        }
        #endregion

        #region  Resize window

        //resz window
        public void ResizeToFitScreen()
        {
            Screen scrn = Screen.FromControl(this);
            int intWidth, intHeight;
            intHeight = scrn.Bounds.Height;
            intWidth = scrn.Bounds.Width;
            int intXBorder;

            // On a 1920x1080 screen the ratio is about 1.78, above 1.5, so the border is 340; the
            // size becomes 1580x1000 and the left edge moves in by 170. On 1024x768 the ratio is
            // about 1.33, giving 924x688 and a left offset of 50.
            intXBorder = ((float)intWidth / (float)intHeight > 1.5 ? X_BORDER_16_9 : X_BORDER_4_3);

            this.Size = new Size(intWidth - intXBorder, intHeight - Y_BORDER);
            this.Left = scrn.WorkingArea.Left + intXBorder / 2;
            // The window sits 40 pixels below the top of the working area.
            this.Top = scrn.WorkingArea.Top + 40;
        }
        #endregion


        private void frmContainer_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the container sees keys before the focused child control does.
            this.TestKeySequence(sender, e);
        }

    }
}
