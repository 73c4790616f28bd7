/*
 * Simulates the replies of a DORDANOR2 scanner on a demo connection, answering ASCII and binary
 * requests from in-memory calibrations, recipes and scan fields. For ASCII text, ParseObject and
 * ParseOperator split off an object digit, an operator and a command name, and ParseAsciiMessage
 * then returns a CR-terminated answer. For binary requests, ParseBinaryMessage reads an object
 * byte and a property byte and builds a framed reply whose multi-byte fields go through
 * ConvertToBytes. The reply builders set ReadBufferSize, which DemoPort_DataReceived uses to size
 * the buffer that Read fills from _Response before zeroing it. DORDANOR_DeviceManeger hands out
 * one shared CommsInterface per connector type.
 */
using System;
using System.Text;
using System.Data;
using System.Timers;
using System.Globalization;
using System.ComponentModel;
using System.IO.Ports;
using System.Net.Sockets;
using weldaRix;

namespace MultiScanView
{
    // Simulated DORDANOR2 Scanner Comms
    public partial class CommsInterface : CommsAsyncClass
    {

        //Delegates
        public delegate void DemoDateReceivedHandler();
        public delegate void SettingsChangedEventHandler();
        public delegate void SpliceInputEventHandler(bool blAction);

        public struct MinMax
        {
            public float Min;
            public float Max;
        }

        /// <summary>
        /// Static, so one row is shared by every CommsInterface instance; it starts null.
        /// </summary>
        public static DataRow ProductSettings = null;

        #region Properties

        //**** Private Properties
        private static ushort _ReadBufferSize = 1024;

        #endregion

        #region Private Global Vars

        //*****  PRIVATE GLOBAL VARS

        private class _ConstituentStruct
        {
            public bool Enabled;
            private float _Value;
            /// <summary>
            /// With these defaults an enabled constituent reads Zero + rand * Span, with rand
            /// between 1.002 and 1.029, so about 5.05 to 5.73. ZERO and SPAN writes replace them
            /// per calibration and constituent.
            /// </summary>
            public float Zero = -20;
            public float Span = 25;

            /// <summary>
            /// Each constituent keeps its own generator and reuses it on every read of Value.
            /// </summary>
            private System.Random random = new System.Random();

            public _ConstituentStruct(bool prmEnabled)
            {
                Enabled = prmEnabled;
            }

