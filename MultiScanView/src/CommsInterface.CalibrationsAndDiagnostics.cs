/*
 * Wraps the text commands for reading and writing a sensor board and a scan controller as
 * asynchronous chains of calls. Each public method saves the caller's callback via CallBacks and
 * sends one command; the reply comes back to a private handler ending in an underscore, whose
 * intCount argument says which step or field the reply belongs to. A handler either stores the
 * value in a shared field and sends the next command in the chain, passing the step on, or ends
 * the chain with CallbackApp. Some writes depend on state left by earlier reads: SetSpan2,
 * SetZero2, SetAlarmHi2 and SetAlarmLo2 use the Channel2ConstituentIndex set by GetChannel2Source,
 * and GetCalibrationList uses the CalCount read by GetCalCount.
 */
using System;
using System.Data;
using weldaRix;

namespace MultiScanView
{
    public partial class CommsInterface : CommsAsyncClass
    {
        #region Settings data sets

        /// <summary>
        /// Recipe columns of the scan controller data set. Each name is the write template that
        /// SendCell uploads again, e.g. "TARG=: 1" for row 0 reads "TARG?1 1" and writes "TARG=1 1 5".
        /// </summary>
        private static readonly string[] ScanControllerColumns = { "PROD=:",
            "TARG=: 0", "ALRHI=: 0", "ALRLO=: 0", "ALEHI=: 0", "ALELO=: 0", "RNGHI=: 0", "RNGLO=: 0",
            "TARG=: 1", "ALRHI=: 1", "ALRLO=: 1", "ALEHI=: 1", "ALELO=: 1", "RNGHI=: 1", "RNGLO=: 1",
            "MPOS=:", "IPOS=:", "PPOS=:", "SPD=:", "VZCNT=: 0", "VZCNT=: 1" };

        /// <summary>
        /// Starts the same way as the scan controller read, by asking the sensor board for its
        /// recipe count, and hands the reply to GetSensorDataSet_ as step 1 on a fresh table.
        /// </summary>
        public void GetSensorDataSet(Object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cd = CallBacks(obj, outCall, intCount, confirmCommand);
            SettingsDatatable = new DataTable();
            CurrentSettingsRow = 0;
            ReadInt(this.SensorBoard, null, "CALCNT?", GetSensorDataSet_, 1, cd);
        }

        /// <summary>
        /// The table and both cursors are reset here, before the first read, because the step 2
        /// handler only moves them forward.
        /// </summary>
        public void GetScanControllerDataSet(Object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cd = CallBacks(obj, outCall, intCount, confirmCommand);
            SettingsDatatable = new DataTable();
            CurrentSettingsRow = 0;
            CurrentSettingsColumn = 0;
            ReadInt(this.ScanController, null, "CALCNT?", GetScanControllerDataSet_, 1, cd);
        }

        /// <summary>
        /// Step 1 gets the recipe count. Each step 2 reply fills one cell and reads the next
        /// column, then the next row, until SettingsRowCount rows are done.
        /// </summary>
        private void GetScanControllerDataSet_(int intCount = -1, int ErrCode = 0, Object Response = null)
        {
            CallDetails cd = new CallDetails();
            int intRowCount = 0;
            string strValue = String.Empty;

            switch (intCount)
            {
                case 1:
                    // On a good count the first cell read is sent; a failed read ends the chain at
                    // once with a receive timeout.
                    if (CollectData<int>(ref intRowCount, cd) >= 0)
                    {
                        // A count of zero still sends one cell read, because the row check only
                        // runs once that reply arrives.
                        SettingsRowCount = intRowCount;
                        ReadScanControllerCell(cd);
                    }
                    else
                    {
                        cd.ErrorCode = CommError.RECEIVE_TIMEOUT;
                        CallbackApp(cd);
                    }
                    break;
                case 2:
                    if (CollectData<string>(ref strValue, cd) >= 0)
                    {
                        // A failed cell read leaves that cell empty but still moves the cursors
                        // on, so one bad reply does not stop the walk.
                        AddValueToTable<string>(ref SettingsDatatable, CurrentSettingsRow, ScanControllerColumns[CurrentSettingsColumn], strValue);
                    }
                    // Columns run fastest: with 21 columns, the reply after row 0's last column
                    // moves to row 1, column 0.
                    if (++CurrentSettingsColumn == ScanControllerColumns.Length)
                    {
                        CurrentSettingsColumn = 0;
                        CurrentSettingsRow++;
                    }
                    // Each reply triggers exactly one further read, so only one command is ever
                    // outstanding in this chain.
                    if (CurrentSettingsRow < SettingsRowCount) { ReadScanControllerCell(cd); } else { CallbackApp(cd); }
                    break;
            }
        }

