/*
 * Implements the connect screen, which lists the units found on the network, lets the user pick
 * several and opens one Ethernet scan frame per pick on the container form `mn`. A scan request
 * goes to `mn.GeneralConnection.GetUnitNames`, whose reply lands in `ReplyUpdateIPlist`; that
 * reply fills the list, restarts the `RescanTimer` and may trigger an auto-connect to the
 * addresses saved from the last session. `StartConnect` either disconnects every frame or runs
 * `MultiConnect`, which connects each selected address and asks it for a version object. The
 * shared counter `intConnectionsTried` is decremented by each failure and by each reply in
 * `ReturnVersionObject`; when it reaches zero with at least one unit connected, the profile is
 * shown and this form hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using weldaRix;
using System.Net.Sockets;
using ImperialMetric;
using CustomProgress;
using System.Threading;


namespace MultiScanView
{
    /// <summary>
    /// MDI child form that fills its `frmContainer` parent and keeps all connection state on that
    /// parent through `mn`, apart from the pending-attempt counter and the show/hide flags below.
    /// </summary>
    public class frmConnect : Form
    {
        private IContainer components;
        private Label label1;
        private Button btnConnect;
        private ListBox lstIPs;
        private Label labUnits;
        private Label labRescan;
        private GroupBox groupBox1;
        private PictureBox pbxLogo;
        private CheckBox chkAuto;
        private Label label2;
        private Label labLocalIP;
        private ComboBox cmbRescanInterval;
        private Label label3;
        private Button btnSelectAll;
        /// <summary>
        /// Number of connect attempts still awaiting an outcome. `MultiConnect` sets it to the
        /// frame count, and each invalid address, failed connect or version reply subtracts one. It
        /// is reset to 0 whenever the controls go offline.
        /// </summary>
        private int intConnectionsTried;
        private frmContainer mn;
        /// <summary>
        /// Lets the hide branch of `Connect_VisibleChanged` stop the rescan timer once per hidden
        /// period. It is cleared again each time the form becomes visible.
        /// </summary>
        private bool blHidden;
        /// <summary>
        /// Timer built in the constructor around `UpdateIPlist`, so each timed rescan refreshes the
        /// unit list.
        /// </summary>
        private RescanTimer ReScan;

        #region DisposeCode
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConnect));
            this.label1 = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lstIPs = new System.Windows.Forms.ListBox();
            this.labUnits = new System.Windows.Forms.Label();
            this.labRescan = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labLocalIP = new System.Windows.Forms.Label();
            this.cmbRescanInterval = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lstIPs
            // 
            resources.ApplyResources(this.lstIPs, "lstIPs");
            this.lstIPs.FormattingEnabled = true;
            this.lstIPs.Name = "lstIPs";
            this.lstIPs.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // labUnits
            // 
            resources.ApplyResources(this.labUnits, "labUnits");
            this.labUnits.Name = "labUnits";
            // 
            // labRescan
            // 
            resources.ApplyResources(this.labRescan, "labRescan");
            this.labRescan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labRescan.Name = "labRescan";
            this.labRescan.Click += new System.EventHandler(this.labRescan_Click);
            this.labRescan.MouseLeave += new System.EventHandler(this.labRescan_MouseLeave);
            this.labRescan.MouseHover += new System.EventHandler(this.labRescan_MouseHover);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectAll);
            this.groupBox1.Controls.Add(this.chkAuto);
            this.groupBox1.Controls.Add(this.labRescan);
            this.groupBox1.Controls.Add(this.btnConnect);
            this.groupBox1.Controls.Add(this.labUnits);
            this.groupBox1.Controls.Add(this.lstIPs);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // chkAuto
            // 
            resources.ApplyResources(this.chkAuto, "chkAuto");
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // pbxLogo
            // 
            resources.ApplyResources(this.pbxLogo, "pbxLogo");
            this.pbxLogo.Image = global::MultiScanView.Properties.Resources.Splash_screen_460;
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labLocalIP
            // 
            resources.ApplyResources(this.labLocalIP, "labLocalIP");
            this.labLocalIP.Name = "labLocalIP";
            // 
            // cmbRescanInterval
            // 
            this.cmbRescanInterval.FormattingEnabled = true;
            this.cmbRescanInterval.Items.AddRange(new object[] {
            resources.GetString("cmbRescanInterval.Items"),
            resources.GetString("cmbRescanInterval.Items1"),
            resources.GetString("cmbRescanInterval.Items2"),
            resources.GetString("cmbRescanInterval.Items3"),
            resources.GetString("cmbRescanInterval.Items4")});
            resources.ApplyResources(this.cmbRescanInterval, "cmbRescanInterval");
            this.cmbRescanInterval.Name = "cmbRescanInterval";
            this.cmbRescanInterval.SelectedIndexChanged += new System.EventHandler(this.cmbRescanInterval_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // frmConnect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbRescanInterval);
            this.Controls.Add(this.labLocalIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pbxLogo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmConnect";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Connect_Load);
            this.VisibleChanged += new System.EventHandler(this.Connect_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

         }

         /// <summary>
         /// Auto-connect runs only while this is true. `AutoConnect` clears it when it starts a
         /// connect, and `Connect_Load` sets it back, so later rescans on the same showing do not
         /// reconnect by themselves.
         /// </summary>
         private bool blFirstShown = true;

         /// <summary>
         /// `mn` must be assigned here because every handler and reply callback below goes through
         /// it.
         /// </summary>
         public frmConnect(frmContainer Parent)
         {
             InitializeComponent();
             this.MdiParent = Parent;
             this.mn = Parent;
             this.Dock = DockStyle.Fill;
             ReScan = new RescanTimer(new RescanTimer.RescanDelegate(UpdateIPlist));
         }

         /// <summary>
         /// Updates the Connect screen controls.
         /// </summary>
         /// <param name="state">if set to <c>true</c> [state].</param>
         public void SetConnectControls(bool state)
         {
             string strButtonText = string.Empty, strLabelText = string.Empty;
             bool blDisable = !state;    // Enable controls only while offline.

             if (state == false)
             {
                 //Offline
                 strButtonText = Language.Translate("Connect");
                 strLabelText = Language.Translate("Offline");
                 // With no connection pending, the counter starts from zero for the next
                 // `MultiConnect` run.
                 intConnectionsTried = 0;
                 mn.AnyConnected = false;
             }
             else
             {
                 //Online
                 System.Media.SystemSounds.Exclamation.Play();
                 strButtonText = Language.Translate("Disconnect");
                 strLabelText = Language.Translate("Online");
             }

             btnConnect.Text = strButtonText;
             lstIPs.Enabled = blDisable;
             // Container updates are allowed only while offline, and settings uploads only while
             // online, so the two flags are always opposite.
             mn.EnableUpdates(blDisable);
             mn.EnableSettingsUploads = state;
         }

         private bool IsIPv4(string value, ref string IP)
         {
             string[] sList = value.Split('.');
             if (sList.Length != 4) return false;

             string strDot = string.Empty;

             foreach (string s in sList)
             {
                 // Parse to Uint32
                 int num;
                 // The length comparison rejects forms that `TryParse` accepts but that do not
                 // round-trip, such as "007" or "+5". Surrounding spaces still pass, because the
                 // part is trimmed before its length is taken.
                 if (int.TryParse(s, out num) == false || s.Trim().Length.Equals(num.ToString().Length) == false || num < 0 || num > 255)
                     return false;
                 // Return ref IP without leading "0"
                 IP += strDot + num.ToString();
                 strDot = ".";
             }
             return true;
         }

         private string IPv4toText(string value)
         {
             string[] sList = value.Split('.');
             string strResult = string.Empty;
             string strOctet = string.Empty;
             string strDot = string.Empty;

             if (sList.Length != 4)
                 return string.Empty;

             foreach (string s in sList)
             {
                 // Parse to Uint32
                 int num;
                 if (int.TryParse(s, out num) == false || s.Trim().Length.Equals(num.ToString().Length) == false || num < 0 || num > 255)
                     return string.Empty;

                 strOctet = num.ToString() + "  ";
                 // Two spaces are appended first so even a one-digit octet has three characters to
                 // cut.
                 strOctet = strOctet.Substring(0, 3);

                 strResult += strDot + strOctet;
                 strDot = ".";
             }
             return strResult;
         }

         #region Multiple connection

         /// <summary>
         /// Clears the bound list and shows the searching text before the request, so stale entries
         /// are not shown while units are being looked up.
         /// </summary>
         public void UpdateIPlist()
         {
             SetRescanControls();
             lstIPs.DataSource = null;
             labUnits.Text = Language.Translate("Searching") + ".....";
             labUnits.Invalidate();
             // `Update` paints the label immediately instead of waiting for the message loop.
             labUnits.Update();
             // The reply goes to `ReplyUpdateIPlist`, which re-enables the controls this method
             // disabled.
             mn.GeneralConnection.GetUnitNames(this, ReplyUpdateIPlist, 0, false);    // Refresh list of IP's in units detected
         }

         private void SetRescanControls()
         {
             labRescan.Visible = false;
             labRescan.Invalidate();
             btnConnect.Enabled = false;
             btnSelectAll.Enabled = false;
             btnConnect.Invalidate();
             // Pumps pending messages so the hidden rescan link and the disabled buttons are drawn
             // before the scan request starts.
             Application.DoEvents();
         }

         /// <summary>
         /// Ignores its arguments and reads the result from `mn.GeneralConnection.UnitNames`. List
         /// items are key/value pairs whose `Key` holds the address that `AutoConnect` and
         /// `MultiConnect` parse, while `Value` is the text shown.
         /// </summary>
         private void ReplyUpdateIPlist(int intCount = -1, int ErrCode = 0, object Response = null)
         {
             if (mn.GeneralConnection.UnitNames.Count > 0)
             {
                 lstIPs.DataSource = mn.GeneralConnection.UnitNames;
                 lstIPs.ValueMember = "Key";
                 lstIPs.DisplayMember = "Value";
                 labUnits.Text = Language.Translate("Units found") + ".";
             }
             else
             {
                 labUnits.Text = Language.Translate("No units found") + ".";
             }

             labUnits.Invalidate();
             labUnits.Update();
             labRescan.Visible = true;

             // Going offline re-enables the list and resets the attempt counter. Only after that
             // are the two buttons turned back on.
             SetConnectControls(false);
             btnConnect.Enabled = true;
             btnSelectAll.Enabled = true;
             // The timer is restarted after every reply, found or not, so periodic rescans
             // continue.
             ReScan.Start();

             if (lstIPs.Items.Count > 0)
             {
                 labUnits.Text = Language.Translate("Units found") + ".";
                 // Auto-connect needs the saved setting, at least one listed unit and a first pass
                 // on this showing.
                 if (GeneralSettings.AutoConnect && blFirstShown)
                     AutoConnect();
             }
         }

         /// <summary>
         /// Automatically connects to the units used on the last session.
         /// </summary>
         private void AutoConnect()
         {
             int intSelected = 0;
             // Format: "192.168.1.100;192.168.1.101;192.168.1.101"
             string[] sIPaddressList = GeneralSettings.IPitems.Split(new char[]{';'});
             // `Split` always returns at least one element, so this check always passes. Whether
             // anything is selected depends on the matching loop below.
             if (sIPaddressList.Length > 0)
             {
                 // Make sure all is deselected.
                 for (int i = 0; i < lstIPs.Items.Count; i++)
                     lstIPs.SetSelected(i, false);

                 // Select matching items from the last session
                 for (int i = 0; i < lstIPs.Items.Count; i++)
                 {
                     KeyValuePair<string, string> lstItem = (KeyValuePair<string, string>)lstIPs.Items[i];
                     if (Array.IndexOf(sIPaddressList, lstItem.Key) >= 0)
                     {
                         lstIPs.SetSelected(i, true);
                         intSelected++;
                     }
                 }
                 
                 // Connect
                 if (intSelected > 0)
                 {
                     // Cleared before connecting so any further reply on this showing cannot start
                     // a second auto-connect.
                     blFirstShown = false;
                     StartConnect();
                 }
             }
         }

         /// <summary>
         /// Adjust number of SerialFrame instances to match the items selected.
        /// </summary>
         private void SetFrameInstances()
         {
             // Increase number of SerialFrame instances to match the items selected.
             while (lstIPs.SelectedItems.Count > mn.ScanFrames.Count)
                 mn.AddFrame(ConnectorType.Ethernet);

             // Reduce number of SerialFrame instances to match the items selected.
             while (lstIPs.SelectedItems.Count < mn.ScanFrames.Count)
                 mn.RemoveFrame(-1);   // Remove locator for last instance
         }

         private void btnConnect_Click(object sender, EventArgs e)
         {
             StartConnect();
         }

         /// <summary>
         /// Attempt to connect to the selected units.
         /// </summary>
         private void StartConnect()
         {
             // Works as a toggle. If any unit is connected, every frame is disconnected; otherwise
             // the selected units are connected. Any exception is reported through the status line
             // and not rethrown.
             try
             {
                 // Privilege is reset before every connect or disconnect.
                 mn.Privilege = 0;

                 // Neither path runs without a valid licence; the message shown depends on whether
                 // the product is registered.
                 if (mn.vClient.LicenseValid == true)
                 {
                     Cursor.Current = Cursors.WaitCursor;  // Hourglass cursor
                     if (mn.AnyConnected)
                     {
                         // Frames are disconnected from last to first.
                         for (int i = mn.ScanFrames.Count - 1; i >= 0; i--)
                             mn.ScanFrames[i].Disconnect(false, "");
                         SetConnectControls(false);
                     }
                     else
                         MultiConnect();

                     Cursor.Current = Cursors.Default;  // Reset normal pointer
                 }
                 else if (mn.vClient.ProductRegistered == true)
                     MessageBox.Show(Language.Translate("License has expired. A new one must be applied for."));
                 else
                     MessageBox.Show(Language.Translate("Evaluation period has expired. Please register product."));
             }
             catch (Exception ex)
             {
                 mn.UpdateStatusMsg("Connect_Click:" + ex.Message, 1);
             }
         }

         /// <summary>
         /// Connect multiple units.
         /// </summary>
         private void MultiConnect()
         {
             // Connects each selected item to the frame with the same index, records the
             // successful addresses in `IPitems` and requests a version object from each one that
             // connects. An empty selection only shows a message.
             try
             {
                 // Marks the selected items whose key is not a valid IPv4 address
                 bool[] blInvalid = new bool[lstIPs.SelectedItems.Count];
                 string strDelimiter = string.Empty;  // List delimiter. Empty to start off, then ";".
                 // Cleared first so that `IPitems` ends up holding only the addresses that connect
                 // on this run, which `AutoConnect` reuses next session.
                 GeneralSettings.IPitems = string.Empty;  // Reset list of IP addresses used.

                 // Check if at least one item selected
                 if (lstIPs.SelectedItems.Count > 0)
                 {
                     // Makes the frame count equal to the selection count, so index `i` always
                     // refers to a frame.
                     SetFrameInstances();

                     // Example: with three items selected, one invalid key and one failed connect,
                     // the counter drops from 3 to 1, and the single version reply brings it to 0.
                     intConnectionsTried = mn.ScanFrames.Count;
                     // Connect all selected items
                     int i = 0;
                     foreach (KeyValuePair<string, string> lstItem in lstIPs.SelectedItems)
                     {
                         string strIP = string.Empty;
                         if (IsIPv4(lstItem.Key, ref strIP))
                         {
                             // Every unit is contacted on the same fixed port, which is also
                             // saved.
                             int Port = 10001;
                             // blInvalid marks only items whose key failed IsIPv4. Those items
                             // are deselected after the loop.
                             blInvalid[i] = false;
                             if (mn.ScanFrames[i].Connect(Port, strIP, true, false) == true)  // Connect and open serial port
                             {
                                 // The saved single address and port are overwritten by each
                                 // success, so the last successful unit wins.
                                 Properties.Settings.Default.IPaddress = strIP;
                                 Properties.Settings.Default.Port = Port;
                                 Properties.Settings.Default.Save();
                                 mn.AnyConnected = true;
                                 GeneralSettings.IPitems += strDelimiter + strIP;  // Add to a list of IP numbers successfully connected with
                                 strDelimiter = ";";

                                 // The frame index travels with the request so
                                 // `ReturnVersionObject` can find the frame the reply belongs to.
                                 mn.ScanFrames[i].GetVersionOject(this, ReturnVersionObject, i, false); // Exctract and send version object to unit  
                             }
                             else
                             {
                                 if (mn.ScanFrames[i].ConnectionTimeout)
                                     MessageBox.Show(Language.Translate("Timeout sensor not found"), Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                 else
                                     MessageBox.Show(Language.Translate("Connection error") + " " + strIP, Language.Translate("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                                 intConnectionsTried--;
                                 // This covers the case where the final pending attempt fails
                                 // after earlier units have already replied: it ends the connect
                                 // as ReturnVersionObject does.
                                 if ((intConnectionsTried == 0) && mn.AnyConnected)
                                 {
                                     mn.ShowProfile();
                                     mn.SettingsEnabled = true;  // Enable next state
                                     this.Hide();
                                 }
                             }
                         }
                         else
                         {
                             blInvalid[i] = true;
                             intConnectionsTried--;
                         }
                         i++;
                     }

                     // Remove bogus IP addresses from list of selected items for next connect run.
                     // x counts selected items; the last goes first, so the earlier ones keep their place.
                     for (int x = i - 1; x >= 0; x--)
                     {
                         if (blInvalid[x])
                             lstIPs.SetSelected(lstIPs.SelectedIndices[x], false);
                     }

                     // Comms logging settings are copied and general settings saved only when at
                     // least one unit connected.
                     if (mn.AnyConnected)
                     {
                         // Update common comms library, used with thread handling of ethernet connections.
                         CommsCommonSettings.LogComms = GeneralSettings.LogComms;
                         CommsCommonSettings.CommsFilePath = GeneralSettings.LogPath;
                         GeneralSettings.Save(false, false);
                     }
                 }
                 else
                     MessageBox.Show(Language.Translate("No units selected!"));
             }
             catch (Exception ex)
             {
                 // Failures here are reported at a different status level from `StartConnect`
                 // failures.
                 mn.UpdateStatusMsg("Multi-connect error " + ex.Message, 3);
             }
         }

         /// <summary>
         /// Handles each version reply for frame `intCount`. A success logs the version, and the
         /// reply from frame 0 switches the controls online. A failure logs the error and
         /// disconnects that frame. Example: two frames connected give a counter of 2; the first
         /// reply makes it 1 and the second makes it 0, which ends the connect phase.
         /// </summary>
         public void ReturnVersionObject(int intCount = -1, int ErrCode = 0, object Response = null)
         {
             // Replies arrive on the comms thread; the screens change on the UI thread.
             if (InvokeRequired)
             {
                 BeginInvoke((MethodInvoker)delegate { ReturnVersionObject(intCount, ErrCode, Response); });
                 return;
             }
             if (ErrCode == 0) // success
             {
                 mn.UpdateStatusMsg(mn.ScanFrames[intCount].VersionStr, 1);
                 if (intCount == 0)  // Ensure only executed once
                     SetConnectControls(true);
             }
             else
             {
                 string strErrMessage = (string)Response;
                 mn.UpdateStatusMsg(Response + " " + mn.ScanFrames[intCount].ProductDetails.IP, 1);
                 // The frame stays in the list, unconnected, as after a failed connect, so the
                 // other frames keep the indexes their replies carry.
                 mn.ScanFrames[intCount].Disconnect(true, "");
                 // Recomputed from all frames, because disconnecting this one may have left none
                 // connected.
                 mn.AnyConnected = mn.ScanFrames.Exists(f => f.Connected);
             }

             intConnectionsTried--;
             // The check uses `<=` so the phase still ends if the counter has gone below zero.
             if ((intConnectionsTried <= 0) && mn.AnyConnected)
             {
                 // At least 1 unit connected and first unit has responded with the version object
                 mn.ShowProfile();
                 mn.SettingsEnabled = true;  // Enable next state
                 this.Hide();
             }
         }

         #endregion // Multi Connect



         /// <summary>
         /// Hilights found IP address for unit selection on connect.
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
         private void Connect_VisibleChanged(object sender, EventArgs e)
         {
            // On every showing the controls start offline and the auto-connect box mirrors the
            // saved setting.
            if (this.Visible)
            {
                blHidden = false;
                SetConnectControls(false);  // Be false until a good reply from a unit
                chkAuto.Checked = GeneralSettings.AutoConnect;
            }
            else
            {
                if (!blHidden)
                {
                    blHidden = true;
                    ReScan.Stop();
                }
            }
         }

         private void labRescan_Click(object sender, EventArgs e)
         {
            // A click on the rescan link starts a scan through the timer.
            ReScan.Scan();
         }

         private void labRescan_MouseHover(object sender, EventArgs e)
         {
             this.Cursor = Cursors.Hand;
         }

         private void labRescan_MouseLeave(object sender, EventArgs e)
         {
             this.Cursor = Cursors.Default;
         }

         /// <summary>
         /// Runs on load. Because `blFirstShown` is reset here, a new load may auto-connect again.
         /// Setting the combo index raises `SelectedIndexChanged` when the index changes, which
         /// saves the interval and passes it to the timer.
         /// </summary>
         private void Connect_Load(object sender, EventArgs e)
         {
             blFirstShown = true;
             labLocalIP.Text = CommFun.LocalIPAddress();
             cmbRescanInterval.SelectedIndex = GeneralSettings.AutoScanInterval;
             // A scan is started here only when the timer is not already running.
             if (!ReScan.Enabled)
               ReScan.ScanForUnits();
         }

         private void chkAuto_CheckedChanged(object sender, EventArgs e)
         {
             // Also fires when `Connect_VisibleChanged` sets the box, so a change there is saved
             // too. Unchecking forgets the saved addresses.
             GeneralSettings.AutoConnect = chkAuto.Checked;
             if (!chkAuto.Checked)
                 GeneralSettings.IPitems = string.Empty;
             GeneralSettings.Save(false, false);
         }

         private void cmbRescanInterval_SelectedIndexChanged(object sender, EventArgs e)
         {
             // The combo index is stored directly as the interval setting and passed to the timer.
             GeneralSettings.AutoScanInterval = (byte)cmbRescanInterval.SelectedIndex;
             GeneralSettings.Save(false, false);
             ReScan.SetScanInterval(GeneralSettings.AutoScanInterval);
         }

         /// <summary>
         /// Each press selects every item whose key is longer than one character and deselects the
         /// rest, so repeated presses leave the same selection.
         /// </summary>
         private void btnSelectAll_Click(object sender, EventArgs e)
         {
             // Toggle selects all units detected
             for (int i = 0; i < lstIPs.Items.Count; i++)
             {
                 var item = (KeyValuePair<string, string>)lstIPs.Items[i];
                 string strKey = item.Key;
                 if (strKey.Length > 1)
                 {
                     lstIPs.SetSelected(i, true);
                 }
                 else
                 {
                     lstIPs.SetSelected(i, false);
                 }
             }
         }
    }
}
