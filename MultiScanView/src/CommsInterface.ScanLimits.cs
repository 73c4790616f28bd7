/*
 * Reads and writes scan-controller settings (motor, idler and park positions, their auto variants,
 * over-run limits, speed, zone counts, alarm and alert thresholds) by sending text commands to
 * ScanController and handling each reply in a matching method whose name ends in an underscore.
 * Each public method first turns its obj, outCall, intCount and confirmCommand arguments into a
 * CallDetails through CallBacks, then issues a read or write naming either its reply handler or
 * DefaultReply. Each handler pulls the reply into a local with CollectData, acts on it only when
 * that call returns zero or more, and then passes its own CallDetails to CallbackApp whether or
 * not the read worked. Distances pass through ImperialMetric.Distance.Display_mm when read and, in
 * SetMotorLimit, SetIdlerLimit and SetParkPos, through Set_mm when written; speed and threshold
 * values are kept as received.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using weldaRix;

namespace MultiScanView
{
    public partial class CommsInterface : CommsAsyncClass
    {
        #region Scan 2 Targets

        /// <summary>
        /// Reply handler that uses the controller's answer only as a go signal: once the reply is
        /// collected, it rebuilds all six channel 2 thresholds around ScanTarget2 and sends each
        /// one back through the matching SetScan method, passing on intCount and
        /// Channel2ConstituentIndex.
        /// </summary>
        void AutoTargets1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails outCallDetails = new CallDetails();
            float fltDummy = 0f;
            // The float read into fltDummy is never used; only a non-negative result from
            // CollectData matters, and a failed read skips every derived write.
            if (CollectData<float>(ref fltDummy, outCallDetails) >= 0)
            {
                // Each field is set before its setter is called, so the field holds the value
                // handed to the setter. With ScanTarget2 = 10 and AutoAlarm = 2, alarm high is 12
                // and alarm low is 8; AutoAlert and AutoRange widen the same target the same way.
                ScanAlarmHi2 = ScanTarget2 + AutoAlarm;
                SetScanAlarmHi(intCount, Channel2ConstituentIndex, ScanAlarmHi2);
                ScanAlarmLo2 = ScanTarget2 - AutoAlarm;
                SetScanAlarmLo(intCount, Channel2ConstituentIndex, ScanAlarmLo2);
                ScanAlertHi2 = ScanTarget2 + AutoAlert;
                SetScanAlertHi(intCount, Channel2ConstituentIndex, ScanAlertHi2);
                ScanAlertLo2 = ScanTarget2 - AutoAlert;
                SetScanAlertLo(intCount, Channel2ConstituentIndex, ScanAlertLo2);
                ScanRangeHi2 = ScanTarget2 + AutoRange;
                SetScanRangeHi(intCount, Channel2ConstituentIndex, ScanRangeHi2);
                ScanRangeLo2 = ScanTarget2 - AutoRange;
                SetScanRangeLo(intCount, Channel2ConstituentIndex, ScanRangeLo2);
            }
            // Runs on success and on failure alike, so the caller's callback fires either way with
            // whatever CollectData put into outCallDetails.
            CallbackApp(outCallDetails);
        }

        #endregion
        #region Motor Limit

        /// <summary>
        /// Builds a query such as "MPOS?3 0" for intIndex 3; the trailing " 0" is sent with every
        /// index.
        /// </summary>
        public void GetMotorLimit(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "MPOS?" + intIndex.ToString() + " 0", GetMotorLimit_, 1, newCallDetails);
        }

		void GetMotorLimit_(int intCount = -1, int ErrCode = 0, object Response = null)
		{
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            // MotorLimit is left at its previous value when CollectData returns a negative result.
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                // The raw controller value is converted with Display_mm before it is stored, so
                // MotorLimit is kept in the units the rest of the program reads.
                MotorLimit = ImperialMetric.Distance.Display_mm(fltResponse);
            }
            CallbackApp(outCallDetails);
		}

        /// <summary>
        /// Sends a prefix such as "MPOS=3 " for RecipeIndex 3 and gives WriteFloat the value
        /// separately, after converting it with Set_mm; the reply goes to DefaultReply rather than
        /// a handler in this class.
        /// </summary>
        public void SetMotorLimit(int RecipeIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(ScanController, null, "MPOS=" + RecipeIndex.ToString() + " ", ImperialMetric.Distance.Set_mm(fltValue), DefaultReply, 4, newCallDetails);
        }

        public void GetMotorLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The "*" in place of an index asks for the allowed range, which comes back as a
            // string rather than a float.
            ReadStr(ScanController, null, "MPOS?*", GetMotorLimits_, 0, newCallDetails);
        }

		void GetMotorLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
		{
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // GetFloatLimits writes MotorLimitsMin and MotorLimitsMax through ref; a false
                // result marks the call with ErrorCode 2 while the callback still runs.
                if (!GetFloatLimits(strLimits, ref MotorLimitsMin, ref MotorLimitsMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
                else
                {
                    // Both bounds are converted only after a successful parse, so the pair always
                    // gets the same treatment.
                    MotorLimitsMin = ImperialMetric.Distance.Display_mm(MotorLimitsMin);
                    MotorLimitsMax = ImperialMetric.Distance.Display_mm(MotorLimitsMax);
                }
            }
            CallbackApp(outCallDetails);
		}

        #endregion
        #region Idler Limit

        /// <summary>
        /// Same shape as GetMotorLimit with "IPOS?" in place of "MPOS?"; intIndex 2 sends "IPOS?2
        /// 0".
        /// </summary>
        public void GetIdlerLimit(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "IPOS?" + intIndex.ToString() + " 0", GetIdlerLimit_, 1, newCallDetails);
        }

        void GetIdlerLimit_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                // Stored through Display_mm just like MotorLimit, and left unchanged when the read
                // fails.
                IdlerLimit = ImperialMetric.Distance.Display_mm(fltResponse);
            }
            CallbackApp(outCallDetails);
        }

        /// <summary>
        /// Mirrors SetMotorLimit: the value goes through Set_mm and the command prefix carries
        /// RecipeIndex followed by a space.
        /// </summary>
        public void SetIdlerLimit(int RecipeIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(ScanController, null, "IPOS=" + RecipeIndex.ToString() + " ", ImperialMetric.Distance.Set_mm(fltValue), DefaultReply, 4, newCallDetails);
        }

        #endregion

        /// <summary>
        /// Gated on firmware version: only when VersionStr compares at or above "3.06a" through
        /// A_Minus_B is the "ARES?" query sent.
        /// </summary>
        public void GetAutoResume(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            if (CommsCommonSettings.A_Minus_B(VersionStr, "3.06a") >= 0)
            {
                ReadByte(ScanController, null, "ARES?", GetAutoResume_, 1, newCallDetails);
            }
            else
            {
                // On older firmware nothing is sent; the new CallDetails goes straight to
                // CallbackApp, so the caller is still called back and AutoResume keeps its
                // previous value.
                CallbackApp(newCallDetails);
            }
        }

        void GetAutoResume_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            byte bytResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<byte>(ref bytResponse, outCallDetails) >= 0)
            {
                // Only a byte of exactly 1 turns AutoResume on; 0, 2 or any other value turns it
                // off.
                AutoResume = bytResponse == 1;
            }
            CallbackApp(outCallDetails);
        }

        /// <summary>
        /// Sends bytSet exactly as given, with no version check here, unlike GetAutoResume.
        /// </summary>
        public void SetAutoResume(byte bytSet, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteByte(ScanController, null, "ARES=", bytSet, DefaultReply, 1, newCallDetails);
        }

        public void GetIdlerLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Range query for idler positions; the reply is handled by GetIdlerLimits_ the same
            // way motor ranges are.
            ReadStr(ScanController, null, "IPOS?*", GetIdlerLimits_, 0, newCallDetails);
        }

        void GetIdlerLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // A parse failure sets ErrorCode 2; the Display_mm conversion below runs only on
                // success.
                if (!GetFloatLimits(strLimits, ref IdlerLimitsMin, ref IdlerLimitsMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
                else
                {
                    IdlerLimitsMin = ImperialMetric.Distance.Display_mm(IdlerLimitsMin);
                    IdlerLimitsMax = ImperialMetric.Distance.Display_mm(IdlerLimitsMax);
                }
            }
            CallbackApp(outCallDetails);
        }

        #region Auto Motor Limit

        public void GetAutoMotorLimit(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Single-value query with no index argument, unlike GetMotorLimit.
            ReadFloat(ScanController, null, "AMLIM?", GetAutoMotorLimit_, 1, newCallDetails);
        }

        void GetAutoMotorLimit_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                // Converted with Display_mm on the way in, which pairs with SetAutoMotorLimit
                // taking a value already converted by its callers.
                AutoMotorLimit = ImperialMetric.Distance.Display_mm(fltResponse);
            }
            CallbackApp(outCallDetails);
        }

        /// <summary>
        /// Takes no recipe index; the command is just "AMLIM=" followed by the value.
        /// </summary>
        public void SetAutoMotorLimit(float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // fltValue is already in millimetres (the callers convert it with Set_mm), while
            // GetAutoMotorLimit_ applies Display_mm to what it reads back.
            WriteFloat(ScanController, null, "AMLIM=", fltValue, DefaultReply, 4, newCallDetails);
        }

        public void GetAutoMotorLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Range query for the auto motor limit; GetAutoMotorLimits_ parses it into
            // AutoMotorLimitsMin and AutoMotorLimitsMax.
            ReadStr(ScanController, null, "AMLIM?*", GetAutoMotorLimits_, 0, newCallDetails);
        }

        void GetAutoMotorLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // Failure to parse the range string gives ErrorCode 2; on success both bounds are
                // converted.
                if (!GetFloatLimits(strLimits, ref AutoMotorLimitsMin, ref AutoMotorLimitsMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
                else
                {
                    AutoMotorLimitsMin = ImperialMetric.Distance.Display_mm(AutoMotorLimitsMin);
                    AutoMotorLimitsMax = ImperialMetric.Distance.Display_mm(AutoMotorLimitsMax);
                }
            }
            CallbackApp(outCallDetails);
        }

        #endregion

        #region Auto Idler Limit

        public void GetAutoIdlerLimit(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Same flow as GetAutoMotorLimit but with the "AILIM?" command and AutoIdlerLimit as
            // the target.
            ReadFloat(ScanController, null, "AILIM?", GetAutoIdlerLimit_, 1, newCallDetails);
        }

        void GetAutoIdlerLimit_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                AutoIdlerLimit = ImperialMetric.Distance.Display_mm(fltResponse);
            }
            CallbackApp(outCallDetails);
        }

        /// <summary>
        /// Like SetAutoMotorLimit, no recipe index is sent with the value.
        /// </summary>
        public void SetAutoIdlerLimit(float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // fltValue is already in millimetres (the callers convert it with Set_mm), while
            // GetAutoIdlerLimit_ applies Display_mm to what it reads back.
            WriteFloat(ScanController, null, "AILIM=", fltValue, DefaultReply, 4, newCallDetails);
        }

        public void GetAutoIdlerLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Range query whose string reply is parsed by GetAutoIdlerLimits_.
            ReadStr(ScanController, null, "AILIM?*", GetAutoIdlerLimits_, 0, newCallDetails);
        }

        void GetAutoIdlerLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // ErrorCode 2 flags a range string that GetFloatLimits cannot parse; otherwise
                // both bounds go through Display_mm.
                if (!GetFloatLimits(strLimits, ref AutoIdlerLimitsMin, ref AutoIdlerLimitsMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
                else
                {
                    AutoIdlerLimitsMin = ImperialMetric.Distance.Display_mm(AutoIdlerLimitsMin);
                    AutoIdlerLimitsMax = ImperialMetric.Distance.Display_mm(AutoIdlerLimitsMax);
                }
            }
            CallbackApp(outCallDetails);
        }

        #endregion

        /// <summary>
        /// Only the over-run range is queried here; this class holds no single over-run value.
        /// </summary>
        public void GetOverRunLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "CELOV?*", GetOverRunLimits_, 0, newCallDetails);
        }

        void GetOverRunLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // Parsed and converted the same way as the motor and idler ranges, with ErrorCode
                // 2 on a bad string.
                if (!GetFloatLimits(strLimits, ref OverRunLimitsMin, ref OverRunLimitsMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
                else
                {
                    OverRunLimitsMin = ImperialMetric.Distance.Display_mm(OverRunLimitsMin);
                    OverRunLimitsMax = ImperialMetric.Distance.Display_mm(OverRunLimitsMax);
                }
            }
            CallbackApp(outCallDetails);
        }

        #region Park Pos

        public void GetParkPos(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Unlike the MPOS and IPOS queries, no trailing " 0" is added: intIndex 4 sends
            // "PPOS?4".
            ReadFloat(ScanController, null, "PPOS?" + intIndex.ToString(), GetParkPos_, 1, newCallDetails);
        }

        void GetParkPos_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                // ParkPos is converted with Display_mm and left unchanged when the read fails.
                ParkPos = ImperialMetric.Distance.Display_mm(fltResponse);
            }
            CallbackApp(outCallDetails);
        }

        public void SetParkPos(int RecipeIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Converts fltValue with Set_mm before WriteFloat, in line with SetMotorLimit and
            // SetIdlerLimit.
            WriteFloat(ScanController, null, "PPOS=" + RecipeIndex.ToString() + " ", ImperialMetric.Distance.Set_mm(fltValue), DefaultReply, 4, newCallDetails);
        }

        public void GetParkPosLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Range query for park positions; the limits land in ParkPosMin and ParkPosMax.
            ReadStr(ScanController, null, "PPOS?*", GetParkPosLimits_, 0, newCallDetails);
        }

        void GetParkPosLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // ErrorCode 2 on a bad string; on success both bounds pass through Display_mm.
                if (!GetFloatLimits(strLimits, ref ParkPosMin, ref ParkPosMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
                else
                {
                    ParkPosMin = ImperialMetric.Distance.Display_mm(ParkPosMin);
                    ParkPosMax = ImperialMetric.Distance.Display_mm(ParkPosMax);
                }
            }
            CallbackApp(outCallDetails);
        }

        #endregion

        #region Motor Speed

        public void GetSpeed(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Sends "SPD?" followed directly by intIndex, with no trailing argument.
            ReadFloat(ScanController, null, "SPD?" + intIndex.ToString(), GetSpeed_, 1, newCallDetails);
        }

        void GetSpeed_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                // Speed is stored as received, with no Display_mm conversion, unlike the distance
                // values above.
                Speed = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void SetSpeed(int RecipeIndex, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Writes fltValue unconverted, matching GetSpeed_ storing the raw reply.
            WriteFloat(ScanController, null, "SPD=" + RecipeIndex.ToString() + " ", fltValue, DefaultReply, 4, newCallDetails);
        }

        public void GetSpeedLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "SPD?*", GetSpeedLimits_, 0, newCallDetails);
        }

        void GetSpeedLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // SpeedMin and SpeedMax are left as parsed; no unit conversion follows a
                // successful parse.
                if (!GetFloatLimits(strLimits, ref SpeedMin, ref SpeedMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
            }
            CallbackApp(outCallDetails);
        }


        #endregion

        /// <summary>
        /// Builds "VZCNT?" with both indexes, for example "VZCNT?2 1" for calibration 2 and zone 1,
        /// and gives ReadInt intZoneIndex in the slot where other reads pass a fixed number.
        /// </summary>
        public void GetZones(int intCalIndex, int intZoneIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadInt(ScanController, null, "VZCNT?" + intCalIndex.ToString() + " " + intZoneIndex.ToString(), GetZones_, intZoneIndex, newCallDetails);
        }

        void GetZones_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            int intResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<int>(ref intResponse, outCallDetails) >= 0)
            {
                // The handler chooses the target field from intCount: 1 selects ZoneCount2, and
                // any other value, including the default -1, selects ZoneCount1.
                if (intCount == 1)
                {
                    // The cast to byte keeps only the low eight bits in C#'s default unchecked
                    // context, so a reply of 300 would be stored as 44.
                    ZoneCount2 = (byte)intResponse;
                }
                else
                {
                    ZoneCount1 = (byte)intResponse;
                }
            }
            CallbackApp(outCallDetails);
        }

        public void SetZones(int RecipeIndex, int ZoneIndex, int ZoneCount, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The whole command is built here, for example "VZCNT=2 1 5" for recipe 2, zone 1 and
            // count 5, and sent through WriteCmd with no separate value.
            WriteCmd(ScanController, null, "VZCNT=" + RecipeIndex.ToString() + " " + ZoneIndex.ToString() + " " + ZoneCount.ToString(), DefaultReply, 0, newCallDetails);
        }

        public void GetZoneLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "VZCNT?*", GetZoneLimits_, 0, newCallDetails);
        }

        void GetZoneLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // Zone limits are integers, so GetIntLimits parses them into ZonesMin and
                // ZonesMax; a bad string gives ErrorCode 2.
                if (!GetIntLimits(strLimits, ref ZonesMin, ref ZonesMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlarmHi1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The trailing " 0" selects the first channel; GetScanAlarmHi2 sends " 1" to read the
            // second.
            ReadFloat(ScanController, null, "ALRHI?" + intIndex.ToString() + " 0", GetScanAlarmHi1_, 1, newCallDetails);
        }

        void GetScanAlarmHi1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                // Alarm thresholds are stored as received, with no unit conversion.
                ScanAlarmHi1 = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlarmHiLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Range query for the high alarm threshold, shared by both channels since only one min
            // and max pair is kept.
            ReadStr(ScanController, null, "ALRHI?*", GetScanAlarmHiLimits_, 0, newCallDetails);
        }

        void GetScanAlarmHiLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // ScanAlarmHiMin and ScanAlarmHiMax are filled through ref and not converted
                // afterwards.
                if (!GetFloatLimits(strLimits, ref ScanAlarmHiMin, ref ScanAlarmHiMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlarmLo1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Reads the first channel's low alarm with the "ALRLO?" command and the trailing " 0".
            ReadFloat(ScanController, null, "ALRLO?" + intIndex.ToString() + " 0", GetScanAlarmLo1_, 1, newCallDetails);
        }

        void GetScanAlarmLo1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                ScanAlarmLo1 = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlarmLoLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "ALRLO?*", GetScanAlarmLoLimits_, 0, newCallDetails);
        }

        void GetScanAlarmLoLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // A bad range string leaves ErrorCode 2 on the call; the bounds are used as
                // parsed.
                if (!GetFloatLimits(strLimits, ref ScanAlarmLoMin, ref ScanAlarmLoMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlarmHi2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Same command as GetScanAlarmHi1 with " 1" in place of " 0", which fills ScanAlarmHi2
            // instead.
            ReadFloat(ScanController, null, "ALRHI?" + intIndex.ToString() + " 1", GetScanAlarmHi2_, 1, newCallDetails);
        }

        void GetScanAlarmHi2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                ScanAlarmHi2 = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlarmLo2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Second-channel low alarm, read with the trailing " 1" and stored in ScanAlarmLo2.
            ReadFloat(ScanController, null, "ALRLO?" + intIndex.ToString() + " 1", GetScanAlarmLo2_, 1, newCallDetails);
        }

        void GetScanAlarmLo2_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                ScanAlarmLo2 = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlertHi1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Alert thresholds use the "ALEHI?" and "ALELO?" commands in the same
            // index-and-channel form as the alarms.
            ReadFloat(ScanController, null, "ALEHI?" + intIndex.ToString() + " 0", GetScanAlertHi1_, 1, newCallDetails);
        }

        void GetScanAlertHi1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                ScanAlertHi1 = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlertLo1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // First-channel low alert; the value is stored raw in ScanAlertLo1 when the read
            // succeeds.
            ReadFloat(ScanController, null, "ALELO?" + intIndex.ToString() + " 0", GetScanAlertLo1_, 1, newCallDetails);
        }

        void GetScanAlertLo1_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<float>(ref fltResponse, outCallDetails) >= 0)
            {
                ScanAlertLo1 = fltResponse;
            }
            CallbackApp(outCallDetails);
        }

        public void GetScanAlertHiLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails newCallDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Range query for the high alert threshold, parsed by GetScanAlertHiLimits_.
            ReadStr(ScanController, null, "ALEHI?*", GetScanAlertHiLimits_, 0, newCallDetails);
        }

        void GetScanAlertHiLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails outCallDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, outCallDetails) >= 0)
            {
                // ErrorCode 2 marks an unparsable range; ScanAlertHiMin and ScanAlertHiMax stay as
                // GetFloatLimits left them.
                if (!GetFloatLimits(strLimits, ref ScanAlertHiMin, ref ScanAlertHiMax))
                {
                    outCallDetails.ErrorCode = 2;
                }
            }
            CallbackApp(outCallDetails);
        }
    }
}
