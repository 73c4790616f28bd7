/*
 * Reads and writes sensor-board settings and the limits the board reports for them. The settings
 * are precision, constituent units, names and enable mask, span, zero, damping, alarm levels and
 * offset. Each public method turns its caller arguments into a CallDetails with CallBacks, then
 * sends a query or command through ReadStr, ReadFloat, ReadByte, WriteCmd or WriteFloat. Each
 * query names a private handler to run on the reply, and each write names DefaultReply. Every
 * private handler passes a new CallDetails to CollectData, treats a negative result as failure,
 * stores the value only on success, and ends with CallbackApp, so the caller is called back even
 * when nothing was stored. The integer given to the read call comes back as the handler's
 * intCount, which some handlers use as a constituent index or an encoded argument.
 */
using System;
using System.Linq;
using weldaRix;
using SettingsHandler;

namespace MultiScanView
{
    public partial class CommsInterface: CommsAsyncClass
    {
        /// <summary>
        /// When A_Minus_B of VersionStr and "3.06a" is zero or more, the board is asked with DIG?.
        /// Otherwise Precision is copied from GeneralSettings and the caller is called back at
        /// once, with no device traffic. The 2 passed to ReadByte arrives as intCount in
        /// ReturnPrecision and selects its byte-reading branch.
        /// </summary>
        public void GetPrecision(object obj = null, RecProcess outCall = null, int intCount = 0, bool ConfirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, ConfirmCommand);
            if (CommsCommonSettings.A_Minus_B(VersionStr, "3.06a") >= 0)
            {
                ReadByte(DEFS.SENSOR_BOARD, null, "DIG?", ReturnPrecision, 2, cllDetails);
                return;
            }
            Precision = GeneralSettings.Precision;
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Handles the DIG? reply. With intCount 2, as GetPrecision sends, the reply is collected
        /// as a byte. Only intCount 1 takes the string path, which also saves the value. Either way
        /// Precision is assigned before CallbackApp runs.
        /// </summary>
        private void ReturnPrecision(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails cllDetails = new CallDetails();
            byte bytPrecision = 0;
            string strResponse = string.Empty;
            if (intCount == 1)
            {
                // The reply is collected as a string here, yet the value is taken from
                // cllDetails.DataStructure. The saved setting is only updated when collection
                // succeeded.
                bool blFailed = CollectData<string>(ref strResponse, cllDetails) < 0;
                bytPrecision = (byte)cllDetails.DataStructure;
                if (!blFailed)
                {
                    GeneralSettings.Precision = bytPrecision;
                    GeneralSettings.Save(false, false);
                }
            }
            else if (CollectData<byte>(ref bytPrecision, cllDetails) < 0)
            {
                // On a failed byte read, Precision falls back to the saved setting rather than to
                // whatever bytPrecision holds after the failed collection.
                bytPrecision = GeneralSettings.Precision;
            }
            Precision = bytPrecision;
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Uses the same version gate as GetPrecision. Newer firmware is queried with DIG?* and the
        /// reply is parsed by GetPrecisionLimits_. Otherwise PrecisionLimit is fixed at 0 to 3 and
        /// the caller is called back directly.
        /// </summary>
        public void GetPrecisionLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool ConfirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, ConfirmCommand);
            if (CommsCommonSettings.A_Minus_B(VersionStr, "3.06a") >= 0)
            {
                ReadStr(DEFS.SENSOR_BOARD, null, "DIG?*", GetPrecisionLimits_, 0, cllDetails, 1);
                return;
            }
            PrecisionLimit.Min = 0f;
            PrecisionLimit.Max = 3f;
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Parses the DIG?* reply into PrecisionLimit.Min and Max through GetFloatLimits. An
        /// unparseable reply sets ErrorCode 2, the code every limit handler here uses for that
        /// case. A failed collection skips parsing and leaves the limits as they were.
        /// </summary>
        private void GetPrecisionLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strMinMax = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strMinMax, cllDetails) >= 0)
            {
                if (GetFloatLimits(strMinMax, ref PrecisionLimit.Min, ref PrecisionLimit.Max) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Index 3 uses the separate TUNITS? query, while any other index is appended to UNITS?. So
        /// bytIndex 1 gives "UNITS?1" and 3 gives "TUNITS?". bytIndex is passed through as the
        /// handler's intCount, so the reply lands in the matching Constituents.Details entry.
        /// </summary>
        public void GetConstituentUnits(sbyte bytIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool ConfirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, ConfirmCommand);
            string strUnits = (bytIndex == 3) ? "TUNITS?" : "UNITS?" + bytIndex.ToString();
            ReadStr(DEFS.SENSOR_BOARD, null, strUnits, GetConstituentUnits_, bytIndex, cllDetails, 1);
        }
        /// <summary>
        /// Stores the reply as the units of Constituents.Details[intCount]. If collection failed,
        /// that entry keeps its old units and CallbackApp still runs.
        /// </summary>
        private void GetConstituentUnits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strUnits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strUnits, cllDetails) >= 0)
            {
                Constituents.Details[intCount].Units = strUnits;
            }
            if (cllDetails != null) { CallbackApp(cllDetails); }
        }

        /// <summary>
        /// Builds "UNITS=&lt;index&gt; &lt;name&gt;", so index 2 with "ppm" gives "UNITS=2 ppm".
        /// Index 3 is replaced by "TUNITS=&lt;name&gt;", which carries no index. The reply goes to
        /// DefaultReply, so Constituents is not updated here; GetConstituentUnits reads the value
        /// back.
        /// </summary>
        public void SetConstituentUnits(byte bytIndex, string strName, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            string strCom = "UNITS=" + bytIndex.ToString() + " " + strName;
            if (bytIndex == 3) { strCom = "TUNITS=" + strName; }
            WriteCmd(SensorBoard, null, strCom, DefaultReply, 0, cllDetails, 1);
        }

        /// <summary>
        /// Reads the enable mask (CEN?, hexadecimal, bit i for constituent i) into ConstituentMask
        /// and each constituent's Enabled flag.
        /// </summary>
        public void GetConstiuentStatus(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "CEN?", GetConstiuentStatus_, 0, cllDetails, 1);
        }
        /// <summary>
        /// Parses the CEN? reply as hexadecimal. For example, "B" is 11, binary 1011, so
        /// constituents 0, 1 and 3 become enabled and 2 disabled. The loop sets Enabled from the
        /// low four bits only, while ConstituentMask keeps the whole value. Convert.ToInt32 throws
        /// for a reply that is not valid hexadecimal.
        /// </summary>
        private void GetConstiuentStatus_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strMask = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strMask, cllDetails) >= 0)
            {
                ConstituentMask = Convert.ToInt32(strMask, 16);
                for (int i = 0; i < 4; i++) { Constituents.Details[i].Enabled = (ConstituentMask & (1 << i)) != 0; }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Changes one bit of the enable mask by read-modify-write: CEN? is read first, so the
        /// other constituents keep their state. Index and flag travel in the single intCount as
        /// index+1, negated to disable, so index 0 can still carry a sign. Disabling index 2 sends
        /// -3; enabling it sends 3.
        /// </summary>
        public void SetConstiuentStatus(int intIndex, bool blEnable, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            intIndex++;
            if (!blEnable) { intIndex *= -1; }
            ReadStr(SensorBoard, null, "CEN?", SetConstiuentStatus_, intIndex, cllDetails, 1);
        }
        /// <summary>
        /// Decodes the packed argument and applies it to the mask just read. Worked example: mask
        /// "7" and intCount -2 mean disable index 1, so the bit is 2. The keep-mask is 0x0F ^ 2 =
        /// 0xD and the new mask is 7 &amp; 0xD = 5, sent as "CEN=5". Enabling ORs the bit back in,
        /// so 5 with index 1 gives 7.
        /// </summary>
        private void SetConstiuentStatus_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strMask = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strMask, cllDetails) >= 0)
            {
                int intStatus = Convert.ToInt32(strMask, 16);
                bool blAdd = true;
                int intMask = 0;
                if (intCount < 0) { intCount *= -1; blAdd = false; intMask = 0x0F; }
                intCount--;
                int intNewMask;
                int intBit = 1 << intCount;
                if (blAdd)  { intNewMask = intBit | intStatus; }
                else        { intMask = (intBit ^ 0x0F); intNewMask = intMask & intStatus; }
                // A zero mask would leave no constituent enabled. It is refused with ErrorCode 3
                // and nothing is written, so disabling the last enabled constituent fails.
                if (intNewMask == 0)
                {
                    cllDetails.ErrorCode = 3;
                    if (cllDetails != null) { CallbackApp(cllDetails); }
                }
                else
                {
                    // Format X1 writes at least one uppercase hex digit, so masks up to 0xF are a
                    // single character. The new mask rides along as intCount so the next handler
                    // can record it once the board replies.
                    WriteCmd(SensorBoard, null, "CEN=" + intNewMask.ToString("X1"), ReturnSetConstiuentStatus, intNewMask, cllDetails, 1);
                }
            }
            else
            {
                // The CEN? read failed, so the caller is called back without any write.
                if (cllDetails != null) { CallbackApp(cllDetails); }
            }
        }
        /// <summary>
        /// Records the mask sent with CEN= as ConstituentMask only when the board's reply was
        /// collected. The Enabled flags in Constituents.Details are not touched here;
        /// GetConstiuentStatus_ refreshes them.
        /// </summary>
        private void ReturnSetConstiuentStatus(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                ConstituentMask = intCount;
            }
            if (cllDetails != null) { CallbackApp(cllDetails); }
        }

        /// <summary>
        /// Sends intIndex and then 0 as the second field, so intIndex 2 gives "SPAN?2 0". GetSpan2
        /// puts Channel2ConstituentIndex in that place, and GetSensorAlarmLo puts its constIndex
        /// there.
        /// </summary>
        public void GetSpan1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "SPAN?" + intIndex.ToString() + " 0", GetSpan1_, 1, cllDetails);
        }
        /// <summary>
        /// Stores Span1 only when the float reply was collected. On failure Span1 keeps its
        /// previous value, and CallbackApp still runs.
        /// </summary>
        private void GetSpan1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                Span1 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Same query as GetSpan1 but with Channel2ConstituentIndex as the second field, so
        /// intIndex 0 with index 2 gives "SPAN?0 2". There is no range switch like GetDamp2's, so
        /// any Channel2ConstituentIndex, including 0 or 3, is sent as is.
        /// </summary>
        public void GetSpan2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "SPAN?" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString(), GetSpan2_, 1, cllDetails);
        }
        private void GetSpan2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                Span2 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// First-channel damping is always read for the fixed second field 0, as "DAMP?0".
        /// </summary>
        public void GetDamp1(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "DAMP?0", GetDamp1_, 1, cllDetails);
        }
        private void GetDamp1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                Damp1 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Channel 2 damping: index 1 or 2 sends "DAMP?1" or "DAMP?2", and 3 uses the separate
        /// TDAMP? query. Any other index sends nothing, leaves Damp2 unchanged and calls the caller
        /// back at once.
        /// </summary>
        public void GetDamp2(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            switch (Channel2ConstituentIndex)
            {
                case 1:
                case 2:
                    ReadFloat(SensorBoard, null, "DAMP?" + Channel2ConstituentIndex.ToString(), GetDamp2_, 1, cllDetails);
                    return;
                case 3:
                    ReadFloat(SensorBoard, null, "TDAMP?", GetDamp2_, 1, cllDetails);
                    return;
                default:
                {
                    if (cllDetails != null) { CallbackApp(cllDetails); }
                    return;
                }
            }
        }
        /// <summary>
        /// Replies to both DAMP? and TDAMP? land here. Damp2 is stored only when collection
        /// succeeded.
        /// </summary>
        private void GetDamp2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                Damp2 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Writes damping with the fixed "DAMP=0 " prefix. The reply is handled by DefaultReply, so
        /// Damp1 is not updated and must be read back with GetDamp1.
        /// </summary>
        public void SetDamp1(float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(SensorBoard, null, "DAMP=0 ", fltValue, DefaultReply, 4, cllDetails);
        }

        /// <summary>
        /// Routes like GetDamp2: 1 or 2 writes "DAMP=&lt;n&gt; " and 3 writes "TDAMP= ". Any other
        /// Channel2ConstituentIndex writes nothing and only calls back.
        /// </summary>
        public void SetDamp2(float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            switch (Channel2ConstituentIndex)
            {
                case 1:
                case 2:
                    WriteFloat(SensorBoard, null, "DAMP=" + Channel2ConstituentIndex.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
                    return;
                case 3:
                    WriteFloat(SensorBoard, null, "TDAMP= ", fltValue, DefaultReply, 4, cllDetails);
                    return;
                default:
                    {
                        if (cllDetails != null) { CallbackApp(cllDetails); }
                        return;
                    }
            }
        }

        /// <summary>
        /// Writes "NAME=0 &lt;text&gt;"; the reply goes to DefaultReply, and no member is updated
        /// locally.
        /// </summary>
        public void SetConstituent1(string strText, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteCmd(SensorBoard, null, "NAME=0 " + strText, DefaultReply, 0, cllDetails, 1);
        }

        /// <summary>
        /// Routes like SetDamp2: "NAME=1 &lt;text&gt;" or "NAME=2 &lt;text&gt;", or
        /// "TNAME=&lt;text&gt;" for 3. Any other index sends no command and only calls back.
        /// </summary>
        public void SetConstituent2(string strText, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            switch (Channel2ConstituentIndex)
            {
                case 1:
                case 2:
                    WriteCmd(SensorBoard, null, "NAME=" + Channel2ConstituentIndex.ToString() + " " + strText, DefaultReply, 0, cllDetails, 1);
                    return;
                case 3:
                    WriteCmd(SensorBoard, null, "TNAME=" + strText, DefaultReply, 0, cllDetails, 1);
                    return;
                default:
                    {
                        if (cllDetails != null) { CallbackApp(cllDetails); }
                        return;
                    }
            }
        }

        /// <summary>
        /// Uses the same two-field form as GetSpan1, intIndex then 0, for example "ZERO?1 0".
        /// </summary>
        public void GetZero1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ZERO?" + intIndex.ToString() + " 0", GetZero1_, 1, cllDetails);
        }
        private void GetZero1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                Zero1 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Zero for channel 2 takes its second field from Channel2ConstituentIndex, without the
        /// range switch GetDamp2 uses.
        /// </summary>
        public void GetZero2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ZERO?" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString(), GetZero2_, 1, cllDetails);
        }
        private void GetZero2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                Zero2 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// High alarm for the first channel, with fixed second field 0, for example "ALRHI?1 0";
        /// the value is stored in AlarmHi1.
        /// </summary>
        public void GetAlarmHi1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ALRHI?" + intIndex.ToString() + " 0", GetAlarmHi1_, 1, cllDetails);
        }
        private void GetAlarmHi1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                AlarmHi1 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// High alarm with Channel2ConstituentIndex as the second field; the value is stored in
        /// AlarmHi2 on success.
        /// </summary>
        public void GetAlarmHi2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ALRHI?" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString(), GetAlarmHi2_, 1, cllDetails);
        }
        private void GetAlarmHi2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                AlarmHi2 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Here the caller supplies both fields, as "ALRLO?&lt;calIndex&gt; &lt;constIndex&gt;".
        /// constIndex doubles as the handler's intCount, choosing which SensorAlarmLo member
        /// receives the value.
        /// </summary>
        public void GetSensorAlarmLo(int calIndex, byte constIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ALRLO?" + calIndex.ToString() + " " + constIndex.ToString(), GetSensorAlarmLo_, constIndex, cllDetails);
        }
        /// <summary>
        /// Only intCount 0 to 3 maps to a member. Any other value is collected and then dropped,
        /// though CallbackApp still runs.
        /// </summary>
        private void GetSensorAlarmLo_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 0: { SensorAlarmLo0 = fltResponse; break; }
                    case 1: { SensorAlarmLo1 = fltResponse; break; }
                    case 2: { SensorAlarmLo2 = fltResponse; break; }
                    case 3: { SensorAlarmLo3 = fltResponse; break; }
                }
            }
            CallbackApp(cllDetails);
        }
        /// <summary>
        /// Works the same way as GetSensorAlarmLo, using ALRHI? and filling SensorAlarmHi0 to
        /// SensorAlarmHi3.
        /// </summary>
        public void GetSensorAlarmHi(int calIndex, byte constIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ALRHI?" + calIndex.ToString() + " " + constIndex.ToString(), GetSensorAlarmHi_, constIndex, cllDetails);
        }
        private void GetSensorAlarmHi_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 0: { SensorAlarmHi0 = fltResponse; break; }
                    case 1: { SensorAlarmHi1 = fltResponse; break; }
                    case 2: { SensorAlarmHi2 = fltResponse; break; }
                    case 3: { SensorAlarmHi3 = fltResponse; break; }
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Low alarm for the first channel, with fixed second field 0, for example "ALRLO?1 0"; the
        /// value is stored in AlarmLo1.
        /// </summary>
        public void GetAlarmLo1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ALRLO?" + intIndex.ToString() + " 0", GetAlarmLo1_, 1, cllDetails);
        }
        private void GetAlarmLo1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                AlarmLo1 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Low alarm with Channel2ConstituentIndex as the second field; the value is stored in
        /// AlarmLo2 on success.
        /// </summary>
        public void GetAlarmLo2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(SensorBoard, null, "ALRLO?" + intIndex.ToString() + " " + Channel2ConstituentIndex.ToString(), GetAlarmLo2_, 1, cllDetails);
        }
        private void GetAlarmLo2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0f;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                AlarmLo2 = fltResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Offset is read with ReadStr and kept as the raw reply string in Offset1, not parsed as a
        /// float the way span and zero are.
        /// </summary>
        public void GetOffset1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "OFSET?" + intIndex.ToString() + " 0", GetOffset1_, 1, cllDetails, 1);
        }
        private void GetOffset1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                Offset1 = strResponse;
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Offset limits add the "?*" form to the same fields as GetOffset1, for example "OFSET?*1
        /// 0". The other limit queries here send no fields at all.
        /// </summary>
        public void GetOffset1Limits(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "OFSET?*" + intIndex.ToString() + " 0", GetOffset1Limits_, 1, cllDetails, 1);
        }
        /// <summary>
        /// Parses the reply into OffsetMin and OffsetMax, with ErrorCode 2 when the reply cannot be
        /// parsed.
        /// </summary>
        private void GetOffset1Limits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (GetFloatLimits(strLimits, ref OffsetMin, ref OffsetMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// SPAN?* carries no index or constituent field, so the single pair SpanMin and SpanMax is
        /// read for both spans.
        /// </summary>
        public void GetSpanLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "SPAN?*", GetSpanLimits_, 0, cllDetails, 1);
        }
        private void GetSpanLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (GetFloatLimits(strLimits, ref SpanMin, ref SpanMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// NAME?* is parsed as one integer into ConstituentMax, not as a min/max pair. If parsing
        /// fails, TryParse leaves ConstituentMax at 0 and ErrorCode 2 is set.
        /// </summary>
        public void GetContituentLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "NAME?*", GetContituentLimits_, 0, cllDetails, 1);
        }
        private void GetContituentLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (Int32.TryParse(strLimits, out ConstituentMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Same pattern as GetContituentLimits for UNITS?*, filling ConstituentUnitMax. A failed
        /// parse leaves it at 0 and sets ErrorCode 2.
        /// </summary>
        public void GetContituentUnitsLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "UNITS?*", GetContituentUnitsLimits_, 0, cllDetails, 1);
        }
        private void GetContituentUnitsLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (Int32.TryParse(strLimits, out ConstituentUnitMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// DAMP?* limits land in DampLimitsMin and DampLimitsMax. No constituent field is sent, so
        /// one range is read for both channels.
        /// </summary>
        public void GetDampLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "DAMP?*", GetDampLimits_, 0, cllDetails, 1);
        }
        private void GetDampLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (GetFloatLimits(strLimits, ref DampLimitsMin, ref DampLimitsMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// ZERO?* carries no channel or constituent field and fills ZeroMin and ZeroMax.
        /// </summary>
        public void GetZero1Limits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "ZERO?*", GetZero1Limits_, 0, cllDetails, 1);
        }
        private void GetZero1Limits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (GetFloatLimits(strLimits, ref ZeroMin, ref ZeroMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// ALRLO?* fills AlarmLoMin and AlarmLoMax, with ErrorCode 2 for an unparseable reply.
        /// </summary>
        public void GetAlarmLo1Limits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "ALRLO?*", GetAlarmLo1Limits_, 0, cllDetails, 1);
        }
        private void GetAlarmLo1Limits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (GetFloatLimits(strLimits, ref AlarmLoMin, ref AlarmLoMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// ALRHI?* fills AlarmHiMin and AlarmHiMax in the same way as the low-alarm limits.
        /// </summary>
        public void GetAlarmHi1Limits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(SensorBoard, null, "ALRHI?*", GetAlarmHi1Limits_, 0, cllDetails, 1);
        }
        private void GetAlarmHi1Limits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                if (GetFloatLimits(strLimits, ref AlarmHiMin, ref AlarmHiMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }
    }
}
