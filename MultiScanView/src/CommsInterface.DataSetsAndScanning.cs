/*
 * Reads and writes settings tables for a sensor board and a scan controller over an asynchronous
 * command protocol, turns scanner mode and state codes into display text, and simulates a scanning
 * frame for demo connections. Each table transfer is a chain of callbacks. Every request names the
 * same private method and a step number, and the reply re-enters that method at that step.
 * CurrentSettingsRow, CurrentSettingsColumn and SettingsRowCount carry progress between calls.
 * Downloaded values are stored in SettingsDatatable under columns named "param:suffix", and
 * uploads split those names back into commands. In demo mode a timer moves a simulated carriage
 * between limits, switches from limit finding to auto scan and samples a constituent value into
 * zones, while writes go to a background worker that builds replies.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;

using weldaRix;
#endregion

namespace MultiScanView
{
    public partial class CommsInterface : CommsAsyncClass
    {
        /// <summary>
        /// Reading this property consumes it: the getter returns the stored flag and resets it to
        /// zero, so a value that is set once is seen by only one read.
        /// </summary>
        private byte _ScanFlag
        {
            get
            {
                byte ret = __ScanFlag;
                __ScanFlag = 0;
                return ret;
            }
            set { __ScanFlag = value; }
        }

        #region database helper functions
        /// <summary>
        /// Reply handler that downloads per-row sensor settings into SettingsDatatable. intCount is
        /// the step number, and each Read call passes the next step so that its reply comes back
        /// here. Step 1 takes the row count, steps 2 to 7 fetch PROD, ALRHI, ALRLO, SPAN, ZERO and
        /// OFSET for CurrentSettingsRow, and step 7 moves on to the next row or reports completion.
        /// </summary>
        private void GetSensorDataSet_(int intCount = -1, int ErrCode = 0, Object Response = null)
        {
            CallDetails cd = new CallDetails();
            int intRowCount = 0;
            string strProdName = String.Empty;
            string strValue = String.Empty;
            float fltZero = 0f;

            // Steps 2 to 6 request the next parameter even when the current reply could not be
            // collected, so a failed read only skips storing that one value and does not stop the
            // download.
            switch (intCount)
            {
                case 1:
                    // Only a failed row-count read aborts the whole download, and it is reported
                    // as a receive timeout.
                    if (CollectData<int>(ref intRowCount, cd) >= 0)
                    {
                        SettingsRowCount = intRowCount;
                        // Row numbers sent to the board are table indexes plus INDEX_OFFSET.
                        // CurrentSettingsRow is not reset here, so the download starts from
                        // whatever row it already holds.
                        ReadStr(this.SensorBoard, null, "PROD?" + (CurrentSettingsRow + INDEX_OFFSET).ToString(), GetSensorDataSet_, 2, cd);
                    }
                    else
                    {
                        cd.ErrorCode = CommError.RECEIVE_TIMEOUT;
                        CallbackApp(cd);
                    }
                    break;

                case 2:
                    if (CollectData<string>(ref strProdName, cd) >= 0)
                    {
                        // The column name keeps the command text, with the colon marking where
                        // SendCell inserts the row number. "PROD=:" splits into "PROD=" and an
                        // empty suffix, so it later uploads as "PROD=n value" for board row n.
                        AddValueToTable<string>(ref SettingsDatatable, CurrentSettingsRow, "PROD=:", strProdName);
                    }
                    ReadStr(this.SensorBoard, null, "ALRHI?" + (CurrentSettingsRow + INDEX_OFFSET).ToString() + " 0", GetSensorDataSet_, 3, cd);
                    break;

                case 3:
                    if (CollectData<string>(ref strValue, cd) >= 0)
                    {
                        // Round-trip example: "ALRHI=: 0" splits into "ALRHI=" and " 0", so the
                        // upload command for board row n is "ALRHI=n 0 value".
                        AddValueToTable<string>(ref SettingsDatatable, CurrentSettingsRow, "ALRHI=: 0", strValue);
                    }
                    ReadStr(this.SensorBoard, null, "ALRLO?" + (CurrentSettingsRow + INDEX_OFFSET).ToString() + " 0", GetSensorDataSet_, 4, cd);

                    break;

                case 4:
                    if (CollectData<string>(ref strValue, cd) >= 0)
                    {
                        AddValueToTable<string>(ref SettingsDatatable, CurrentSettingsRow, "ALRLO=: 0", strValue);
                    }
                    ReadStr(this.SensorBoard, null, "SPAN?" + (CurrentSettingsRow + INDEX_OFFSET).ToString() + " 0", GetSensorDataSet_, 5, cd);

                    break;

                case 5:
                    if (CollectData<string>(ref strValue, cd) >= 0)
                    {
                        AddValueToTable<string>(ref SettingsDatatable, CurrentSettingsRow, "SPAN=: 0", strValue);
                    }
                    ReadFloat(this.SensorBoard, null, "ZERO?" + (CurrentSettingsRow + INDEX_OFFSET).ToString() + " 0", GetSensorDataSet_, 6, cd);

                    break;

                case 6:
                    // ZERO is read as a float, so its column gets a float type, while the other
                    // parameters are stored as strings.
                    if (CollectData<float>(ref fltZero, cd) >= 0)
                    {
                        AddValueToTable<float>(ref SettingsDatatable, CurrentSettingsRow, "ZERO=: 0", fltZero);
                    }
                    ReadStr(this.SensorBoard, null, "OFSET?" + (CurrentSettingsRow + INDEX_OFFSET).ToString() + " 0", GetSensorDataSet_, 7, cd);

                    break;

                case 7:
                    if (CollectData<string>(ref strValue, cd) >= 0)
                    {
                        AddValueToTable<string>(ref SettingsDatatable, CurrentSettingsRow, "OFSET=: 0", strValue);
                    }
                    // Rows run from the current one up to SettingsRowCount - 1. When the last
                    // row's OFSET has been read, the sequence ends and the app callback fires with
                    // cd.
                    if (CurrentSettingsRow < SettingsRowCount - 1)
                    {
                        CurrentSettingsRow++;
                        ReadStr(this.SensorBoard, null, "PROD?" + (CurrentSettingsRow + INDEX_OFFSET).ToString(), GetSensorDataSet_, 2, cd);
                    }
                    else
                    {
                        CallbackApp(cd);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Uploads every row of SettingsDatatable to the scan controller, after clearing its stored
        /// settings with EECLR. A null or empty table reports a protocol timeout to the caller.
        /// </summary>
        public void UploadScanControllerDataSet(Object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cd = CallBacks(obj, outCall, intCount, confirmCommand);

            if (SettingsDatatable != null)
            {
                SettingsRowCount = SettingsDatatable.Rows.Count;

                if (SettingsRowCount > 0)
                {
                    // Row -1 and a column past the end make the first EECLR reply fall into the
                    // end-of-row branch of step 1. That branch sets column 0 and row 0 before any
                    // cell is sent. For example, with 3 columns the column is 4, which is not less
                    // than 2, so the row becomes 0 and CALCNT? is queried.
                    CurrentSettingsRow = -1;
                    CurrentSettingsColumn = SettingsDatatable.Columns.Count + 1;
                    WriteCmd(this.ScanController, null, "EECLR", UploadScanControllerDataSet_, 1, cd);
                }
                else
                {
                    cd.ErrorCode = CommError.RECEIVE_TIMEOUT;
                    CallbackApp(cd);
                }
            }
            else
            {
                cd.ErrorCode = CommError.RECEIVE_TIMEOUT;
                CallbackApp(cd);
            }
        }

        /// <summary>
        /// Reply handler for the controller upload. Step 1 follows every written command: it either
        /// sends the next cell of the current row or, at the row's last column, moves to the next
        /// row and asks with CALCNT? how many calibration banks exist. Step 2 compares that count
        /// with the row about to be written.
        /// </summary>
        private void UploadScanControllerDataSet_(int intCount = -1, int ErrCode = 0, Object Response = null)
        {
            CallDetails cd = new CallDetails();
            string Response_ = String.Empty;
            int mBank = 0;

            switch (intCount)
            {
                case 1:
                    if (CollectData<string>(ref Response_, cd) >= 0)
                    {
                        // With 3 columns, the replies to cells 0 and 1 send cells 1 and 2. The
                        // reply to cell 2 fails this test (2 < 2 is false) and advances the row.
                        if (CurrentSettingsColumn < SettingsDatatable.Columns.Count - 1)
                        {
                            CurrentSettingsColumn++;
                            SendCell(cd, this.ScanController, UploadScanControllerDataSet_);
                        }
                        else
                        {
                            CurrentSettingsColumn = 0;
                            CurrentSettingsRow++;
                            if (CurrentSettingsRow < SettingsDatatable.Rows.Count)
                            {
                                ReadInt(this.ScanController, null, "CALCNT?", UploadScanControllerDataSet_, 2, cd);
                            }
                            else
                            {
                                // All rows are written, so the caller's callback fires once, after
                                // the last cell's reply.
                                CallbackApp(cd);
                            }
                        }
                    }
                    else
                    {
                        // A reply that cannot be collected ends the upload at once with cd,
                        // leaving the row and column where they stopped.
                        CallbackApp(cd);
                    }
                    break;

                case 2:
                    if (CollectData<int>(ref mBank, cd) >= 0)
                    {
                        // Row r needs at least r + 1 banks. If there are fewer, NEWCAL is sent;
                        // the row is stepped back and the column is pushed past the end, so
                        // NEWCAL's reply, handled by step 1, advances to the same row again and
                        // repeats CALCNT?. This loops until enough banks exist. Example: writing
                        // row 2 with 2 banks sends NEWCAL; if CALCNT? then returns 3, cell 0 of
                        // row 2 is sent.
                        if (mBank < CurrentSettingsRow + 1)
                        {
                            CurrentSettingsRow--;
                            CurrentSettingsColumn = SettingsDatatable.Columns.Count + 1;
                            WriteCmd(this.ScanController, null, "NEWCAL", UploadScanControllerDataSet_, 1, cd);
                        }
                        else
                        {
                            // Enough banks exist, and CurrentSettingsColumn is 0 here, so the
                            // row's first cell goes out.
                            SendCell(cd, this.ScanController, UploadScanControllerDataSet_);
                        }
                    }
                    else
                    {
                        CallbackApp(cd);
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Same upload as UploadScanControllerDataSet, but addressed to the sensor board and
        /// continued by UploadSensorDataSet_. A null or empty table reports a receive timeout.
        /// </summary>
        public void UploadSensorDataSet(Object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cd = CallBacks(obj, outCall, intCount, confirmCommand);

            if (SettingsDatatable != null)
            {
                SettingsRowCount = SettingsDatatable.Rows.Count;

                if (SettingsRowCount > 0)
                {
                    CurrentSettingsRow = -1;
                    CurrentSettingsColumn = SettingsDatatable.Columns.Count + 1;
                    WriteCmd(this.SensorBoard, null, "EECLR", UploadSensorDataSet_, 1, cd);
                }
                else
                {
                    cd.ErrorCode = CommError.RECEIVE_TIMEOUT;
                    CallbackApp(cd);
                }
            }
            else
            {
                cd.ErrorCode = CommError.RECEIVE_TIMEOUT;
                CallbackApp(cd);
            }
        }

        /// <summary>
        /// Sensor-board twin of UploadScanControllerDataSet_. Step 1 does the same cell and row
        /// advance, and step 2 does the same bank check with CALCNT? and NEWCAL.
        /// </summary>
        private void UploadSensorDataSet_(int intCount = -1, int ErrCode = 0, Object Response = null)
        {
            CallDetails cd = new CallDetails();
            string Response_ = String.Empty;
            int mBank = 0;

            switch (intCount)
            {
                case 1:
                    if (CollectData<string>(ref Response_, cd) >= 0)
                    {
                        if (CurrentSettingsColumn < SettingsDatatable.Columns.Count - 1)
                        {
                            CurrentSettingsColumn++;
                            SendCell(cd, this.SensorBoard, UploadSensorDataSet_);
                        }
                        else
                        {
                            CurrentSettingsColumn = 0;
                            CurrentSettingsRow++;
                            if (CurrentSettingsRow < SettingsDatatable.Rows.Count)
                            {
                                ReadInt(this.SensorBoard, null, "CALCNT?", UploadSensorDataSet_, 2, cd);
                            }
                            else
                            {
                                CallbackApp(cd);
                            }
                        }
                    }
                    else
                    {
                        CallbackApp(cd);
                    }
                    break;

                case 2:
                    if (CollectData<int>(ref mBank, cd) >= 0)
                    {
                        // As in the controller upload, NEWCAL's reply returns through step 1,
                        // which moves back to the same row and checks the bank count again.
                        if (mBank < CurrentSettingsRow + 1)
                        {
                            CurrentSettingsRow--;
                            CurrentSettingsColumn = SettingsDatatable.Columns.Count + 1;
                            WriteCmd(this.SensorBoard, null, "NEWCAL", UploadSensorDataSet_, 1, cd);
                        }
                        else
                        {
                            SendCell(cd, this.SensorBoard, UploadSensorDataSet_);
                        }
                    }
                    else
                    {
                        CallbackApp(cd);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds one write command from the cell at CurrentSettingsRow and CurrentSettingsColumn
        /// and sends it to Board with step 1, so the reply returns to ReturnMethod at step 1. A row
        /// past the end of the table ends the sequence with the callback instead.
        /// </summary>
        private void SendCell(CallDetails cd, byte Board, RecProcess ReturnMethod)
        {
            string strHeading;

            string strParameter = string.Empty;

            string strCellText = String.Empty;

            if (CurrentSettingsRow < SettingsDatatable.Rows.Count)
            {
                strHeading = SettingsDatatable.Columns[CurrentSettingsColumn].ColumnName;
                // Column names must contain a colon: the text before it is the parameter and the
                // text after it is the suffix. For "SPAN=: 0", row index 2 and cell "5", the
                // command is "SPAN=" followed by (2 + INDEX_OFFSET), then " 0 5".
                string[] astrHeading = strHeading.Split(':');     //Split the command string into its parts
                strParameter = astrHeading[0];
                string strSuffix = astrHeading[1];
                strCellText = SettingsDatatable.Rows[CurrentSettingsRow][CurrentSettingsColumn].ToString();
                WriteCmd(Board, null, strParameter + (CurrentSettingsRow + INDEX_OFFSET).ToString() + strSuffix + " " + strCellText, ReturnMethod, 1, cd);
            }
            else
            {
                CallbackApp(cd);
            }
        }

        /// <summary>
        /// Sets one cell, creating the column and any missing rows first, and returns false instead
        /// of throwing on any failure. A new column takes the runtime type of tValue, so a null
        /// value throws at GetType and returns false without changing the table.
        /// </summary>
        private bool AddValueToTable<T>(ref DataTable dtLocal, int RowNum, String ColumnName, T tValue)
        {
            try
            {
                Type type = tValue.GetType();
                if (!dtLocal.Columns.Contains(ColumnName))        //  only if the column is not already present.  Avoids duplicates at risk of creation errors.
                {
                    dtLocal.Columns.Add(new DataColumn(ColumnName, type));
                }
                // Rows are appended one at a time up to RowNum. Writing row 3 into an empty table
                // creates rows 0 to 3, and the earlier rows hold DBNull until they are set.
                while (dtLocal.Rows.Count < RowNum + 1)                                 // add rows until we reach required row number
                {
                    DataRow iDataRow = dtLocal.NewRow();
                    dtLocal.Rows.Add(iDataRow);
                }

                dtLocal.Rows[RowNum][ColumnName] = tValue;
                // AcceptChanges marks every row unchanged after each write, so the table keeps no
                // pending row states.
                dtLocal.AcceptChanges();                

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Only the scan controller id installs a handler, ScanDataLoop; any other value leaves
        /// sdHandler as it was.
        /// </summary>
        public void SetPollRoutineHandler(int OBJ)
        {
            switch (OBJ)
            {

                case DEFS.SCAN_CONTROLLER:
                    sdHandler = ScanDataLoop;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Translates ScanControl and ScanState into mode and state text through the ref
        /// parameters, and sets ScanReady, ParkReceived and ActiveScanFlag to match the mode.
        /// Branches that set no text, such as SCAN_PAUSE or unlisted fixed-scan states, leave the
        /// caller's strings unchanged.
        /// </summary>
        public void GetScanMode(ref string strMode, ref string strState)
        {
            switch (ScanControl)
            {
                case InterfaceDefs.SCAN_LIMITS:
                    strMode = Language.Translate("Scanning Limits");
                    switch (ScanState)
                    {
                        case 0:
                            strState = Language.Translate("Initialise Limits");
                            break;
                        case 1:
                        case 2:
                            strState = Language.Translate("Scan Motor Limit");
                            break;
                        case 3:
                        case 4:
                            strState = Language.Translate("Scan Idler Limit");
                            break;
                        case 5:
                            strState = Language.Translate("Scan Home");
                            break;
                        default:
                            // Unknown limit states are reported with their number, so state 9
                            // gives the translated "State", then " 9 ", then the translated
                            // "unknown".
                            strState = Language.Translate("State") + " " + ScanState.ToString() + " " + Language.Translate("unknown");
                            break;
                    }
                    // Limit finding counts as an active scan that is not yet ready, and it clears
                    // ParkReceived.
                    ScanReady = false;
                    ParkReceived = false;
                    ActiveScanFlag = true;
                    break;
                case InterfaceDefs.SCAN_IDLE:
                    strMode = Language.Translate("Scanner Idle");
                    ScanReady = false;
                    ActiveScanFlag = false;
                    strState = Language.Translate("Online");
                    break;
                case InterfaceDefs.SCAN_FIXED:
                    strMode = Language.Translate("Fixed Scan");
                    switch (ScanState)
                    {
                        case 3:
                            strState = Language.Translate("Scan In");
                            break;
                        case 4:
                            strState = Language.Translate("End of Scan Out");
                            break;
                        case 5:
                            strState = Language.Translate("Scan Out");
                            break;
                        case 6:
                            strState = Language.Translate("End of Scan In");
                            break;
                        default:
                            break;
                    }
                    ParkReceived = false;
                    ActiveScanFlag = true;
                    break;
                case InterfaceDefs.SCAN_AUTO:
                    strMode = Language.Translate("Auto Scan");
                    switch (ScanState)
                    {
                        case 1:
                            strState = Language.Translate("Scan Home");
                            break;
                        case 2:
                        case 3:
                            strState = Language.Translate("Find Motor Edge");
                            break;
                        case 4:
                        case 5:
                            strState = Language.Translate("Scan Out");
                            break;
                        case 6:
                        case 7:
                            strState = Language.Translate("Scan In");
                            break;
                        default:
                            strState = ScanState.ToString() + " " + Language.Translate("unknown");
                            break;
                    }
                    ParkReceived = false;
                    ActiveScanFlag = true;
                    break;
                case InterfaceDefs.SCAN_MANUAL:
                    strMode = Language.Translate("Manual");
                    ActiveScanFlag = false;
                    ScanReady = false;
                    break;
                case InterfaceDefs.SCAN_PAUSE:
                    ScanReady = false;
                    break;
                case InterfaceDefs.SCAN_PARK_DELAY:
                    strMode = Language.Translate("Scan Parking");
                    switch (ScanState)
                    {
                        case 0:
                            strState = string.Empty;          // park commenced transient state
                            break;
                        case 12:
                            strState = Language.Translate("Sensor Error");
                            break;
                        case 13:
                            strState = Language.Translate("Web Error");
                            break;
                        case 14:
                            strState = Language.Translate("Limit Error");
                            break;
                        default:
                            strState = ScanState.ToString() + " " + Language.Translate("unknown");
                            break;
                    }
                    ScanReady = false;
                    ActiveScanFlag = false;
                    break;
                case InterfaceDefs.SCAN_PARKING:
                    strMode = Language.Translate("Scan Parking");
                    switch (ScanState)
                    {
                        case 0:
                            strState = string.Empty;   // park finished transient state
                            break;
                        case 12:
                            strState = Language.Translate("Sensor Error");
                            break;
                        case 13:
                            strState = Language.Translate("Web Error");
                            break;
                        case 14:
                            strState = Language.Translate("Limit Error");
                            break;
                        default:
                            strState = ScanState.ToString() + " " + Language.Translate("unknown");
                            break;
                    }
                    ScanReady = false;
                    // Only the parking mode sets ParkReceived. Limit, fixed and auto scanning
                    // clear it, while idle, manual, pause and park-delay leave it untouched.
                    ParkReceived = true;
                    break;
            }
            // The status labels are refreshed only when either status word changed since the last
            // call. A change in state text alone therefore reaches neither strScanStatus nor the
            // display.
            if (SavedSensorStatus != SensorStatus || SavedScanCtrlStatus != ScanCtrlStatus)
            {
                SavedSensorStatus = SensorStatus;
                SavedScanCtrlStatus = ScanCtrlStatus;
                // Sensor text: any SENSOR_ERRORS bit in SensorStatus gives Error; otherwise the
                // SENSOR_ONLINE bit of ScanCtrlStatus decides between Offline and Online.
                if ((SensorStatus & DEFS.SENSOR_ERRORS) > 0)
                {
                    strSensorStatus = Language.Translate("Error");
                }
                else if ((ScanCtrlStatus & DEFS.SENSOR_ONLINE) == 0)
                {
                    strSensorStatus = Language.Translate("Offline");
                }
                else
                {
                    strSensorStatus = Language.Translate("Online");
                }
                // The scan label shows the state text only when the low 16 bits of ScanCtrlStatus
                // equal SENSOR_ONLINE exactly. Any other bit set in that range shows Error.
                if ((ScanCtrlStatus & 0xffff) == DEFS.SENSOR_ONLINE)
                {
                    strScanStatus = strState;
                }
                else
                {
                    strScanStatus = Language.Translate("Error");
                }
                DisplayStatusMessage(strSensorStatus, (byte)StatLabs.Status, false);
                DisplayStatusMessage(strScanStatus, (byte)StatLabs.ScanResult, false);
            }
        }


        /// <summary>
        /// The event for when data is requested in Demo mode 
        /// </summary>
        public event DemoDateReceivedHandler DemoDataReceived
        {
            // Subscribers are kept in demoDataReceived; Connect adds DemoPort_DataReceived here
            // for demo connections.
            add { demoDataReceived += value; }
            remove { demoDataReceived -= value; }
        }


        public ushort ReadBufferSize { get; set; }

        /// <summary>
        /// Starts the simulated carriage only if the timer is not already running, which also keeps
        /// the Elapsed handler from being attached twice. The step per tick is the frame length
        /// divided by the number of ticks in one traverse. A frame of 3000, traverse time of 30000
        /// and resolution of 100 give 300 ticks and an increment of 10. The int cast drops any
        /// fraction.
        /// </summary>
        private void StartFrame()
        {
            if (!ScanningFrame.Enabled)
            {
                _PositionIncrement = (int)(_FrameLength / ((float)_TimeToTraverse / (float)_PositionResolution));
                ScanningFrame.AutoReset = true;
                // The tick interval is _PositionResolution milliseconds, because
                // System.Timers.Timer intervals are in milliseconds.
                ScanningFrame.Interval = _PositionResolution;
                ScanningFrame.Elapsed += ScanningFrame_Elapsed;
                ScanningFrame.Start();
                // ResetFrame runs after Start and sets the direction, mode and edge limits for the
                // first pass.
                ResetFrame();
            }
        }

        private void StopFrame()
        {
            if (ScanningFrame.Enabled)
            {
                ScanningFrame.Stop();
                ScanningFrame.Elapsed -= ScanningFrame_Elapsed;
                // Stopping detaches the handler, so a later StartFrame attaches it exactly once,
                // and it reports the scanner as idle.
                _ScanControl = InterfaceDefs.SCAN_IDLE;
            }
        }

        /// <summary>
        /// Puts the simulation back into limit finding, heading towards position 0 with both edges
        /// marked unknown. _WebFar and _WebNear keep these starting limits until the far limit
        /// replaces _WebFar with _IdlerEdge and the near limit replaces _WebNear with _MotorEdge.
        /// </summary>
        private void ResetFrame()
        {
            _Direction = -1;     // direction to move sensor 
            _ScanControl = InterfaceDefs.SCAN_LIMITS;    // scanner control to initialise to limits.
            _ScanState = 5;      // state to move to mechanical home.
            _IdlerEdgeFound = false;
            _MotorEdgeFound = false;
            _WebFar = 2700;             // recipe parameter on scanner  measure from -3 to 97%
            _WebNear = -1000;               //  recipe parameter on scanner change from 3 to 100%.
        }

        /// <summary>
        /// One tick of the simulated carriage. The limit checks use the position reached on the
        /// previous tick, and the position moves one increment afterwards, so the carriage can pass
        /// a limit by up to one increment before it turns.
        /// </summary>
        private void ScanningFrame_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //  keep in mind traverse length is determined by the cariage not the zero edges.
            if (_Position >= _FrameLength)    //  when the mechanical limit reached
            {
                _Direction = -1;            //  go backwards

                _ScanState = 2;             //  find biggest idler edge

                _IdlerLimitSwitch = true;   //  signal an endless that the cariage home found.

                // Reaching the far mechanical limit sets _WebFar to _IdlerEdge. The near-limit
                // branch below takes that equality as the sign that a full limit pass is done.
                _WebFar = _IdlerEdge;
            }
            else if (_Position <= 0)
            {
                _Direction = 1;

                _ScanState = 4;

                _MotorLimitSwitch = true;

                // Limit finding ends here. Auto scan starts between _MotorEdge and _IdlerEdge,
                // split into _Zones1 zones, with the first marker halfway through zone 0. Example:
                // edges of 100 and 2700 with 10 zones give an interval of 260 and a first marker
                // at 230.
                if (_WebFar == _IdlerEdge)       //  idler edge found
                {
                    _WebNear = _MotorEdge;       //  how far we can go without obstruction.

                    _ScanControl = InterfaceDefs.SCAN_AUTO;

                    _ScanState = 5;

                    ZoneInterval = (_WebFar - _WebNear) / _Zones1;

                    ZoneMarker = _WebNear + ZoneInterval / 2;

                    intZoneIndex = 0;
                }
            }
            else
            {
                _MotorLimitSwitch = false;

                _IdlerLimitSwitch = false;

                // Inside the frame, the web edges reverse the carriage. At _WebFar it turns back
                // in state 7 with flag 1, and at _WebNear it turns forward in state 5 with flag 2.
                // The first read of _ScanFlag clears it.
                if (_Position >= _WebFar)       //  idler edge found
                {
                    _Direction = -1;

                    _ScanState = 7;       //  scan edge

                    _ScanFlag = 1;          //  move zone sample.

                }
                else if (_Position <= _WebNear)       //  if we have reached motor edge
                {
                    _Direction = 1;

                    _ScanFlag = 2;         //  move zone sample

                    _ScanState = 5;        // scan dege

                }
                else if (_ScanState == 7 || _ScanState == 5)
                {
                    UpdateSample();
                }
            }

            _Position += _PositionIncrement * _Direction;          //  slide the disk to the side of travel.

        }

        /// <summary>
        /// Records the current constituent value into the zone at intZoneIndex when the carriage
        /// crosses ZoneMarker, then moves the marker one interval in the direction of travel.
        /// Forward, with edges of 100 and 2700 and 10 zones, markers 230 to 2310 fill zones 0 to 8,
        /// and the marker stops at 2570 with the index at 9. Backward, crossing 2570 fills zone 9,
        /// and the run continues down to marker 490, which fills zone 1 and leaves the marker at
        /// 230 for the next forward pass.
        /// </summary>
        private void UpdateSample()
        {
            if (_Direction == 1)     //  if direction is positive 
            {
                if (_Position > ZoneMarker && ZoneMarker <= _WebNear + (_Zones1 - 1) * ZoneInterval)
                {
                    // record sample and advance marker and zone index
                    ZoneArray[intZoneIndex] = Calibrations[_CalIndex].Constituent[0].Value;

                    ZoneMarker += ZoneInterval;

                    // Capping the increment keeps intZoneIndex at most _Zones1 - 1, so the next
                    // forward write cannot index past the last zone.
                    if (intZoneIndex < _Zones1 - 1)
                    {
                        intZoneIndex++;
                    }
                }
            }
            else
            {
                if (_Position < ZoneMarker && ZoneMarker >= _WebNear + ZoneInterval)       // direction negative
                {
                    ZoneArray[intZoneIndex] = Calibrations[_CalIndex].Constituent[0].Value;

                    if (intZoneIndex > 0)
                    {
                        intZoneIndex--;
                    }

                    ZoneMarker -= ZoneInterval;
                }
            }
        }

        /// <summary>
        /// Sets the limit-switch flags from the position and turns the carriage at either
        /// mechanical limit, but changes neither mode nor state the way ScanningFrame_Elapsed does.
        /// </summary>
        private void StateMachive()
        {
            if (_Position >= _FrameLength)    //  when the edge found then stop and signal the scanner.
            {
                _Direction = -1;
                _IdlerLimitSwitch = true;               
            }
            else if (_Position <= 0)
            {
                _Direction = 1;
                _MotorLimitSwitch = true;               
            }
            else
            {
                _MotorLimitSwitch = false;
                _IdlerLimitSwitch = false;
            }
        }

        /// <summary>
        /// Builds the demo unit list after DisconnectRequest(false). Each entry pairs its index as
        /// text with "name - serial", both taken from ConUnitNames and ConSerialNumbers at the same
        /// index, so ConSerialNumbers needs at least as many entries. Timeouts are set to be
        /// ignored first, and the callback fires once the list is filled.
        /// </summary>
        public void GetDemoUnitNames(Object obj = null, RecProcess outCall = null, int intCount = 0, bool ConfirmCommand = false)
        {
            IngnoreTimeout = true;

            CallDetails cd = CallBacks(obj, outCall, intCount, ConfirmCommand);

            UnitNames.Clear();

            DisconnectRequest(false);

            for (int i = 0; i < ConUnitNames.Length; i++)
            {
                UnitNames.Add(new KeyValuePair<string, string>(i.ToString(), ConUnitNames[i] + " - " + ConSerialNumbers[i]));
            }

            CallbackApp(cd);
        }
        /// <summary>
        /// Connects only once: when already connected it returns true without initialising again.
        /// It first makes sure a calibration and a recipe exist. Only the demo connection type is
        /// set up here; for any other type the result is the current Connected value.
        /// </summary>
        public bool Connect(int UnitNumber, bool Ping = true)
        {
            if (!this.Connected)
            {
                InitUnit();

                UnitID = UnitNumber;

                if (ConnectionType == ConnectorType.Demo)
                {
                    try
                    {
                        PollEnabled = Ping;
                        // Demo writes go to Write, which hands them to the background worker
                        // created at the end of this block.
                        this.DemoWrite = Write;

                        DemoDataReceived += new DemoDateReceivedHandler(DemoPort_DataReceived);
                        RequestList.Clear();
                        Connected = true;
                        blDisconnecting = false;
                        ClearBuffers();
                        SD_Timer.Start();

                        Connection.ID = UnitNumber.ToString();

                        // The shared count of connected units goes up once per demo connect that
                        // reaches this point.
                        CommsCommonSettings.NoOfUnitsConnected++;

                        SetUpDemoWriteWorker();
                    }
                    catch (Exception ex)
                    {
                        // Any exception during setup is shown as an error, sets ConnectionTimeout
                        // and returns false.
                        DisplayStatusMessage(CommFun.Translate("Opening  Demo") + ":" + ex.GetType().Name + " " + ex.Message,     (byte)StatLabs.Error, true);
                        ConnectionTimeout = true;
                        return false;
                    }
                }
            } 
            return Connected;
        }

        /// <summary>
        /// A new worker is created on each demo connect. Process_Write_Request builds the reply on
        /// a thread-pool thread, and Write_Request_Completed receives it.
        /// </summary>
        private void SetUpDemoWriteWorker()
        {
            bgndWrite = new BackgroundWorker();
            bgndWrite.WorkerSupportsCancellation = false;
            bgndWrite.WorkerReportsProgress = false;
            bgndWrite.DoWork += Process_Write_Request;
            bgndWrite.RunWorkerCompleted += Write_Request_Completed;
        }

        /// <summary>
        /// Adds one calibration and one recipe when the lists are empty, so a demo unit has at
        /// least one of each to read.
        /// </summary>
        private void InitUnit()
        {
            if (Calibrations.Count == 0)
            {
                AddCal();
            }
            if(Recipes.Count == 0)
            { 
                AddReipe();
            }

        }

        private void AddCal()
        {
            // Numbering starts at 1: the new entry gets the list count plus one, and that number
            // is also stored in _CalCount.
            _CalCount = Calibrations.Count + 1;

            _CalStruct Cal = new _CalStruct(_CalCount, _CEN);

            Calibrations.Add(Cal);
        }

        private void AddReipe()
        {
            // Recipes are numbered the same way, starting at 1 from the current count.
            _RecipeCount = Recipes.Count + 1;

            _Recipe Recipe = new _Recipe(_RecipeCount);

            Recipes.Add(Recipe);
        }

        /// <summary>
        /// Packs the message with its offset and length for the worker. A write that arrives while
        /// the worker is busy is not started, and it is not queued or retried here.
        /// </summary>
        public void Write(Byte[] bytMessage, int intOffset, int intLength)
        {
            Tuple<byte[],int, int> tuple= Tuple.Create(bytMessage,intOffset,intLength);
            if (!bgndWrite.IsBusy)
            {
                bgndWrite.RunWorkerAsync(tuple);
            }

        }

        private void Process_Write_Request(object sender, DoWorkEventArgs e)
        {
            Tuple<byte[], int, int> tuple = e.Argument as Tuple<byte[], int, int>;
            byte[] bytReply = new byte[255];

            // The reply depends on the first byte. Below 0x10 the message is parsed as binary;
            // otherwise the whole array, not only the offset and length range, is decoded as UTF-8
            // text.
            if (tuple.Item1[0] < 0x10)              // this is binary command.
            {
                bytReply = ParseBinaryMessage(tuple.Item1);
            }
            else
            {
                string sReq = System.Text.Encoding.UTF8.GetString(tuple.Item1);
                bytReply = ParseAsciiMessage(sReq);
            }
            // The reply becomes the worker result, which is passed to Write_Request_Completed.
            e.Result = bytReply;
        }
    }

}
