/*
 * Sends text and binary commands to a scanning device through the asynchronous helpers inherited
 * from CommsAsyncClass, and turns each reply into state held on this partial class. Each public
 * method builds a CallDetails with CallBacks and issues one request (ReadStr, ReadByte, ReadFloat,
 * ReadFloatArray, BinReadFloatArray, WriteCmd or WriteFloat). It names a private handler and a
 * number, and the handler's switch on intCount matches that number. The handler pulls the reply
 * with CollectData, then either sends the next request with a higher number or ends with
 * CallbackApp. The version query and the profile read are state machines driven by that number,
 * and they rely on fields such as ConnectionObject, bytZones1 and bytZones2 that are set before
 * the first request goes out.
 */
using System;
using System.Windows.Forms;
using weldaRix;

namespace MultiScanView
{
    public partial class CommsInterface : CommsAsyncClass
    {
        /// <summary>
        /// Start the scan
        /// </summary>
        public void StartScan(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            // CallBacks packages the caller's object, completion delegate, count and confirm flag
            // into the CallDetails that travels with the request; every public command below
            // starts the same way.
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // START is sent as a string read rather than a plain write, so the controller's text
            // reply is routed to StartScan_ with number 0.
            ReadStr(ScanController, null, "START", StartScan_, 0, theResponse);
        }

        /// <summary>
        /// The reply text is collected into strTest and then not used, so only the outcome recorded
        /// in theResponse reaches the caller.
        /// </summary>
        private void StartScan_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            // Handlers start from a new CallDetails rather than the one built in the public
            // method; CollectData is given it along with the target variable, and a negative
            // return from CollectData marks failure throughout this class.
            CallDetails theResponse = new CallDetails();
            String strTest = string.Empty;

            CollectData(ref strTest, theResponse);

            CallbackApp(theResponse);
        }

        /// <summary>
        /// Park the scanner
        /// </summary>
        public void ParkScan(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // PARK is a write answered through DefaultReply with 0, which falls to its string
            // branch.
            WriteCmd(ScanController, null, "PARK", DefaultReply, 0, theResponse);
        }

        /// <summary>
        /// Stop the scan
        /// </summary>
        public void StopScan(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // STOP uses the same write-and-acknowledge pattern as PARK.
            WriteCmd(ScanController, null, "STOP", DefaultReply, 0, theResponse);
        }


        /// <summary>
        /// Move scanner one step left
        /// </summary>
        public void JogLeft(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // LEFT is issued as a string read, so its reply comes back through JogLeft_ instead of
            // DefaultReply.
            ReadStr(ScanController, null, "LEFT", JogLeft_, 0, theResponse);
        }

        private void JogLeft_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            String strTest = string.Empty;

            CollectData(ref strTest, theResponse);