        private void ReadScanControllerCell(CallDetails cd)
        {
            // Splitting at ':' separates the command from any channel suffix; replacing '=' with
            // '?' turns the write template into its read form, with the row number placed between
            // the two parts.
            string[] astrHeading = ScanControllerColumns[CurrentSettingsColumn].Split(':');
            ReadStr(this.ScanController, null, astrHeading[0].Replace('=', '?') + (CurrentSettingsRow + INDEX_OFFSET).ToString() + astrHeading[1], GetScanControllerDataSet_, 2, cd);
        }

        #endregion

        #region Calibrations

        /// <summary>
        /// Reads the name of constituent 0 through GetConstituentName.
        /// </summary>
        public void GetConstiuent1(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            GetConstituentName(0, obj, outCall, intCount, confirmCommand);
        }

        /// <summary>
        /// Reads a constituent's name into Constituents.Details; index 3 uses its own TNAME command.
        /// </summary>
        public void GetConstituentName(sbyte bytIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The conditional covers only the command text; the index still goes as intCount, so
            // the reply handler knows which Details entry to fill.
            ReadStr(SensorBoard, null, (bytIndex == 3) ? "TNAME?" : "NAME?" + bytIndex.ToString(), GetConstituentName_, bytIndex, cllDetails, 1);
        }

