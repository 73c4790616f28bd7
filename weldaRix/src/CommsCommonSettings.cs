/*
 * Acts as a process-wide static hub for the comms layer. It raises trace, status and log events to
 * whatever UI has subscribed, and holds shared settings such as the active unit index, hex mode
 * and discovery address. It also compares firmware version strings numerically and builds the COM
 * port list from a WMI device query. Each event is raised only when a handler is attached, so
 * calls made before any UI subscribes are simply dropped. All state is static, so every caller in
 * the process shares the same values.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace weldaRix
{
    public static class CommsCommonSettings
    {
        #region "delegates"
        /// <summary>
        /// Handlers receive the text and a colour number. CollectCommsTrace passes 3 when no colour
        /// is given.
        /// </summary>
        public delegate void DebugMessageCollectionHandler(String msg, Int32 intClr=3);
        public static event DebugMessageCollectionHandler CommsTraceCollector;
        public static event StatusMessageHandler StatusMessage;
        public static event StatusMessageHandler CommsLogChanged;

        /// <summary>
        /// Status handlers get a message and a numeric id. The callers here pass 1 when an
        /// operation failed, 6 for the logging marker and 8 for version-check details.
        /// </summary>
        public delegate void StatusMessageHandler(String msg, Byte id);
        #endregion

        #region "EventTriggers"
        /// <summary>
        /// Raises CommsTraceCollector only when a handler is attached. With none attached, the
        /// trace text is discarded without error.
        /// </summary>
        public static void CollectCommsTrace(String strTxRx,Int32 intColour=3)
        {
            if (CommsTraceCollector != null)
                CommsTraceCollector(strTxRx, intColour);
        }

        /// <summary>
        /// The null check stops a status message sent before anything subscribes from throwing
        /// NullReferenceException.
        /// </summary>
        public static void SendStatusMessage(String msg, Byte id)
        {
            if (StatusMessage != null)
            {
                StatusMessage(msg, id);
            }
        }

        /// <summary>
        /// Reports the logging state on CommsLogChanged as "[C]" when on and as an empty string
        /// when off, always with id 5.
        /// </summary>
        private static void NotifyLogChange(Boolean logStatus)
        {
            if (CommsLogChanged != null)
            {
                CommsLogChanged(logStatus ? "[C]" : "", 5);
            }
        }
        #endregion

        /// <summary>
        /// True while at least one trace handler is attached, so a caller can check it before
        /// building trace text that nobody would receive.
        /// </summary>
        public static Boolean DebugEventSet
        {
            get { return CommsTraceCollector != null; }
        }

        public static Boolean DebugWindowShown { get; set; }
        public static Boolean PeekerWindowShown { get; set; }
        public static frmPeeker PeekerWindow;
        public static frmDebug DebugWindow;

        public static event EventHandler ActiveIndexChanged;
        private static Int32 _ActiveIndex;

        public static Int32 ActiveIndex
        {
            get { return _ActiveIndex; }
            set
            {
                // The value is stored before the event fires, so handlers that read ActiveIndex
                // see the new value. The event fires on every set, even when the value is
                // unchanged, and any exception a handler throws is swallowed.
                _ActiveIndex = value;
                try
                {
                    if (ActiveIndexChanged != null) ActiveIndexChanged(null, EventArgs.Empty);
                }
                catch (Exception)
                {
                }
            }
        }

        #region NewFirmwareAvailable

        /// <summary>
        /// Translate version strings into integers
        /// Subtract the second version from the first
        /// </summary>
        /// <param name="CurrentVersion">Version to compare</param>
        /// <param name="LiteralVersion">Version to compare against</param>
        /// <returns>Numeric difference between the two versions</returns>
        public static Double A_Minus_B(String CurrentVersion, String LiteralVersion)
        {
            // Each version string is reduced to a double, so only the numeric gap is returned, not
            // just its sign. Dotted parts are compared as separate integers, so "2.10" is newer
            // than "2.9".
            Double dblLiteralVersion = VersionToDouble(LiteralVersion);
            Double dblCurrentVersion = VersionToDouble(CurrentVersion);

            // A positive result means CurrentVersion is newer. For example, "3.06" against "3.10"
            // gives 3006000 − 3010000 = −4000. A string with no usable version counts as 0.
            Double diff = dblCurrentVersion - dblLiteralVersion;
            SendStatusMessage("Version check Current " + CurrentVersion + " numeric " + dblCurrentVersion + " against " + LiteralVersion + " numeric " + dblLiteralVersion + " difference " + diff, 8);
            return diff;
        }

        /// <summary>
        /// Convert versionstring into numeric
        /// </summary>
        /// <param name="strVersion">Version string</param>
        /// <returns>Numeric version</returns>
        private static Double VersionToDouble(String strVersion)
        {
            try
            {
                // A null version throws here, and the catch below turns it into 0.
                strVersion = strVersion.ToLower()
;
// Extract numeric component
                Match M = Regex.Match(strVersion, @"\d+(\.\d+)+");

                // The pattern needs at least one dot, so "5" yields 0 while "v1.2" matches "1.2".
                // Only the first match in the string is used.
                Double dblRetVal = 0D;
                if (M.Success)
                {
                    // Each dotted part is a whole number worth 1000 of the part after it, so
                    // "3.06" is 3006000 and "3.10.2" is 3010002.
                    String[] strParts = M.Value.Split('.');
                    // Parts after the third get fractional weights, so a fourth part of 4 adds
                    // 0.004.
                    for (Int32 i = 0; i < strParts.Length; i++)
                        dblRetVal += Double.Parse(strParts[i], System.Globalization.CultureInfo.InvariantCulture) * Math.Pow(1000D, 2 - i);
                    // This is the position just past the matched digits. Only the single character
                    // at this position is checked as a letter suffix.
                    Int32 intLoc = strVersion.IndexOf(M.Value) + (M.Value.Length);
                    Double dblLetter = 0D;

                    // With nothing after the number, no suffix is added.
                    if (strVersion.Length > intLoc)
                    {
                        Char c = strVersion[intLoc];
                        // Only one ASCII letter a–z counts. "1.2-b" gets no suffix because the
                        // character checked is the hyphen.
                        M = Regex.Match(c.ToString(), @"[a-z]");
                        if (M.Value.Length == 1)
                        {
                            // After ToLower, 'a' maps to 1 and 'z' to 26, each worth 0.0001. So
                            // "1.2b" becomes 1002000.0002, and a suffix ranks above the bare number
                            // but below the next version.
                            Int32 intLetter = (Int32)c;
                            intLetter -= 96;
                            dblLetter = intLetter / 10000D;
                        }
                        dblRetVal += dblLetter;
                    }
                    return (dblRetVal);
                }
                return 0D;
            }
            catch (Exception)
            {
                return 0D;
            }
        }
        #endregion

        static void ShowCommsTrace()
        {
            // The flag stops a second trace window from opening. While it stays true, later calls
            // do nothing.
            if (!DebugWindowShown)
            {
                DebugWindowShown = true;
                frmDebug frmTrace = new frmDebug();
                frmTrace.Show();
            }
        }

        /// <summary>
        /// When true, NeedsHexPrefix hex-encodes every command payload.
        /// </summary>
        public static Boolean HexString = false;

        /// <summary>
        /// Returns the prefix, payload and encoding flag for a command value. With HexString off,
        /// the value passes through unchanged as (empty, value, CommDEF.ASCII). With it on, each
        /// UTF-8 byte becomes two upper-case hex digits, so "Ab" gives ("H", "4162",
        /// CommDEF.UTF8_HEX_BYTES). An empty value keeps the "H" prefix with an empty payload. A
        /// null value throws when HexString is on.
        /// </summary>
        public static Tuple<String, String, Byte> NeedsHexPrefix(String strVal)
        {
            Byte intDefLen = CommDEF.ASCII;
            String strHexPrefix = String.Empty;
            String strCmdPayload = strVal;
            if (HexString)
            {
                strHexPrefix = "H";
                intDefLen = CommDEF.UTF8_HEX_BYTES;
                if (strVal.Length > 0)
                {
                    strCmdPayload = String.Empty;
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strVal);
                    for (Int32 i = 0; i < bytes.Length; i++)
                    {
                        strCmdPayload += bytes[i].ToString("X2");
                    }
                }
            }
            return Tuple.Create(strHexPrefix, strCmdPayload, intDefLen);
        }

        public static Boolean AnyConnected = false;

        public static ConnectorType UnitConnection
        {
            get { return _UnitConnection; }
            set { _UnitConnection = value; }
        }

        // Private Functions

        static Int32 CompareKey(KeyValuePair<String, String> a, KeyValuePair<String, String> b)
        {
            // String.CompareTo compares culture-sensitively character by character, not by number,
            // so "COM10" sorts before "COM2".
            return a.Key.CompareTo(b.Key); 
        }

        static Int32 CompareValue(KeyValuePair<String, String> a, KeyValuePair<String, String> b)
        {
            return a.Value.CompareTo(b.Value);
        }

        /// <summary>
        /// Rebuilds ComInfoList from scratch on each call. On any exception the list is set to null
        /// and a status message with id 1 is sent, so callers must handle null as well as an empty
        /// list.
        /// </summary>
        public static void GetSerialPortList()
        {
            String step = String.Empty;
            try
            {
                step = "Create List";
                ComInfoList = new List<KeyValuePair<String, String>>();
                // Only bothers to get devices that have a caption containing (COM
                step = "Search List";
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_PnPEntity");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", query.QueryString);
                step = "Loop List";

                // The step text is updated throughout so that a failure message names the stage
                // that failed. The searcher and its results are released after the loop.
                using (searcher)
                using (ManagementObjectCollection colDevices = searcher.Get())
                foreach (ManagementObject queryObj in colDevices)
                {
                    step = "Create caption";
                    if (queryObj != null)
                    {
                        step = "queryObj Not null";
                        if (queryObj["Caption"] != null)
                        {
                            step = "caption Not null";
                            String caption = queryObj["Caption"].ToString();
                            if (caption.Contains("(COM"))
                            {
                                step = "Get Name";

                                // For the caption "USB Serial Port (COM3)", the key becomes "COM3"
                                // and the value "COM3 (USB Serial Port )", keeping the space
                                // before the bracket. LastIndexOf picks the last "(COM", so any
                                // earlier one stays in the description.
                                String comportname = caption.Substring(caption.LastIndexOf("(COM")).Replace("(", string.Empty).Replace(")", string.Empty);
                                String comPortFullName = comportname + " (" + caption.Substring(0, caption.LastIndexOf("(COM")) + ")";
                                // Duplicate port names are not filtered, so two devices reporting
                                // the same port give two entries.
                                ComInfoList.Add(new KeyValuePair<String, String>(comportname, comPortFullName));
                            }
                        }
                    }
                }
                step = "Check Count";
                if (ComInfoList.Count > 1)
                {
                    step = "Sort List";
                    ComInfoList.Sort(CompareKey);
                }

            }
            catch (ManagementException mex)
            {
                ComInfoList = null;
                weldaRix.CommsCommonSettings.SendStatusMessage("GetSerialPortList: " + step + " " + mex.Message, 1);
            }
            catch (Exception ex)
            {
                ComInfoList = null;
                weldaRix.CommsCommonSettings.SendStatusMessage("GetSerialPortList: " + step + " " + ex.Message, 1);
            }
        }

        static Boolean _LogComms = false;
        public static Boolean LogComms {
            get
            {
                return _LogComms;
            }
            set
            {
                // The logging marker goes out on StatusMessage with id 6, not on CommsLogChanged.
                _LogComms = value;
                SendStatusMessage(_LogComms ? "[C]" : String.Empty, 6);
            }
        }

        public static String CommsFilePath = String.Empty;

        /// <summary>
        /// Where the unit discovery query (CommsAsyncClass.GetUnitNames) is sent: the broadcast
        /// address, or one unit's address (127.0.0.1 for a unit on this machine).
        /// </summary>
        public static String DiscoveryAddress = "255.255.255.255";

        public static Int32 NoOfUnitsConnected = 0;

        public static String DisConnectMessage = String.Empty;

        /// <summary>
        /// Each entry's key is a port name such as "COM3", and its value is the display text. The
        /// list is null until GetSerialPortList runs, and again after it fails.
        /// </summary>
        public static List<KeyValuePair<String, String>> ComInfoList;

        static ConnectorType _UnitConnection;
    }
}