            CallbackApp(theResponse);
        }

        /// <summary>
        /// Move scanner one step right
        /// </summary>
        public void JogRight(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // RIGHT mirrors JogLeft, with the reply routed to JogRight_.
            ReadStr(ScanController, null, "RIGHT", JogRight_, 0, theResponse);
        }

        private void JogRight_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            String strTest = string.Empty;

            CollectData(ref strTest, theResponse);


            CallbackApp(theResponse);
        }
        

        /// <summary>
        /// Set from the VER? reply in step 2 of the version query, and compared there against
        /// "3.02" and "3.03" to choose protocol options.
        /// </summary>
        public String VersionStr
        {
            get;
            set;
        }

        /// <summary>
        /// Read the connection object, version, name, serial number and unit ID
        /// </summary>
        public void GetVersionOject(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            // Reset to 0 so that OBJ? is sent to object 0 before the device has reported which
            // object to use.
            ConnectionObject = 0;

            // This is step 1 of five. ReadByte is used because the reply to OBJ? is stored as a
            // byte object number.
            ReadByte(ConnectionObject, null, "OBJ?", GetVersionObject_, 1, theResponse);
        }

        /// <summary>
        /// The five steps send OBJ?, VER?, NAME?, SER? and ID? in order, and each case sends the
        /// next one. A failure at steps 1 to 3 stops the chain and calls back with a message. A
        /// failure at step 4 or 5 adds text to Response, but the error code is cleared to NO_ERROR,
        /// so the chain still finishes and reports success.
        /// </summary>
        private void GetVersionObject_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            String strStr = string.Empty;
            Byte bytTest = new Byte();
            byte bytObject;
            switch (intCount)
            {
                case 1:
                    bytObject = 0;
                    if (CollectData(ref bytObject, theResponse) >= 0)
                    {
                        // From here on the chain addresses the object number the device reported,
                        // not 0.
                        ConnectionObject = bytObject;
                        ReadStr(ConnectionObject, null, "VER?", GetVersionObject_, 2, theResponse);
                    }
                    else
                    {
                        theResponse.Response = "No connection object:" + theResponse.ErrorResponse;
                        CallbackApp(theResponse);
                    }
                    break;
                case 2:
                    if (CollectData(ref strStr, theResponse) >= 0)
                    {
                        VersionStr = strStr;
                        // A non-negative result from A_Minus_B gates each option. With "3.03",
                        // both tests pass: INDEX_OFFSET becomes 1 and BINARY_ZONES becomes true,
                        // which switches ReadProfile to binary reads. With "3.02", only
                        // INDEX_OFFSET is set. With "3.01", neither is touched.
                        if (CommsCommonSettings.A_Minus_B(VersionStr, "3.02") >= 0)
                        {
                            INDEX_OFFSET = 1;
                            if (CommsCommonSettings.A_Minus_B(VersionStr, "3.03") >= 0)
                            {
                                BINARY_ZONES = true;
                            }
                        }
                        CommandID = "Vers1";
                        ReadStr(ConnectionObject, null, "NAME?", GetVersionObject_, 3, theResponse);
                    }
                    else
                    {
                        theResponse.Response = ":No Version" + theResponse.ErrorResponse;
                        CallbackApp(theResponse);
                    }
                    break;
                case 3:
                    if (CollectData(ref strStr, theResponse) >= 0)
                    {
                        // The frame name read here is stored on Connection and is not sent back to
                        // the caller separately.
                        Connection.Name = strStr;
                        ReadStr(ConnectionObject, null, "SER?", GetVersionObject_, 4, theResponse);
                    }
                    else
                    {
                        theResponse.Response = ":No Frame Name" + theResponse.ErrorResponse;
                        CallbackApp(theResponse);
                    }
                    break;
                case 4:
                    if (CollectData(ref strStr, theResponse) >= 0)
                    {
                        Connection.SerialNumber = strStr;
                    }
                    else
                    {
                        theResponse.Response = ":No Serial number" + theResponse.ErrorResponse;
                        // Clearing the error code lets a missing serial number show in the
                        // Response text without failing the whole version query; the chain goes on
                        // to ID? either way.
                        theResponse.ErrorCode = CommError.NO_ERROR;
                    }
                    ReadByte(ConnectionObject, null, "ID?", GetVersionObject_, 5, theResponse);
                    break;
                case 5:
                    if (CollectData(ref bytTest, theResponse) >= 0)
                    {
                        ID = bytTest;
                    }
                    else
                    {
                        // Falls back to 1 when the ID? reply cannot be collected, and clears the
                        // error as step 4 does.
                        ID = 1;
                        theResponse.Response = ":No ID" + theResponse.ErrorResponse;
                        theResponse.ErrorCode = CommError.NO_ERROR;
                    }
                    // Runs only at the end of the chain, so it sees the ConnectionObject reported
                    // in step 1 rather than the 0 used to ask for it.
                    SetUnitPollType(ConnectionObject, ARRAY_SIZE, true);

                    CallbackApp(theResponse);
                    break;
            }
        }

        public void GetFrameLimits(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            // The reply to NAME?* is parsed as an integer and stored as the longest name the frame
            // accepts.
            ReadStr(ScanController, null, "NAME?*", GetFrameLimits_, 1, theResponse);
        }

        /// <summary>
        /// If the reply collects but is not an integer, ErrorCode is set to 2 and MaxNameLength
        /// keeps its old value. For example, "16" stores 16, while "abc" stores nothing. If
        /// CollectData itself fails, the parse is skipped and whatever error CollectData recorded
        /// is passed on.
        /// </summary>
        private void GetFrameLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            String strStr = string.Empty;

            Int32 intStr = 0;

            if (CollectData(ref strStr, theResponse) >= 0)
            {
                if (!Int32.TryParse(strStr, out intStr))
                {
                    theResponse.ErrorCode = 2;
                }
                else
                {
                    Connection.MaxNameLength = intStr;
                }
            }

            CallbackApp(theResponse);
        }

        public void GetSerialNumberLimits(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "SER?*", GetSerialNumberLimits_, 1, theResponse);
        }

        /// <summary>
        /// Works like GetFrameLimits_, but stores the parsed SER?* reply in MaxSerialNumberLength,
        /// with the same error code 2 for a non-numeric reply.
        /// </summary>
        private void GetSerialNumberLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            String strStr = string.Empty;

            Int32 intStr = 0;

            if (CollectData(ref strStr, theResponse) >= 0)
            {
                if (!Int32.TryParse(strStr, out intStr))
                {
                    theResponse.ErrorCode = 2;
                }
                else
                {
                    Connection.MaxSerialNumberLength = intStr;
                }
            }

            CallbackApp(theResponse);
        }

        /// <summary>
        /// Sets the Frame name
        /// </summary>
        public void SetFrameName(String strName, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // strName is appended directly after NAME=, so the text goes to the device exactly as
            // given. Its length limit can be read first with GetFrameLimits.
            WriteCmd(ScanController, null, "NAME=" + strName, DefaultReply, 0, theResponse);
        }
        /// <summary>
        /// Sets the Frame serial number
        /// </summary>
        public void SetFrameSerialNumber(String strName, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // Same pattern as SetFrameName. The limit read by GetSerialNumberLimits applies here.
            WriteCmd(ScanController, null, "SER=" + strName, DefaultReply, 0, theResponse);
        }

        /// <summary>
        /// Shared reply handler. intCount picks how the reply is decoded: 1 byte, 2 UInt16, 3 int,
        /// 4 float, any other value a string. A decode failure sets error code 2, and whatever was
        /// collected is handed back as the response. A write that succeeds raises SettingsChanged while
        /// SettingsChangedEventEnabled is set.
        /// </summary>
        private void DefaultReply(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            String strTest = string.Empty;
            CallDetails theResponse = new CallDetails();
            byte bytTest = 0;
            UInt16 u16Test = 0;
            int intTest = 0;
            float fltTest = 0;
            int intRes = -1;

            // The number chosen by the sender decides the decode. The alarm, alert, range and
            // manual target writes pass 4, so their echo is read as a float. PARK, STOP, NAME= and
            // SER= pass 0 and land in the string branch.
            switch (intCount)
            {
                case 1:
                    intRes = CollectData(ref bytTest, theResponse);
                    break;
                case 2:
                    intRes = CollectData(ref u16Test, theResponse);
                    break;
                case 3:
                    intRes = CollectData(ref intTest, theResponse);
                    break;
                case 4:
                    intRes = CollectData(ref fltTest, theResponse);
                    break;
                default:
                    intRes = CollectData(ref strTest, theResponse);
                    break;
            }
            // SettingsChanged is raised synchronously here, before the caller's own callback runs
            // through CallbackApp.
            if (intRes < 0)
                theResponse.ErrorCode = 2;
            else if (SettingsChangedEventEnabled && SettingsChanged != null)
                SettingsChanged();

            theResponse.Response = theResponse.DataStructure;

            CallbackApp(theResponse);
        }

        /// <summary>
        /// Read the zero point
        /// </summary>
        public void ReadZero(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // The command is ZERO? followed by CalIndex and a literal 0; for example, a CalIndex
            // of 2 gives "ZERO?2 0".
            ReadFloat(SensorBoard, null, "ZERO?" + CalIndex + " 0", ReadZero_, 0, theResponse);
        }

        private void ReadZero_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;

            if (CollectData(ref fltTest, theResponse) >= 0)
            {
                // ZeroValue keeps its previous value when the reply cannot be collected; the
                // caller still gets the error through CallbackApp.
                ZeroValue = fltTest;
            }

            CallbackApp(theResponse);
        }

        /// <summary>
        /// Read the two channel averages
        /// </summary>
        public void GetAverages(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            // Step 1 of two. MAVG? is read first, and TAVG? follows from the handler.
            ReadFloat(ScanController, null, "MAVG?", GetAverages_, 1, theResponse);
        }

        /// <summary>
        /// A failed MAVG? read does not stop the chain. TAVG? is still sent with the same
        /// theResponse, and the caller is called back only once, after the second reply.
        /// </summary>
        private void GetAverages_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;
            switch (intCount)
            {
                case 1:
                    if (CollectData(ref fltTest, theResponse) >= 0)
                    {
                        // The chained assignment writes the same float to Channel1Avg and to the
                        // Average of the first entry in Constituents.Details.
                        Channel1Avg = Constituents.Details[0].Average = fltTest;
                    }
                    ReadFloat(ScanController, null, "TAVG?", GetAverages_, 2, theResponse);
                    break;
                case 2:
                    if (CollectData(ref fltTest, theResponse) >= 0)
                    {
                        Channel2Avg = fltTest;
                    }
                    CallbackApp(theResponse);
                    break;
            }
        }

        public void ReadDisplayWidth(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            // ReadDisplayWidth_ ignores intCount, so 0 is only a placeholder for routing.
            ReadFloat(ScanController, null, "WIDTH?", ReadDisplayWidth_, 0, theResponse);
        }

        private void ReadDisplayWidth_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;

            if (CollectData(ref fltTest, theResponse) >= 0)
            {
                // DisplayWidth holds the value after ImperialMetric.Distance.Display_mm, while
                // DisplayWidthRaw keeps the device value as received.
                DisplayWidth = ImperialMetric.Distance.Display_mm(fltTest);
                DisplayWidthRaw = fltTest;
            }

            CallbackApp(theResponse);
        }

        public void ReadFrameLength(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "ELIM?", ReadFrameLength_, 0, theResponse);
        }

        private void ReadFrameLength_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;

            if (CollectData(ref fltTest, theResponse) >= 0)
            {
                // Only the Display_mm result is kept for the frame length; unlike the display
                // width, no raw copy is stored.
                FrameLength = ImperialMetric.Distance.Display_mm(fltTest);
            }

            CallbackApp(theResponse);
        }

        public void ReadMotorEdge(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "MEDGE?", ReadMotorEdge_, 0, theResponse);
        }

        private void ReadMotorEdge_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;

            if (CollectData(ref fltTest, theResponse) >= 0)
            {
                // The motor edge is stored after the same Display_mm step, and left unchanged if
                // the reply cannot be collected.
                MotorEdge = ImperialMetric.Distance.Display_mm(fltTest);
            }

            CallbackApp(theResponse);
        }

        public void ReadIdlerEdge(object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            // ReadIdlerEdge_ does not switch on intCount, so the 2 passed here has no effect on
            // how the reply is decoded.
            ReadFloat(ScanController, null, "IEDGE?", ReadIdlerEdge_, 2, theResponse);
        }

        private void ReadIdlerEdge_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;

            if (CollectData(ref fltTest, theResponse) >= 0)
            {
                // Stored after the same Display_mm step as the other edge and length reads.
                IdlerEdge = ImperialMetric.Distance.Display_mm(fltTest);
            }

            CallbackApp(theResponse);
        }

        /// <summary>
        /// Read the Moisture Profile
        /// </summary>
        public void ReadProfile(Byte ScanDirection, Byte Zones1, Byte Zones2 = 0, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // The direction and zone counts are kept in fields because the binary handler needs
            // them in later steps, after this method has returned.
            bytScanDirection = ScanDirection;
            bytZones1 = Zones1;
            bytZones2 = Zones2;

            // The live first-constituent profile is saved into PrevMoistureArray before both live
            // arrays are cleared. If Constituent0Array is null, PrevMoistureArray is left all
            // zeros by the clear just before.
            Array.Clear(PrevMoistureArray, 0, ARRAY_SIZE);
            if (Constituent0Array != null)
            {
                Array.Copy(Constituent0Array, PrevMoistureArray, ARRAY_SIZE);
            }
            Array.Clear(Constituent0Array, 0, ARRAY_SIZE);
            Array.Clear(Constituent1Array, 0, ARRAY_SIZE);

            // BINARY_ZONES is set during the version query for version 3.03 and above. Otherwise
            // the text queries ZONES?M and ZONES?T are used, through ReadProfile_.
            if (BINARY_ZONES)
            {
                // Starts the binary chain at step 1, passing the scan direction and the first zone
                // count with the request.
                BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 12, "SCANNER_OBJ", ReadProfileBin_, 1, theResponse, bytScanDirection, bytZones1);
            }
            else
            {
                ReadFloatArray(DEFS.SCAN_CONTROLLER, null, "ZONES?M", ReadProfile_, 1, theResponse);
            }

        }

        /// <summary>
        /// Each reply is collected into a fresh buffer of ARRAY_SIZE and copied into a constituent
        /// array. A zone count above 50 needs a second read, whose values go in from index 50.
        /// Steps 1 and 2 fill Constituent0Array. When the second profile is enabled and
        /// SecondConstituentType is 0, the chain goes on to fill Constituent1Array. It uses steps 3
        /// and 4 with bytZones2 when SecondConstituentSource is 0, and steps 5 and 6 with bytZones1
        /// when the source is above 0. Each branch either sends the next read or calls CallbackApp.
        /// </summary>
        private void ReadProfileBin_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float[] fltAry;
            // ProfileLock is held for one step's copy at a time and released between steps, so it
            // guards each copy, not the whole multi-step read.
            lock (ProfileLock)
            {
                switch (intCount)
                {
                    case 1:
                        fltAry = new float[ARRAY_SIZE];
                        if (CollectData(ref fltAry, theResponse) >= 0)
                        {
                            if (bytZones1 > 50)
                            {
                                // Only the first 50 zones are taken from this reply; the rest come
                                // in step 2.
                                Array.Copy(fltAry, 0, Constituent0Array, 0, 50);
                                BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 13, "SCANNER_OBJ", ReadProfileBin_, 2, theResponse);
                            }
                            else
                            {
                                // With 50 zones or fewer, one read covers the whole first profile,
                                // so the chain goes straight to the second profile or ends.
                                Array.Copy(fltAry, 0, Constituent0Array, 0, bytZones1);
                                if (GeneralSettings.SecondProfileEnabled && GeneralSettings.SecondConstituentType == 0)
                                {
                                    if (GeneralSettings.SecondConstituentSource > 0)
                                    {
                                        BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 14, "SCANNER_OBJ", ReadProfileBin_, 5, theResponse, bytScanDirection, bytZones1);
                                    }
                                    else
                                    {
                                        // With SecondConstituentSource at 0, the second profile is
                                        // sized by bytZones2 and continues at step 3.
                                        BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 12, "SCANNER_OBJ", ReadProfileBin_, 3, theResponse, bytScanDirection, bytZones2);
                                    }
                                }
                                else
                                {
                                    CallbackApp(theResponse);
                                }
                            }
                        }
                        else
                        {
                            CallbackApp(theResponse);
                        }
                        break;
                    case 2:
                        fltAry = new float[ARRAY_SIZE];
                        if (CollectData(ref fltAry, theResponse) >= 0)
                        {
                            // Offset 50 continues where step 1 stopped; for example, a bytZones1
                            // of 80 copies 30 values into indices 50 to 79.
                            Array.Copy(fltAry, 0, Constituent0Array, 50, bytZones1 - 50);
                            if (GeneralSettings.SecondProfileEnabled && GeneralSettings.SecondConstituentType == 0)
                            {
                                if (GeneralSettings.SecondConstituentSource > 0)
                                {
                                    BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 14, "SCANNER_OBJ", ReadProfileBin_, 5, theResponse, bytScanDirection, bytZones1);
                                }
                                else
                                {
                                    BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 12, "SCANNER_OBJ", ReadProfileBin_, 3, theResponse, bytScanDirection, bytZones2);
                                }
                            }
                            else
                            {
                                CallbackApp(theResponse);
                            }
                        }
                        else
                        {
                            CallbackApp(theResponse);
                        }
                        break;
                    case 3:
                        fltAry = new float[ARRAY_SIZE];
                        if (CollectData(ref fltAry, theResponse) >= 0)
                        {
                            if (bytZones2 > 50)
                            {
                                // Like step 1, the first 50 zones of the second profile come from
                                // this reply, and step 4 fetches the rest.
                                Array.Copy(fltAry, 0, Constituent1Array, 0, 50);
                                BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 13, "SCANNER_OBJ", ReadProfileBin_, 4, theResponse);
                            }
                            else
                            {
                                // With bytZones2 at 50 or fewer, this single read completes the
                                // second profile and the chain ends here.
                                Array.Copy(fltAry, 0, Constituent1Array, 0, bytZones2);
                                CallbackApp(theResponse);
                            }
                        }
                        else
                        {
                            CallbackApp(theResponse);
                        }
                        break;
                    case 4:
                        fltAry = new float[ARRAY_SIZE];
                        if (CollectData(ref fltAry, theResponse) >= 0)
                        {
                            // If the second half fails, the caller is still called back, with the
                            // first 50 values already in place.
                            Array.Copy(fltAry, 0, Constituent1Array, 50, bytZones2 - 50);
                        }
                        CallbackApp(theResponse);
                        break;
                    case 5:
                        fltAry = new float[ARRAY_SIZE];
                        if (CollectData(ref fltAry, theResponse) >= 0)
                        {
                            if (bytZones1 > 50)
                            {
                                // Steps 5 and 6 size the second profile by bytZones1, not
                                // bytZones2, so both profiles have the same number of zones.
                                Array.Copy(fltAry, 0, Constituent1Array, 0, 50);
                                BinReadFloatArray(DEFS.SCAN_CONTROLLER, null, InterfaceDefs.SCANNER_OBJ, 15, "SCANNER_OBJ", ReadProfileBin_, 6, theResponse);
                            }
                            else
                            {
                                Array.Copy(fltAry, 0, Constituent1Array, 0, bytZones1);
                                CallbackApp(theResponse);
                            }
                        }
                        else
                        {
                            CallbackApp(theResponse);
                        }
                        break;
                    case 6:
                        fltAry = new float[ARRAY_SIZE];
                        if (CollectData(ref fltAry, theResponse) >= 0)
                        {
                            // Completes the second profile from index 50, using the same zone
                            // count as the first profile.
                            Array.Copy(fltAry, 0, Constituent1Array, 50, bytZones1 - 50);
                        }
                        CallbackApp(theResponse);
                        break;
                }
            }
        }

        private void ReadProfile_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            switch (intCount)
            {
                case 1:
                    // When the first read fails, the caller is called back with its error.
                    if (CollectData(ref Constituent0Array, theResponse) >= 0)
                    {
                        // The second text query is sent only after the first profile has been
                        // collected into Constituent0Array by ref.
                        ReadFloatArray(DEFS.SCAN_CONTROLLER, null, "ZONES?T", ReadProfile_, 2, theResponse);
                    }
                    else
                    {
                        CallbackApp(theResponse);
                    }

                    break;
                case 2:
                    // A failed second read is changed to NO_ERROR, so the first profile is still
                    // delivered as a success.
                    if (CollectData(ref Constituent1Array, theResponse) < 0)
                    {
                        theResponse.ErrorCode = CommError.NO_ERROR;
                    }
                    CallbackApp(theResponse);
                    break;
            }
        }


        public void SetScanAlarmHi(int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // The command text is ALRHI= followed by the recipe index, the constituent and a
            // space, and the float is passed to WriteFloat separately. For example, recipe 3 and
            // constituent 1 give the prefix "ALRHI=3 1 ". The 4 makes DefaultReply read the echo
            // as a float.
            WriteFloat(ScanController, null, "ALRHI=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
        }

        public void SetScanAlarmLo(int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // Same layout as the high alarm, with the ALRLO= prefix.
            WriteFloat(ScanController, null, "ALRLO=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
        }

        public void SetScanAlertHi(int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // Alert limits use the same prefix layout with ALEHI= and ALELO=.
            WriteFloat(ScanController, null, "ALEHI=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
        }

        public void SetScanAlertLo(int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            WriteFloat(ScanController, null, "ALELO=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
        }

        public void SetScanRangeHi(int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);

            // Range limits follow the same pattern with RNGHI= and RNGLO=.
            WriteFloat(ScanController, null, "RNGHI=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
        }

        public void SetScanRangeLo(int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(ScanController, null, "RNGLO=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
        }

        public void SetScanTarget(bool blAuto, int RecipeIndex, byte bytConstit, float fltValue, object obj = null, CommsAsyncClass.RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails theResponse = CallBacks(obj, outCall, intCount, confirmCommand);
            // The target is stored locally before the write is sent. Constituent 0 goes to
            // ScanTarget1, and any other value goes to ScanTarget2.
            if (bytConstit == 0) { ScanTarget1 = fltValue; } else { ScanTarget2 = fltValue; }

            // In auto mode, the recipe index is passed where other writes pass a step number. The
            // auto handler receives it as intCount and uses it as the recipe for its follow-up
            // limit writes.
            if (blAuto)
            {
                if (bytConstit == 0)
                {
                    WriteFloat(ScanController, null, "TARG=" + RecipeIndex + " " + bytConstit + " ", fltValue, AutoTargets0_, RecipeIndex, theResponse);
                }
                else
                {
                    WriteFloat(ScanController, null, "TARG=" + RecipeIndex + " " + bytConstit + " ", fltValue, AutoTargets1_, RecipeIndex, theResponse);
                }
            }
            else
            {
                // In manual mode, only the target itself is written, and the reply is decoded as a
                // float by DefaultReply.
                WriteFloat(ScanController, null, "TARG=" + RecipeIndex + " " + bytConstit + " ", fltValue, DefaultReply, 4, theResponse);
            }
        }

        /// <summary>
        /// After the target write succeeds, six limits are derived from ScanTarget1 and the
        /// AutoAlarm, AutoAlert and AutoRange margins, stored, and sent to the device for the same
        /// recipe and constituent 0. For example, a target of 12.0 with AutoAlarm 2.0 gives alarm
        /// limits of 14.0 and 10.0.
        /// </summary>
        private void AutoTargets0_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            float fltTest = 0;

            if (CollectData(ref fltTest, theResponse) >= 0)
            {
                // Each limit is stored before it is written, and the writes use default arguments,
                // so no completion delegate is passed for them; their replies go through
                // DefaultReply.
                ScanAlarmHi1 = ScanTarget1 + AutoAlarm;
                SetScanAlarmHi(intCount, 0, ScanAlarmHi1);
                ScanAlarmLo1 = ScanTarget1 - AutoAlarm;
                SetScanAlarmLo(intCount, 0, ScanAlarmLo1);
                ScanAlertHi1 = ScanTarget1 + AutoAlert;
                SetScanAlertHi(intCount, 0, ScanAlertHi1);
                ScanAlertLo1 = ScanTarget1 - AutoAlert;
                SetScanAlertLo(intCount, 0, ScanAlertLo1);
                ScanRangeHi1 =  ScanTarget1 + AutoRange;
                SetScanRangeHi(intCount, 0, ScanRangeHi1);
                ScanRangeLo1 = ScanTarget1 - AutoRange;
                SetScanRangeLo(intCount, 0, ScanRangeLo1);
            }

            // Runs after the six writes have been issued; if the target reply could not be
            // collected, no limits are changed, and the caller still gets the error.
            CallbackApp(theResponse);
        }

    }
}