        /// <summary>
        /// Reads which constituent channel 2 shows (CH2SRC?), then that constituent's name.
        /// </summary>
        public void GetChannel2Source(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadByte(SensorBoard, null, "CH2SRC?", GetChannel2Source_, 1, cllDetails);
        }
        /// <summary>
        /// Replies of 4 or more are outside the constituent indices handled here, so they end the
        /// chain without changing Channel2ConstituentIndex or reading a name.
        /// </summary>
        private void GetChannel2Source_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            byte bytResponse = 0;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<byte>(ref bytResponse, cllDetails) >= 0 && bytResponse < 4)
            {
                // Stored before the name read so the channel 2 setters use this index even if the
                // name read then fails.
                Channel2ConstituentIndex = bytResponse;
                ReadStr(SensorBoard, null, (bytResponse == 3) ? "TNAME?" : "NAME?" + bytResponse.ToString(), GetConstituentName_, bytResponse, cllDetails, 1);
                return;
            }
            CallbackApp(cllDetails);
        }
        private void GetConstituentName_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strName = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strName, cllDetails) >= 0)
            {
                // intCount carries the constituent index passed with the read, from
                // GetConstituentName or GetChannel2Source.
                Constituents.Details[intCount].Name = strName;
            }
            CallbackApp(cllDetails);
        }

        public void SetConstituentName(byte bytIndex, string strName, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            string strCom = "NAME=" + bytIndex.ToString() + " " + strName;
            // Index 3 replaces the whole command, since TNAME takes no index.
            if (bytIndex == 3) { strCom = "TNAME=" + strName; }
            WriteCmd(SensorBoard, null, strCom, DefaultReply, 0, cllDetails, 1);
        }

        public void GetCalIndex(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadInt(SensorBoard, null, "CAL?", GetCalInt_, 1, cllDetails);
        }

        public void GetMaxCal(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadInt(SensorBoard, null, "MXCAL?", GetCalInt_, 2, cllDetails);
        }

        public void GetCalCount(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadInt(SensorBoard, null, "CALCNT?", GetCalInt_, 3, cllDetails);
        }

        /// <summary>
        /// intCount picks the field: 1 CalIndex, 2 MaxCal, 3 CalCount.
        /// </summary>
        private void GetCalInt_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            int intResponse = 0;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<int>(ref intResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 1: CalIndex = intResponse; break;
                    case 2: MaxCal = intResponse; break;
                    case 3: CalCount = intResponse; break;
                }
            }
            CallbackApp(cllDetails);
        }

        public void GetProductName(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "PROD?" + intIndex.ToString(), GetProductName_, 1, cllDetails, 1);
        }
        private void GetProductName_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                ProdName = strResponse;
            }
            CallbackApp(cllDetails);
        }

        public void GetProductMaxLength(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The '*' form asks for the limits of the product name rather than a name.
            ReadStr(SensorBoard, null, "PROD?*", GetProductMaxLength_, 0, cllDetails, 1);
        }
        private void GetProductMaxLength_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                // A reply that is not a whole number sets error 2 for the caller, and TryParse
                // leaves ProdNameMax at 0.
                if (Int32.TryParse(strLimits, out ProdNameMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Rebuilds CalibrationList from PROD? for each of the CalCount calibrations, one reply at
        /// a time; intCount is the calibration number on the wire.
        /// </summary>
        public void GetCalibrationList(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Cleared before any read, so the list is empty when CalCount is 0 and partial if a
            // read fails part way.
            CalibrationList.Clear();
            if (CalCount > 0)
            {
                ReadStr(SensorBoard, null, "PROD?" + INDEX_OFFSET.ToString(), GetCalibrationList_, INDEX_OFFSET, cllDetails, 1);
                return;
            }
            CallbackApp(cllDetails);
        }
        private void GetCalibrationList_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strName = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strName, cllDetails) >= 0)
            {
                CalibrationList.Add(strName);
                // intCount runs from INDEX_OFFSET up to CalCount + INDEX_OFFSET - 1, so CalCount 3
                // sends three PROD? reads, one per reply.
                if (++intCount < CalCount + INDEX_OFFSET)
                {
                    ReadStr(SensorBoard, null, "PROD?" + intCount.ToString(), GetCalibrationList_, intCount, cllDetails, 1);
                    return;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Adds a calibration at the end; CalCount goes up when the unit accepts it.
        /// </summary>
        public void SetNewCal(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteCmd(SensorBoard, null, "NEWCAL", SetNewCal_, 0, cllDetails);
        }
        private void SetNewCal_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                // Counted locally on any readable reply rather than read again from the unit.
                CalCount++;
            }
            CallbackApp(cllDetails);
        }

        public void DeleteCal(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // intIndex goes to the unit as given; no local state such as CalCount or
            // CalibrationList changes here.
            WriteCmd(SensorBoard, null, "DELCAL=" + intIndex.ToString(), DefaultReply, 0, cllDetails);
        }

        public void SetCalName(int intIndex, string strName, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteCmd(SensorBoard, null, "PROD=" + intIndex.ToString() + " " + strName, DefaultReply, 0, cllDetails, 1);
        }

        public void SetSpan1(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Channel 0 is written directly; the channel 2 variants below put
            // Channel2ConstituentIndex in that place instead.
            WriteFloat(SensorBoard, null, "SPAN=" + intIndex.ToString() + " 0 ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetSpan2(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Uses whatever Channel2ConstituentIndex holds, so GetChannel2Source should have run
            // first to read the right constituent.
            WriteFloat(SensorBoard, null, "SPAN=" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetZero1(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "ZERO=" + intIndex.ToString() + " 0 ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetZero2(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "ZERO=" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetAlarmHi1(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "ALRHI=" + intIndex.ToString() + " 0 ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetAlarmHi2(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "ALRHI=" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetAlarmLo1(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "ALRLO=" + intIndex.ToString() + " 0 ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetAlarmLo2(int intIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "ALRLO=" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
        }

        #endregion

        #region Diagnostics

        public void SetRPMTarget(float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Unlike the read, this write targets no limits; the value goes out as a float.
            WriteFloat(SensorBoard, null, "RPMT=", fltValue, DefaultReply, 4, cllDetails);
        }

        /// <summary>
        /// Reads the RPM target as text (RPMT?), then its limits (RPMT?*) into RPMMin and RPMMax.
        /// </summary>
        public void GetRPMTarget(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "RPMT?", GetRPMTarget_, 1, cllDetails, 1);
        }
        private void GetRPMTarget_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                // Step 1 keeps the target as text and goes on to the limits read as step 2 on the
                // same handler.
                if (intCount == 1)
                {
                    RPMTarget = strResponse;
                    ReadStr(SensorBoard, null, "RPMT?*", GetRPMTarget_, 2, cllDetails, 1);
                    return;
                }
                // GetFloatLimits fills RPMMin and RPMMax from the limits reply; a reply it cannot
                // parse sets error 2.
                if (GetFloatLimits(strResponse, ref RPMMin, ref RPMMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        public void GetRPM(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "RPM?", GetDiagFloat_, 1, cllDetails);
        }

        public void GetBoardTemp(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "BTEMP?", GetDiagFloat_, 2, cllDetails);
        }

        public void GetSCanSpeed(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Scan speed and the end-of-scan values come from the scan controller, not the sensor
            // board.
            ReadFloat(ScanController, null, "SSPD?", GetDiagFloat_, 3, cllDetails);
        }

        /// <summary>
        /// Reads the time of the last scan (STIME?), then its sample count (SCNT?).
        /// </summary>
        public void GetDiagsEndOfScan(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "STIME?", GetDiagFloat_, 4, cllDetails);
        }

        /// <summary>
        /// Reads VCC, VP and VN with their limits, one reply at a time: steps 5 to 10.
        /// </summary>
        public void GetPSU(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "VCC?", GetDiagFloat_, 5, cllDetails);
        }

        /// <summary>
        /// intCount picks the field: 1 RPM, 2 BoardTemperature, 3 ScanSpeed, 4 ScanTime then
        /// SCNT?, 5/7/9 VCC/VP/VN then their limits (6/8/10). A failed read ends the chain.
        /// </summary>
        private void GetDiagFloat_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            // Even steps are limit replies in text; VCC leads to VP and VP to VN, and step 10 ends
            // the chain.
            if (intCount == 6 || intCount == 8 || intCount == 10)
            {
                if (CollectData<string>(ref strLimits, cllDetails) >= 0)
                {
                    // Step 6 fills the VCC limits, 8 the VP limits and 10 the VN limits.
                    bool blOK = (intCount == 6) ? GetFloatLimits(strLimits, ref VCCMin, ref VCCMax) : (intCount == 8) ? GetFloatLimits(strLimits, ref VPMin, ref VPMax) : GetFloatLimits(strLimits, ref VNMin, ref VNMax);
                    if (!blOK) { cllDetails.ErrorCode = 2; }
                    else if (intCount < 10) { ReadFloat(SensorBoard, null, (intCount == 6) ? "VP?" : "VN?", GetDiagFloat_, intCount + 1, cllDetails); return; }
                }
                CallbackApp(cllDetails);
                return;
            }
            // Odd steps and steps 1 to 4 carry a float; a failed read skips the switch and ends
            // the chain without a follow-up read.
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 1: RPM = fltResponse; break;
                    case 2: BoardTemperature = fltResponse; break;
                    case 3: ScanSpeed = fltResponse; break;
                    // ScanTime is set before SCNT? is sent, so a failed sample count read leaves a
                    // new time with the old count.
                    case 4: ScanTime = fltResponse; ReadInt(ScanController, null, "SCNT?", GetDiagsEndOfScan_, 1, cllDetails); return;
                    // Each voltage is stored, then its limits are read as the next even step on
                    // this same handler.
                    case 5: VCC = fltResponse; ReadStr(SensorBoard, null, "VCC?*", GetDiagFloat_, 6, cllDetails, 1); return;
                    case 7: VP = fltResponse; ReadStr(SensorBoard, null, "VP?*", GetDiagFloat_, 8, cllDetails, 1); return;
                    case 9: VN = fltResponse; ReadStr(SensorBoard, null, "VN?*", GetDiagFloat_, 10, cllDetails, 1); return;
                }
            }
            CallbackApp(cllDetails);
        }
        private void GetDiagsEndOfScan_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            int intResponse = 0;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<int>(ref intResponse, cllDetails) >= 0)
            {
                SampleCount = intResponse;
            }
            CallbackApp(cllDetails);
        }

        public void GetMotorStatus(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadByte(SensorBoard, null, "MSTAT?", GetDiagByte_, 1, cllDetails);
        }

        public void GetPSUStatus(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadByte(SensorBoard, null, "VSTAT?", GetDiagByte_, 2, cllDetails);
        }
        private void GetDiagByte_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            byte bytResponse = 0;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<byte>(ref bytResponse, cllDetails) >= 0)
            {
                // Step 1 is the motor status; any other step sets VSTAT.
                if (intCount == 1) { MotorStatus = bytResponse; } else { VSTAT = bytResponse; }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Reads the internal and external filter values (FILT?) into FilterArray.
        /// </summary>
        public void GetIntExtFilters(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloatArray(SensorBoard, null, "FILT?", GetIntExtFilters_, 1, cllDetails);
        }
        private void GetIntExtFilters_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Sized to FilterArray so the reply can fill every entry.
            float[] fltAry = new float[FilterArray.Length];
            CallDetails cllDetails = new CallDetails();
            if (CollectData(ref fltAry, cllDetails) >= 0)
            {
                // At most FilterArray.Length values are copied, so FilterArray keeps its size
                // whatever the reply length; on a failed read it keeps its old values.
                Array.Copy(fltAry, FilterArray, Math.Min(fltAry.Length, FilterArray.Length));
            }
            CallbackApp(cllDetails);
        }

        #endregion
    }
}