            public float Value
            {
                get
                {
                    // Each read draws a new number, so two reads of the same constituent usually
                    // differ. Example: x = 1010 gives rand 1.010, and with the defaults -20 +
                    // 1.010 * 25 = 5.25.
                    if (Enabled)
                    {
                        int x = random.Next(1002, 1030);
                        float rand = (float)(x / 1000.0);
                        _Value = (Zero + (rand * Span));
                        return _Value;
                    }
                    else
                    {
                        // A disabled constituent reports 0 and leaves the stored _Value as it was.
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// One calibration: a name plus four constituents whose Enabled flags come from the low
        /// four bits of prmCEN, bit 0 for constituent 0 up to bit 3 for constituent 3.
        /// </summary>
        private class _CalStruct
        {
            public string Name;
            public _ConstituentStruct[] Constituent = new _ConstituentStruct[4];

            public _CalStruct(int prmCalIndex, byte prmCEN)
            {
                Name = "New Cal(" + prmCalIndex.ToString() + ")";
                // Example: prmCEN 5 (binary 0101) enables constituents 0 and 2 and disables 1 and
                // 3. Bits above bit 3 are ignored.
                Constituent[0] = new _ConstituentStruct((prmCEN & 0x1) == 0x1);
                Constituent[1] = new _ConstituentStruct((prmCEN & 0x2) == 0x2);
                Constituent[2] = new _ConstituentStruct((prmCEN & 0x4) == 0x4);
                Constituent[3] = new _ConstituentStruct((prmCEN & 0x8) == 0x8);
            }
        }

        private class _HiLo
        {
            public float Hi;
            public float Lo;
        }

        /// <summary>
        /// Limits for one recipe target. The defaults nest around the target of 5: Range 0–10 lies
        /// outside Alarm 2–8, which lies outside Alert 3–7.
        /// </summary>
        private class _Targets
        {
            public _HiLo Range;
            public _HiLo Alarm;
            public _HiLo Alert;
            public float Target;

            public _Targets()
            {
                Range = new _HiLo();
                Alarm = new _HiLo();
                Alert = new _HiLo();
                Range.Hi = 10;
                Range.Lo = 0;
                Alarm.Hi = 8;
                Alarm.Lo = 2;
                Alert.Hi = 7;
                Alert.Lo = 3;
                Target = 5;
            }
        }

        /// <summary>
        /// A recipe holds two target sets, chosen by the second index of the recipe queries in
        /// ParseAsciiMessage. An index above 1 throws, and the query then answers "?1".
        /// </summary>
        private class _Recipe
        {
            public _Targets[] Targets;
            public string Name;

            public _Recipe(int prmRecipeIndex)
            {
                Targets = new _Targets[2];
                Targets[0] = new _Targets();
                Targets[1] = new _Targets();
                Name = "New Recipe (" + prmRecipeIndex.ToString() + ")";
            }
        }

        #endregion

        #region Public Functions

        // ************************************************************************************
        // ************************************************************************************
        private byte[] ParseAsciiMessage(string strInMessage)
        {
            // Answers one ASCII command line. The object digit and the operator combine into Obj
            // (object × 10 + operator), and the command name together with Obj chooses the reply.
            // Unknown commands and unhandled Obj values answer "?". Any exception, such as a bad
            // digit or an index out of range, answers "?1".
            byte[] Rep;
            try
            {
                // The line terminator is removed first, so a trailing CR or LF never ends up in
                // the command name or in the last argument.
                strInMessage = strInMessage.TrimEnd(new char[] { '\r', '\n' });

                string strMessage = "?";
                string strCommand = string.Empty;

                int Prod = 0;
                byte bytCalIndex = 0;

                // ParseObject strips a leading "$n" and returns n × 10, or the unit's default
                // object × 10. ParseOperator then adds 1 for "=", 2 for "?" or 3 for "?*".
                // Example: "$3ALEHI?2 1" gives 30 + 2 = 32, command "ALEHI" and arguments "2 1".
                int Obj = ParseObject(ref strInMessage);

                Obj += ParseOperator(ref strInMessage, ref strCommand);

                switch (strCommand)
                {
                    case "ALEHI":
                        switch (Obj)
                        {
                            // Write on object 1: only the first character of the value is read, as
                            // a single digit, and it is taken as the 1-based calibration number.
                            // "$1ALEHI=4" sets _CalIndex to 3, and a value of "12" is read as 1.
                            // An empty or non-digit value throws and answers "?1".
                            case 11:
                                var chArg7 = strInMessage[0];
                                Prod = Int32.Parse(chArg7.ToString());
                                _CalIndex = Prod - 1;
                                strMessage = "0";
                                break;
                            // A query on object 1 is accepted but leaves the default "?" reply.
                            case 12:
                                break;
                            case 32:
                                //Get Recipe Constitituent Alert Hi
                                int[] Args7 = GetIntArgs(strInMessage);
                                // The first argument is a 1-based recipe number, so 0 and 1 both
                                // select the first recipe. Arguments "2 1" read
                                // Recipes[1].Targets[1].Alert.Hi, which is 7 for a default target.
                                // A single argument leaves no second element and throws.
                                if (Args7[0] > 0) { Args7[0] -= 1; }
                                strMessage = Recipes[Args7[0]].Targets[Args7[1]].Alert.Hi.ToString();
                                break;
                        }

                        break;
                    case "ALELO":
                        switch (Obj)
                        {
                            case 11:
                                var chArg6 = strInMessage[0];
                                Prod = Int32.Parse(chArg6.ToString());
                                _CalIndex = Prod - 1;
                                strMessage = "0";
                                break;
                            case 12:
                                break;
                            case 32:
                                //Get Recipe Constitituent Alert Lo
                                int[] Args6 = GetIntArgs(strInMessage);
                                if (Args6[0] > 0) { Args6[0] -= 1; }
                                strMessage = Recipes[Args6[0]].Targets[Args6[1]].Alert.Lo.ToString();
                                break;
                        }

                        break;
                    case "ALRHI":
                        switch (Obj)
                        {
                            case 11:
                                var chArg5 = strInMessage[0];
                                Prod = Int32.Parse(chArg5.ToString());
                                _CalIndex = Prod - 1;
                                strMessage = "0";
                                break;
                            case 12:
                                // Unlike ALEHI and ALELO, the alarm queries on object 1 answer
                                // "0".
                                strMessage = "0";
                                break;
                            case 32:
                                //Get Recipe Constitituent Alarm Hi
                                int[] Args5 = GetIntArgs(strInMessage);
                                if (Args5[0] > 0) { Args5[0] -= 1; }
                                strMessage = Recipes[Args5[0]].Targets[Args5[1]].Alarm.Hi.ToString();
                                break;
                        }

                        break;
                    case "ALRLO":
                        switch (Obj)
                        {
                            case 11:
                                var chArg4 = strInMessage[0];
                                Prod = Int32.Parse(chArg4.ToString());
                                _CalIndex = Prod - 1;
                                strMessage = "0";
                                break;
                            case 12:
                                strMessage = "0";
                                break;
                            case 32:
                                //Get Recipe Constitituent Alarm Lo
                                int[] Args4 = GetIntArgs(strInMessage);
                                if (Args4[0] > 0) { Args4[0] -= 1; }
                                strMessage = Recipes[Args4[0]].Targets[Args4[1]].Alarm.Lo.ToString();
                                break;
                        }

                        break;
                    case "CAL":
                        switch (Obj)
                        {
                            case 11:
                                var chArg3 = strInMessage[0];
                                bytCalIndex = byte.Parse(chArg3.ToString());
                                _CalIndex = bytCalIndex - 1;
                                strMessage = "0";
                                break;
                            case 12:
                                // Reports the zero-based index, one less than the number written:
                                // after "$1CAL=3" this answers "2".
                                strMessage = _CalIndex.ToString();
                                break;
                            case 32:
                                // On object 3, CAL reports the current recipe index instead.
                                strMessage = _RecipeIndex.ToString();
                                break;
                        }

                        break;
                    case "CALCNT":
                        switch (Obj)
                        {
                            case 12:
                                strMessage = _CalCount.ToString();
                                break;
                        }

                        break;
                    case "CALINX":
                        switch (Obj)
                        {
                            case 32:
                                // Fixed answer, given only on object 3; other objects get "?".
                                strMessage = "1";
                                break;
                        }

                        break;
                    case "CEN":
                        switch (Obj)
                        {
                            case 11:
                                // Takes a single digit, so only 0–9 can be written this way. It
                                // also increments _SensorCheckSum, which
                                // GetBinaryConstituentValues sends as byte 22 of the constituent
                                // frame.
                                var chArg3 = strInMessage[0];
                                bytCalIndex = byte.Parse(chArg3.ToString());
                                _CEN = bytCalIndex;
                                strMessage = "0";
                                _SensorCheckSum += 1;
                                break;
                            case 12:
                                // Two uppercase hex digits, for example 9 becomes "09".
                                strMessage = _CEN.ToString("X2");
                                break;
                            case 32:
                                // The concatenation yields the string "?1".
                                strMessage = "?" + (1);
                                break;
                        }

                        break;
                    case "ELIM":
                        // Commands without an inner switch ignore Obj, so every object and
                        // operator, writes included, gets the same answer.
                        strMessage = (_FrameLength).ToString();
                        break;
                    case "IEDGE":
                        strMessage = _WebFar.ToString();
                        break;
                    case "INV":
                        strMessage = "0";
                        break;
                    case "MAVG":
                        strMessage = "1.0";
                        break;
                    case "MXCAL":
                        switch (Obj)
                        {
                            case 12:
                                strMessage = "100";
                                break;
                            case 32:
                                strMessage = "100";
                                break;
                        }

                        break;
                    case "MEDGE":
                        strMessage = _WebNear.ToString();
                        break;
                    case "NAME":
                        switch (Obj)
                        {
                            case 12:
                                var chArg2 = strInMessage[0];
                                // The first character is the index into _ConstituentNames, so
                                // "$1NAME?2" returns entry 2. An index outside the array throws
                                // and answers "?1".
                                var Index = int.Parse(chArg2.ToString());
                                strMessage = _ConstituentNames[Index];
                                break;
                            case 13:
                                strMessage = _ConstituentMax.ToString();
                                break;
                            case 32:
                                strMessage = ConUnitNames[UnitID];
                                break;
                        }

                        break;
                    case "OBJ":
                        // Reports the unit's default object number, the same value ParseObject
                        // uses when there is no "$" prefix.
                        strMessage = UnitObjects[UnitID].ToString();
                        break;
                    case "PROD":
                        switch (Obj)
                        {
                            case 32:
                                //Get Recipe Name
                                int[] Args3 = GetIntArgs(strInMessage);
                                // Same 1-based recipe rule as the target queries; only the first
                                // argument is used.
                                if (Args3[0] > 0) { Args3[0] -= 1; }
                                strMessage = Recipes[Args3[0]].Name;
                                break;
                            case 12:
                                // Name of the calibration at _CalIndex, which the object-1 writes
                                // of CAL, TARG, RNGHI, RNGLO and the alarm and alert commands set.
                                strMessage = Calibrations[_CalIndex].Name;
                                break;
                            case 13:
                                strMessage = "40";
                                break;
                        }

                        break;
                    case "RNGHI":
                        switch (Obj)
                        {
                            case 32:
                                //Get Recipe Constitituent Range Hi
                                int[] Args2 = GetIntArgs(strInMessage);
                                if (Args2[0] > 0) { Args2[0] -= 1; }
                                strMessage = Recipes[Args2[0]].Targets[Args2[1]].Range.Hi.ToString();
                                break;
                            case 12:
                                strMessage = "0";
                                break;
                            case 11:
                                var chArg = strInMessage[0];
                                bytCalIndex = byte.Parse(chArg.ToString());
                                _CalIndex = bytCalIndex - 1;
                                strMessage = "0";
                                break;
                        }

                        break;
                    case "RNGLO":
                        switch (Obj)
                        {
                            case 32:
                                //Get Recipe Constitituent Range Lo
                                int[] args1 = GetIntArgs(strInMessage);
                                if (args1[0] > 0) { args1[0] -= 1; }
                                strMessage = Recipes[args1[0]].Targets[args1[1]].Range.Lo.ToString();
                                break;
                            case 12:
                                strMessage = "0";
                                break;
                            case 11:
                                var chArg1 = strInMessage[0];
                                bytCalIndex = byte.Parse(chArg1.ToString());
                                _CalIndex = bytCalIndex - 1;
                                strMessage = "0";
                                break;
                        }

                        break;
                    case "SD":
                        // Status line. It holds constituents 0 and 3 of the current calibration as
                        // three-decimal, culture-independent numbers, then position, scan control,
                        // scan state and scan flag, all space-separated and followed by a fixed
                        // tail. Each call draws new readings; a disabled constituent shows 0.000,
                        // and a _CalIndex of -1 throws.
                        strMessage = Calibrations[_CalIndex].Constituent[0].Value.ToString("F3", CultureInfo.InvariantCulture)
                                        + " "
                                        + Calibrations[_CalIndex].Constituent[3].Value.ToString("F3", CultureInfo.InvariantCulture)
                                        + " "
                                        + _Position.ToString()
                                        + " "
                                        + _ScanControl.ToString()
                                        + " "
                                        + _ScanState.ToString()
                                        + " "
                                        + _ScanFlag.ToString()
                                        + " 0400 001 4 063E";
                        break;
                    case "SER":
                        strMessage = ConSerialNumbers[UnitID];
                        break;
                    case "SPAN":
                        switch (Obj)
                        {
                            case 11:
                                // The write on object 1 takes three space-separated values:
                                // 1-based calibration, constituent index and new span. "$1SPAN=2 3
                                // 30" sets Calibrations[1].Constituent[3].Span to 30 and answers
                                // "0". Fewer than three values throws and answers "?1".
                                var argsS = GetMixedArgs(strInMessage);
                                var argsS2 = GetIntArgs(argsS[0].ToString() + " " + argsS[1].ToString());
                                if (argsS2[0] > 0) { argsS2[0] -= 1; }
                                float valueS;
                                // The span is parsed with the current culture. If parsing fails,
                                // the reply stays "?" and nothing changes.
                                if (!float.TryParse(argsS[2].ToString(), out valueS))
                                {
                                    break;
                                }
                                Calibrations[argsS2[0]].Constituent[argsS2[1]].Span = valueS;
                                strMessage = "0";
                                break;
                            case 12:
                                int[] args = GetIntArgs(strInMessage);
                                if (args[0] > 0) { args[0] -= 1; }
                                // Query form: "$1SPAN?2 3" returns that constituent's span,
                                // formatted with the current culture.
                                strMessage = Calibrations[args[0]].Constituent[args[1]].Span.ToString();
                                break;
                            case 13:
                                // The "?*" form returns the range as two space-separated numbers.
                                strMessage = "-1000 1000";
                                break;
                        }

                        break;
                    case "START":
                        // Runs for any object and operator, and the reply is always "0".
                        StartFrame();
                        strMessage = "0";
                        break;
                    case "STOP":
                        StopFrame();
                        strMessage = "0";
                        break;
                    case "TARG":
                        switch (Obj)
                        {
                            case 11:
                                var chArgue = strInMessage[0];
                                bytCalIndex = byte.Parse(chArgue.ToString());
                                _CalIndex = bytCalIndex - 1;
                                strMessage = "0";
                                break;
                            case 12:
                                strMessage = "0";
                                break;
                            case 32:
                                //Get Recipe Constitituent Target
                                int[] Args = GetIntArgs(strInMessage);
                                if (Args[0] > 0) { Args[0] -= 1; }
                                strMessage = Recipes[Args[0]].Targets[Args[1]].Target.ToString();
                                break;
                        }

                        break;
                    case "TAVG":
                        strMessage = "0.0";
                        break;
                    case "TNAME":
                        switch (Obj)
                        {
                            case 12:
                                strMessage = _ConstituentNames[3];
                                break;
                            case 32:
                                strMessage = "?" + (1).ToString();
                                break;
                        }

                        break;
                    case "TUNITS":
                        switch (Obj)
                        {
                            case 12:
                                strMessage = _ConstituentUnits[3];
                                break;
                            case 13:
                                strMessage = _TemperatureUnitMax.ToString();
                                break;
                            case 32:
                                strMessage = "?" + (1).ToString();
                                break;
                        }

                        break;
                    case "UNAME":
                        strMessage = ConUnitNames[UnitID];
                        break;
                    case "UNITS":
                        switch (Obj)
                        {
                            case 12:
                                var chArg123 = strInMessage[0];
                                Prod = int.Parse(chArg123.ToString());
                                strMessage = _ConstituentUnits[Prod];
                                break;
                            case 13:
                                strMessage = _ConstituentUnitMax.ToString();
                                break;
                            case 32:
                                strMessage = "?" + (1).ToString();
                                break;
                        }

                        break;
                    case "VER":
                        switch (Obj)
                        {
                            case 12:
                                strMessage = _SenseVersion;
                                break;
                            case 32:
                                strMessage = _ScanVersion;
                                break;
                        }

                        break;
                    case "WIDTH":
                        // Width derived from the two edges: a far edge of 900 and a near edge of
                        // 100 answer "800".
                        strMessage = (_WebFar - _WebNear).ToString();
                        break;
                    case "VZCNT":
                        switch (Obj)
                        {
                            case 31:
                                // Write on object 3. The first token is skipped, the second
                                // chooses _Zones1 when it is "0" and _Zones2 otherwise, and the
                                // third is the count, which must fit a byte (0–255). "$3VZCNT= 1
                                // 12" splits into "", "1", "12" and sets _Zones2 to 12.
                                var argssr = strInMessage.Split(' ');
                                if (argssr[1] == "0")
                                {
                                    _Zones1 = byte.Parse(argssr[2]);
                                }
                                else
                                {
                                    _Zones2 = byte.Parse(argssr[2]);
                                }
                                strMessage = "0";
                                break;
                            case 32:
                                var argss1 = strInMessage.Split(' ');
                                // Query form with the same layout: "$3VZCNT? 0" reports _Zones1.
                                strMessage = argss1[1] == "0" ? _Zones1.ToString() : _Zones2.ToString();
                                break;
                        }

                        break;
                    case "ZERO":
                        switch (Obj)
                        {
                            case 11:
                                // Same three-value layout as SPAN. "$1ZERO=1 0 -15.5" sets
                                // Calibrations[0].Constituent[0].Zero to -15.5, which moves that
                                // constituent's simulated readings up by 4.5 from the default.
                                var argsZ = GetMixedArgs(strInMessage);
                                var args2 = GetIntArgs(argsZ[0].ToString() + " " + argsZ[1].ToString());
                                if (args2[0] > 0) { args2[0] -= 1; }
                                float valueZ;
                                if (!float.TryParse(argsZ[2].ToString(), out valueZ))
                                {
                                    break;
                                }
                                Calibrations[args2[0]].Constituent[args2[1]].Zero = valueZ;
                                strMessage = "0";
                                break;
                            case 12:

                                int[] args3 = GetIntArgs(strInMessage);
                                if (args3[0] > 0) { args3[0] -= 1; }
                                strMessage = Calibrations[args3[0]].Constituent[args3[1]].Zero.ToString();

                                break;
                            case 13:
                                strMessage = "-1000 1000";
                                break;
                        }

                        break;
                    default:
                        strMessage = "?";
                        break;
                }

                // Every reply ends with a CR. ReadBufferSize becomes the reply's byte count, so
                // DemoPort_DataReceived allocates exactly that many bytes; a reply of "0" gives 2.
                byte[] ReturnMessage = Encoding.UTF8.GetBytes(strMessage + "\r");
                ReadBufferSize = (ushort)(ReturnMessage.Length);

                Rep = ReturnMessage;
            }
            catch
            {
                // Any failure answers "?1" followed by a CR, and ReadBufferSize is not updated on
                // this path.
                Rep = Encoding.UTF8.GetBytes("?1" + "\r");
            }

            return Rep;
        }

        private int[] GetIntArgs(string strMessage)
        {
            // Splits on single spaces, so doubled spaces produce empty tokens, and any token that
            // is not an integer becomes 0. Example: "2  1" gives [2, 0, 1], which moves the second
            // argument to index 2.
            string[] Args = strMessage.Split(' ');
            int[] intArgs = new int[Args.Length];

            for (int i = 0; i < Args.Length; i++)
            {
                if (!int.TryParse(Args[i], out intArgs[i]))
                {
                    intArgs[i] = 0;
                }
            }

            return intArgs;
        }

        private object[] GetMixedArgs(string strMessage)
        {
            // Keeps each space-separated token as a string in an object array; callers call
            // ToString and parse the parts themselves.
            string[] Args = strMessage.Split(' ');
            object[] Rets = new object[Args.Length];

            for (int i = 0; i < Args.Length; i++)
            {
                Rets[i] = Args[i];
            }

            return Rets;
        }

        // ************************************************************************************
        // ************************************************************************************
        private byte[] ParseBinaryMessage(byte[] bytMessage)
        {
            // Default reply for an unrecognised object or property: 255 zero bytes. ReadBufferSize
            // keeps the size set by the previous reply.
            byte[] Response = new byte[255];

            // If byte 1 is 3 or less, the object byte sits at offset 2, otherwise at offset 1, and
            // the property byte follows it. A message too short for these reads throws.
            int Index = 1;
            if (bytMessage[1] <= 3)
            {
                Index = 2;
            }

            // MESSAGE DATA
            var Object = bytMessage[Index++];
            var Property = bytMessage[Index++];

            switch (Object)
            {
                // Only three object/property pairs answer: constituent values (10, 1), status (11,
                // 3) and scan values (16, 12).
                case InterfaceDefs.CONSTITUENT_OBJ:
                    switch (Property)
                    {
                        case 1:
                            Response = GetBinaryConstituentValues();
                            break;
                        default:        // Unrecognised
                            break;
                    }

                    break;

                case InterfaceDefs.SUBS_OBJ:
                    switch (Property)
                    {
                        case 3:
                            Response = GetBinaryStatus();
                            break;
                        default:        // Unrecognised
                            break;
                    }

                    break;

                case InterfaceDefs.SCANNER_OBJ:
                    switch (Property)
                    {
                        case 12:
                            Response = GetScanValues();
                            break;
                        default:        // Unrecognised
                            break;
                    }

                    break;
            }

            return Response;
        }

        #endregion

        #region Private Functions

        // ************************************************************************************
        private int ParseObject(ref string strMess)
        {
            // Reads an optional "$n" prefix naming the object and returns it times ten, so
            // ParseOperator's 1–3 can be added. Example: "$1CAL=3" returns 10 and leaves "CAL=3".
            int intPos = -1;
            string strRest = string.Empty;
            string strObject = string.Empty;

            // A "$" anywhere but at the start is ignored: the message stays whole and the unit's
            // default object is used.
            if (strMess.Contains("$"))
            {
                intPos = strMess.IndexOf("$");
            }

            if (intPos == 0)
            {
                // Only one character is taken as the object, so "$12CAL?" yields object 1 and
                // leaves "2CAL?". A message that is only "$" throws here.
                strObject = strMess.Substring(1, 1);
                strRest = strMess.Substring(2, strMess.Length - 2);
                strMess = strRest;

                int value = 0;
                // A non-digit object gives 0, so Obj then carries only the operator.
                if (int.TryParse(strObject, out value))
                {
                    return value * 10;
                }
                else
                {
                    return 0;
                }
            }

            return UnitObjects[UnitID] * 10;
        }

        // ************************************************************************************
        private int ParseOperator(ref string strMess, ref string strCom)
        {
            int intPos;
            string strRest = string.Empty;

            // LAST OPERATOR QUERY INDICATOR
            intPos = strMess.IndexOf("?*");
            // "?*" is tested before "?" because the plain search would also match its first
            // character and leave "*" in the arguments. Example: "NAME?*" gives command "NAME",
            // empty arguments and 3.
            if (intPos != -1)
            {
                // CONTINUOUS QUERY
                strCom = strMess.Substring(0, intPos);
                strRest = strMess.Substring(intPos + 2, strMess.Length - (intPos + 2));
                strMess = strRest;
                return 3;
            }

            // NORMAL QUERY INDICATOR
            intPos = strMess.IndexOf("?");
            // Example: "SPAN?2 3" gives command "SPAN", arguments "2 3" and 2.
            if (intPos != -1)
            {
                // QUERY
                strCom = strMess.Substring(0, intPos);
                strRest = strMess.Substring(intPos + 1, strMess.Length - (intPos + 1));
                strMess = strRest;
                return 2;
            }

            // WRITE
            intPos = strMess.IndexOf("=");
            // Checked after both query forms, so text containing both "?" and "=" is treated as a
            // query.
            if (intPos != -1)
            {
                strCom = strMess.Substring(0, intPos);
                strRest = strMess.Substring(intPos + 1, strMess.Length - (intPos + 1));
                strMess = strRest;
                return 1;
            }

            // With no operator, the whole text becomes the command and strMess keeps the full
            // text. For example, "START" returns 0.
            strCom = strMess;
            return 0;
        }

        #region Demo Port Functions 

        //************************************************************************************************* 
        //************************************************************ 
        // For Asynchronous usb port demo
        //************************************************************ 
        private void Write_Request_Completed(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Background-worker completion. It stores the result as the pending response, which is
            // null if the result is not a byte array, and then raises demoDataReceived.
            _Response = e.Result as byte[];
            // Copied to a local first, so the null check and the call use the same delegate even
            // if handlers change in between.
            var h = demoDataReceived;

            // We have fnished, need to pass back the recived data
            if (h != null)
            {
                h();
            }
        }

        private void DemoPort_DataReceived()
        {
            // The receive timeout is stopped while this reply is handled, and it is restarted
            // below only if more data is needed.
            if (DataReceivedTimer.Enabled)
                DataReceivedTimer.Stop();

            // Sized by the current ReadBufferSize, which the reply builders set to the length of
            // their reply.
            byte[] ReadBuffer = new byte[ReadBufferSize];   // Allow for binery frame and delimiter
            int data = Read(ref ReadBuffer, 0, ReadBuffer.Length);

            // On which poll command are we waiting?
            WriteRequest wrq = ReadRequest();

            // The request still waiting for an answer supplies the method that processes these
            // bytes.
            if (wrq.wrProcessMethod != null)
            {
                // When the process method returns true the caller is notified. Otherwise the timer
                // restarts with ReceiveTimeoutInterval to wait for the rest.
                if (wrq.wrProcessMethod(ReadBuffer, 0, data))
                {
                    NotifyCaller();
                }
                else
                {
                    DataReceivedTimer.Interval = ReceiveTimeoutInterval;
                    DataReceivedTimer.Start();
                }
            }
            else
            {
                // Without a process method the data cannot be handled, so an error is shown, the
                // link is disconnected and the caller is still notified.
                DisplayStatusMessage("Demo Receive: No poll command set:", (byte)StatLabs.Error, true);

                Disconnect(true, "DemoPort_DataReceived");
                NotifyCaller();
            }
        }
        #endregion
        #region Public Read Function

        //************************************************************************************************* 
        public int Read(ref byte[] bytMessage, int intOffset, int intLength)
        {
            // Make sure we don't try to output more than the buffer contains !
            if (intLength > _Response.Length)
            {
                // The copy is capped at the response length. It always starts at index 0 of both
                // arrays, and intOffset is not used.
                intLength = _Response.Length;
            }

            // Copy and clear out the buffer to hide it from the next read !!
            System.Buffer.BlockCopy(_Response, 0, bytMessage, 0, intLength);
            // After zeroing, a second Read before a new response arrives returns only zeros.
            System.Array.Clear(_Response, 0, _Response.Length);
            return intLength;
        }
        #endregion
        #region Byte Conversion Functions

        private byte[] GetBinaryStatus()
        {
            // Status frame of 7 bytes: 0x01, the size 7 as two big-endian bytes, 0x00, the two
            // bytes of _SENSOR_STATUS, and the SetCheckSum byte at index 6.
            ReadBufferSize = 7;
            byte[] readBuffer = new byte[25];

            // convert to byte array.
            byte[] Size = ConvertToBytes(ReadBufferSize);
            byte[] Status = ConvertToBytes(_SENSOR_STATUS);

            readBuffer[0] = 0x01;
            System.Buffer.BlockCopy(Size, 0, readBuffer, 1, 2);
            readBuffer[3] = 0x00;
            System.Buffer.BlockCopy(Status, 0, readBuffer, 4, 2);
            readBuffer[6] = SetCheckSum(readBuffer, 6);

            return readBuffer;
        }

        private byte[] GetBinaryConstituentValues()
        {
            //Create randomish array
            System.Random rand = new System.Random();
            // New readings on every call, with exclusive upper bounds: value1 is 5.20–5.39, value2
            // 5.0–8.9, value3 4.0–8.9 and value4 7.0–15.4. They do not come from the calibration
            // constituents.
            float value1 = (rand.Next(520, 540) / (float)100);
            float value2 = (rand.Next(50, 90) / (float)10);
            float value3 = (rand.Next(40, 90) / (float)10);
            float value4 = (rand.Next(70, 155) / (float)10);

            // 24 bytes: the 4-byte header, four 4-byte floats at 4–19, two photocell bytes at
            // 20–21, the options byte at 22 and the checksum at 23.
            ushort DataSize = 24;
            ReadBufferSize = 24;
            byte[] readBuffer = new byte[25];
            byte[] Datasize = ConvertToBytes(DataSize);
            byte[] Value1 = ConvertToBytes(value1);
            byte[] Value2 = ConvertToBytes(value2);
            byte[] Value3 = ConvertToBytes(value3);
            byte[] Value4 = ConvertToBytes(value4);
            byte[] Photocells = ConvertToBytes(_Photocells);

            readBuffer[0] = 0x01; //SOH
            System.Buffer.BlockCopy(Datasize, 0, readBuffer, 1, 2); //Datasize
            readBuffer[3] = 0x00; //ACK

            System.Buffer.BlockCopy(Value1, 0, readBuffer, 4, 4); //Value
            System.Buffer.BlockCopy(Value2, 0, readBuffer, 8, 4); //Value
            System.Buffer.BlockCopy(Value3, 0, readBuffer, 12, 4); //Value
            System.Buffer.BlockCopy(Value4, 0, readBuffer, 16, 4); //Value
            System.Buffer.BlockCopy(Photocells, 0, readBuffer, 20, 2); //Photocells
            // _SensorCheckSum, which each CEN write increments, is sent as the options byte.
            readBuffer[22] = _SensorCheckSum; //Options

            readBuffer[23] = SetCheckSum(readBuffer, 23);

            return readBuffer;
        }

        private byte[] GetScanValues()
        {
            int Samples = 20;
            // 20 samples × 4 bytes + 5 = 85, made of the 4-byte header, 80 sample bytes and one
            // checksum byte, which lands at index 84.
            ushort DataSize = (ushort)(Samples * 4 + 5);
            ReadBufferSize = DataSize;
            byte[] readBuffer = new byte[100];

            // convert to byte array.
            byte[] Size = ConvertToBytes(DataSize);

            readBuffer[0] = 0x01;
            System.Buffer.BlockCopy(Size, 0, readBuffer, 1, 2);
            readBuffer[3] = 0x00;

            // Now copy in the sample data array
            int index = 4;
            int ByteCount = 4;
            for (int i = 0; i <= Samples - 1; i++)
            {
                // Each of the first 20 ZoneArray entries is written as four bytes, so ZoneArray
                // must hold at least 20 entries.
                byte[] Row = ConvertToBytes(ZoneArray[i]);
                System.Buffer.BlockCopy(Row, 0, readBuffer, index, ByteCount);
                index += ByteCount;
            }

            // Add in the checksum
            readBuffer[index] = SetCheckSum(readBuffer, index);
            return readBuffer;
        }

        /// <summary>
        /// Reverses BitConverter's machine-order bytes, which gives big-endian order on a
        /// little-endian host. Example: 5.25f has bits 0x40A80000 and is returned as 40 A8 00 00.
        /// </summary>
        private byte[] ConvertToBytes(float fl)
        {
            byte[] fa = new byte[4];
            byte[] result = new byte[4];
            fa = BitConverter.GetBytes(fl);
            for (int i = 0; i <= 3; i++)
            {
                result[i] = fa[3 - i];
            }
            return result;
        }

        /// <summary>
        /// Same reversal for two bytes: 24 comes out as 00 18 on a little-endian host.
        /// </summary>
        private byte[] ConvertToBytes(UInt16 ui)
        {
            byte[] fa = new byte[2];
            byte[] result = new byte[2];
            fa = BitConverter.GetBytes(ui);
            for (int i = 0; i <= 1; i++)
            {
                result[i] = fa[1 - i];
            }
            return result;
        }

        #endregion

        #endregion
    }


    //*************************************************** 
    // Used as a wrapper class so we a just have one 
    // Serial client object at the top. Then if we create
    // a new .Conn object, we don't loose the first Connector_Change
    // registration, and we don't have to create a new Timer and 
    // its objects, as we are referencing the same internal Comms Object
    //*************************************************** 
    public static class DORDANOR_DeviceManeger
    {
        #region Private Global Variables

        /// <summary>
        /// One lazily created instance per connector type, kept for the life of the process and
        /// returned to every caller.
        /// </summary>
        private static CommsInterface mclsSerial;
        private static CommsInterface mclsEthernet;
        private static CommsInterface mclsUsb;
        private static CommsInterface mclsDemo;

        #endregion

        #region Public Functions

        //************************************************* 
        public static CommsInterface SerialPort(int prmProduct)
        {
            // prmProduct does not affect the result; every call after the first returns the same
            // serial instance.
            if (mclsSerial == null)
            {
                mclsSerial = new CommsInterface(ConnectorType.Serial);
            }

            return mclsSerial;
        }

        //************************************************* 
        public static CommsInterface EthernetPort(int prmProduct)
        {
            if (mclsEthernet == null)
            {
                mclsEthernet = new CommsInterface(ConnectorType.Ethernet);
            }

            return mclsEthernet;
        }

        //************************************************* 
        public static CommsInterface UsbPort(int prmProduct)
        {
            if (mclsUsb == null)
            {
                mclsUsb = new CommsInterface(ConnectorType.USB);
            }

            return mclsUsb;
        }

        //************************************************* 
        public static CommsInterface DemoPort(int prmProduct)
        {
            if (mclsDemo == null)
            {
                mclsDemo = new CommsInterface(ConnectorType.Demo);
            }

            return mclsDemo;
        }

        #endregion
    }
}
