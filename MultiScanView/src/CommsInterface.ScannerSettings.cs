/*
 * Each public Get or Set method builds a CallDetails from the caller's arguments via CallBacks and
 * sends one text command to ScanController: queries end in '?', writes in '=', and '?*' asks for a
 * setting's limits. The reply reaches a private handler with the intCount tag the sender chose.
 * The shared handlers switch on that tag to pick the field to store, then call CallbackApp, so the
 * caller is called back after the store. RecipeCount must be read before GetRecipeList, which
 * chains one request per recipe from its own handler.
 */
using System;
using weldaRix;

namespace MultiScanView
{
    /// <summary>
    /// Scan controller requests of the scan frame settings screen: recipes, the bands the other
    /// parts do not read, over-run, frame invert, remember limits, scan mode and the analogue outputs.
    /// </summary>
    public partial class CommsInterface : CommsAsyncClass
    {
        #region Scan frame settings state

        /// <summary>
        /// Filled by GetRecipeInt_ under tags 1 to 4. RecipeCount also moves by one when NEWCAL or
        /// DELCAL is accepted, and it sets how many names GetRecipeList asks for.
        /// </summary>
        public int RecipeIndex, MaxRecipe, RecipeCount, RecipeNameMax, RecipeCalIndex;
        public string RecipeName = string.Empty;
        public ProductList RecipeList = new ProductList();
        /// <summary>
        /// Min/max pairs filled by GetScanLimits_ from the '?*' limits replies.
        /// </summary>
        public float ScanTargetMin, ScanTargetMax, ScanAlertLoMin, ScanAlertLoMax, ScanRangeHiMin, ScanRangeHiMax, ScanRangeLoMin, ScanRangeLoMax;
        /// <summary>
        /// Held in display units: GetScanFloat_ converts the CELOV? reply with Display_mm, and
        /// SetOverRun converts back with Set_mm.
        /// </summary>
        public float OverRun;
        public bool FrameInvert, RememberLimits;
        // InterfaceDefs.SCAN_AUTO or SCAN_FIXED
        public byte FrameMode;
        // The analogue output last read: enable, mode, source (constituent) and range
        public bool AnalogEnable;
        /// <summary>
        /// Stored as the raw byte the unit sends.
        /// </summary>
        public byte AnalogMode, AnalogSource;
        /// <summary>
        /// AnalogLo and AnalogHi hold the last channel read by GetAnalogOutput; AnalogMin and
        /// AnalogMax come from the AOLO?* limits reply.
        /// </summary>
        public float AnalogLo, AnalogHi, AnalogMin, AnalogMax;
        // Diagnostics log of this unit, while logging is on
        public FrameDiagnostics DiagsLog;

        #endregion

        #region Recipes

        public void GetRecipeIndex(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            // CallBacks builds the details from the caller's object, callback, count and confirm
            // flag; they are passed with the request.
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 1 makes GetRecipeInt_ store the reply in RecipeIndex.
            ReadInt(ScanController, null, "CAL?", GetRecipeInt_, 1, cllDetails);
        }

        public void GetMaxRecipe(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 2 makes GetRecipeInt_ store the reply in MaxRecipe.
            ReadInt(ScanController, null, "MXCAL?", GetRecipeInt_, 2, cllDetails);
        }

        public void GetRecipeCount(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 3 stores RecipeCount. Read it before GetRecipeList, which sends nothing while
            // RecipeCount is 0 or less.
            ReadInt(ScanController, null, "CALCNT?", GetRecipeInt_, 3, cllDetails);
        }

        /// <summary>
        /// The sensor calibration a recipe uses.
        /// </summary>
        public void GetRecipeCalIndex(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The index follows the '?' with no space, so recipe 3 sends CALINX?3; tag 4 stores
            // RecipeCalIndex.
            ReadInt(ScanController, null, "CALINX?" + intIndex.ToString(), GetRecipeInt_, 4, cllDetails);
        }

        /// <summary>
        /// intCount picks the field: 1 RecipeIndex, 2 MaxRecipe, 3 RecipeCount, 4 RecipeCalIndex.
        /// </summary>
        private void GetRecipeInt_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            int intResponse = 0;
            CallDetails cllDetails = new CallDetails();
            // On a failed collect no field changes, but CallbackApp still runs; a tag outside 1 to
            // 4 stores nothing.
            if (CollectData<int>(ref intResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 1: RecipeIndex = intResponse; break;
                    case 2: MaxRecipe = intResponse; break;
                    case 3: RecipeCount = intResponse; break;
                    case 4: RecipeCalIndex = intResponse; break;
                }
            }
            CallbackApp(cllDetails);
        }

        public void SetRecipeCalIndex(int intIndex, int intCal, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Recipe then calibration, one space apart: SetRecipeCalIndex(3, 2) sends CALINX=3 2.
            WriteCmd(ScanController, null, "CALINX=" + intIndex.ToString() + " " + intCal.ToString(), DefaultReply, 0, cllDetails);
        }

        public void GetRecipeName(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Recipe 2 sends PROD?2. Tag 1 is not read by GetRecipeName_, which writes RecipeName
            // whatever the tag.
            ReadStr(ScanController, null, "PROD?" + intIndex.ToString(), GetRecipeName_, 1, cllDetails, 1);
        }

        private void GetRecipeName_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                // A failed collect leaves the previous name in RecipeName.
                RecipeName = strResponse;
            }
            CallbackApp(cllDetails);
        }

        public void GetRecipeNameMax(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The limits reply for PROD is taken as a single integer, the longest name allowed.
            ReadStr(ScanController, null, "PROD?*", GetRecipeNameMax_, 0, cllDetails, 1);
        }

        private void GetRecipeNameMax_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                // TryParse leaves RecipeNameMax at 0 when the reply is not an integer, and error
                // code 2 is then reported.
                if (Int32.TryParse(strLimits, out RecipeNameMax) == false)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        /// <summary>
        /// Rebuilds RecipeList from PROD? for each of the RecipeCount recipes, one reply at a time;
        /// intCount is the recipe number on the wire.
        /// </summary>
        public void GetRecipeList(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Cleared first, so a rebuilt list does not keep names from an earlier read. With no
            // recipes, the caller is called back at once with the list empty.
            RecipeList.Clear();
            if (RecipeCount > 0)
            {
                // The tag carries the recipe number being asked for, so the handler knows which
                // number comes next.
                ReadStr(ScanController, null, "PROD?" + INDEX_OFFSET.ToString(), GetRecipeList_, INDEX_OFFSET, cllDetails, 1);
                return;
            }
            CallbackApp(cllDetails);
        }

        private void GetRecipeList_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strName = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strName, cllDetails) >= 0)
            {
                RecipeList.Add(strName);
                // With INDEX_OFFSET 1 and RecipeCount 3, this asks for PROD?1, PROD?2 and PROD?3.
                // After the third name intCount reaches 4, the test fails and the caller is called
                // back.
                if (++intCount < RecipeCount + INDEX_OFFSET)
                {
                    ReadStr(ScanController, null, "PROD?" + intCount.ToString(), GetRecipeList_, intCount, cllDetails, 1);
                    // Returning here keeps CallbackApp for the end of the chain, so the caller is
                    // called back once for the whole list.
                    return;
                }
            }
            // Reached after the last name or after a reply that fails to collect; in the second
            // case RecipeList holds only the names read so far.
            CallbackApp(cllDetails);
        }

        public void SetRecipeName(int intIndex, string strName, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The name is sent as given after a single space, so recipe 2 named Mix sends PROD=2
            // Mix.
            WriteCmd(ScanController, null, "PROD=" + intIndex.ToString() + " " + strName, DefaultReply, 0, cllDetails, 1);
        }

        /// <summary>
        /// Adds a recipe at the end (1 more) or deletes one (1 less); RecipeCount follows when the
        /// unit accepts it.
        /// </summary>
        public void SetNewRecipe(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 1 makes RecipeCount_ add one to RecipeCount once NEWCAL is accepted.
            WriteCmd(ScanController, null, "NEWCAL", RecipeCount_, 1, cllDetails);
        }

        public void DeleteRecipe(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag -1 makes RecipeCount_ subtract one, so 4 recipes become 3 after DELCAL=2 is
            // accepted.
            WriteCmd(ScanController, null, "DELCAL=" + intIndex.ToString(), RecipeCount_, -1, cllDetails);
        }

        private void RecipeCount_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strResponse = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strResponse, cllDetails) >= 0)
            {
                // Only the count changes. RecipeList and RecipeName are not touched and stay as
                // last read until GetRecipeList runs again.
                RecipeCount += intCount;
            }
            CallbackApp(cllDetails);
        }

        #endregion

        #region Targets and bands

        public void GetScanTarget1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Across these reads, the trailing 0 goes with the fields ending in 1 and the trailing
            // 1 with those ending in 2. Recipe 2 sends TARG?2 0, and tag 1 stores the reply in
            // ScanTarget1.
            ReadFloat(ScanController, null, "TARG?" + intIndex.ToString() + " 0", GetScanFloat_, 1, cllDetails);
        }

        public void GetScanTarget2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "TARG?" + intIndex.ToString() + " 1", GetScanFloat_, 2, cllDetails);
        }

        public void GetScanAlertHi2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 3 stores ScanAlertHi2; no read here fills ScanAlertHi1.
            ReadFloat(ScanController, null, "ALEHI?" + intIndex.ToString() + " 1", GetScanFloat_, 3, cllDetails);
        }

        public void GetScanAlertLo2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "ALELO?" + intIndex.ToString() + " 1", GetScanFloat_, 4, cllDetails);
        }

        public void GetScanRangeHi1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tags 5 to 8 store the range bands: Hi1, Hi2, Lo1, Lo2 in that order.
            ReadFloat(ScanController, null, "RNGHI?" + intIndex.ToString() + " 0", GetScanFloat_, 5, cllDetails);
        }

        public void GetScanRangeHi2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "RNGHI?" + intIndex.ToString() + " 1", GetScanFloat_, 6, cllDetails);
        }

        public void GetScanRangeLo1(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "RNGLO?" + intIndex.ToString() + " 0", GetScanFloat_, 7, cllDetails);
        }

        public void GetScanRangeLo2(int intIndex, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadFloat(ScanController, null, "RNGLO?" + intIndex.ToString() + " 1", GetScanFloat_, 8, cllDetails);
        }

        /// <summary>
        /// intCount picks the field: 1/2 ScanTarget1/2, 3/4 ScanAlertHi2/Lo2, 5/6 ScanRangeHi1/2,
        /// 7/8 ScanRangeLo1/2, 9 OverRun (a position, in display units), 10/11 AnalogLo/Hi.
        /// </summary>
        private void GetScanFloat_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            float fltResponse = 0;
            CallDetails cllDetails = new CallDetails();
            // A failed collect leaves the field unchanged; a tag outside 1 to 11 stores nothing
            // but still calls back.
            if (CollectData<float>(ref fltResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 1: ScanTarget1 = fltResponse; break;
                    case 2: ScanTarget2 = fltResponse; break;
                    case 3: ScanAlertHi2 = fltResponse; break;
                    case 4: ScanAlertLo2 = fltResponse; break;
                    case 5: ScanRangeHi1 = fltResponse; break;
                    case 6: ScanRangeHi2 = fltResponse; break;
                    case 7: ScanRangeLo1 = fltResponse; break;
                    case 8: ScanRangeLo2 = fltResponse; break;
                    // Only this tag is a position, so only it goes through the display-unit
                    // conversion.
                    case 9: OverRun = ImperialMetric.Distance.Display_mm(fltResponse); break;
                    case 10: AnalogLo = fltResponse; break;
                    case 11: AnalogHi = fltResponse; break;
                }
            }
            CallbackApp(cllDetails);
        }

        public void GetScanTargetLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The reply text goes to GetFloatLimits under tag 1 to fill ScanTargetMin and
            // ScanTargetMax.
            ReadStr(ScanController, null, "TARG?*", GetScanLimits_, 1, cllDetails);
        }

        public void GetScanAlertLoLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "ALELO?*", GetScanLimits_, 2, cllDetails);
        }

        public void GetScanRangeHiLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "RNGHI?*", GetScanLimits_, 3, cllDetails);
        }

        public void GetScanRangeLoLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadStr(ScanController, null, "RNGLO?*", GetScanLimits_, 4, cllDetails);
        }

        /// <summary>
        /// intCount picks the limits: 1 target, 2 alert low, 3 range high, 4 range low, 5 analogue range.
        /// A reply that does not parse sets error code 2.
        /// </summary>
        private void GetScanLimits_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            string strLimits = string.Empty;
            CallDetails cllDetails = new CallDetails();
            if (CollectData<string>(ref strLimits, cllDetails) >= 0)
            {
                // Stays false for a tag outside 1 to 5, so such a tag is also reported as error
                // code 2.
                bool blParsed = false;
                switch (intCount)
                {
                    // GetFloatLimits fills the pair from the reply text, and its result decides
                    // whether error code 2 is set.
                    case 1: blParsed = GetFloatLimits(strLimits, ref ScanTargetMin, ref ScanTargetMax); break;
                    case 2: blParsed = GetFloatLimits(strLimits, ref ScanAlertLoMin, ref ScanAlertLoMax); break;
                    case 3: blParsed = GetFloatLimits(strLimits, ref ScanRangeHiMin, ref ScanRangeHiMax); break;
                    case 4: blParsed = GetFloatLimits(strLimits, ref ScanRangeLoMin, ref ScanRangeLoMax); break;
                    case 5: blParsed = GetFloatLimits(strLimits, ref AnalogMin, ref AnalogMax); break;
                }
                if (!blParsed)
                {
                    cllDetails.ErrorCode = 2;
                }
            }
            CallbackApp(cllDetails);
        }

        #endregion

        #region Frame settings

        /// <summary>
        /// Over-run past the limits; a position, so it is converted like the limits (CELOV?*).
        /// </summary>
        public void GetOverRun(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 9 stores the reply in OverRun after Display_mm converts it.
            ReadFloat(ScanController, null, "CELOV?", GetScanFloat_, 9, cllDetails);
        }

        public void SetOverRun(float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The value is converted by Set_mm before it is sent, the reverse of the Display_mm
            // step on read.
            WriteFloat(ScanController, null, "CELOV=", ImperialMetric.Distance.Set_mm(fltValue), DefaultReply, 4, cllDetails);
        }

        public void GetFrameInvert(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 1 makes GetScanByte_ set FrameInvert.
            ReadByte(ScanController, null, "INV?", GetScanByte_, 1, cllDetails);
        }

        public void SetFrameInvert(bool blInvert, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The flag goes out as 1 or 0; GetScanByte_ reads only 1 back as true.
            WriteByte(ScanController, null, "INV=", (byte)(blInvert ? 1 : 0), DefaultReply, 1, cllDetails);
        }

        /// <summary>
        /// Whether the frame keeps its found limits over a restart.
        /// </summary>
        public void GetRememberLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            ReadByte(ScanController, null, "RLIM?", GetScanByte_, 2, cllDetails);
        }

        public void SetRememberLimits(bool blRemember, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteByte(ScanController, null, "RLIM=", (byte)(blRemember ? 1 : 0), DefaultReply, 1, cllDetails);
        }

        /// <summary>
        /// Automatic (InterfaceDefs.SCAN_AUTO) or fixed (SCAN_FIXED) scanning.
        /// </summary>
        public void GetFrameMode(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 3 stores the raw mode byte in FrameMode.
            ReadByte(ScanController, null, "SMODE?", GetScanByte_, 3, cllDetails);
        }

        public void SetFrameMode(byte bytMode, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The mode byte is sent as given; nothing here checks that it is SCAN_AUTO or
            // SCAN_FIXED.
            WriteByte(ScanController, null, "SMODE=", bytMode, DefaultReply, 1, cllDetails);
        }

        /// <summary>
        /// intCount picks the field: 1 FrameInvert, 2 RememberLimits, 3 FrameMode, 4 AnalogEnable,
        /// 5 AnalogMode, 6 AnalogSource.
        /// </summary>
        private void GetScanByte_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            byte bytResponse = 0;
            CallDetails cllDetails = new CallDetails();
            // Boolean fields are true only for exactly 1, so a reply of 2 reads as false; a failed
            // collect changes nothing.
            if (CollectData<byte>(ref bytResponse, cllDetails) >= 0)
            {
                switch (intCount)
                {
                    case 1: FrameInvert = bytResponse == 1; break;
                    case 2: RememberLimits = bytResponse == 1; break;
                    case 3: FrameMode = bytResponse; break;
                    case 4: AnalogEnable = bytResponse == 1; break;
                    case 5: AnalogMode = bytResponse; break;
                    case 6: AnalogSource = bytResponse; break;
                }
            }
            CallbackApp(cllDetails);
        }

        #endregion

        #region Analogue outputs

        /// <summary>
        /// Reads one output's enable, mode, source and range; only the last read reports back.
        /// </summary>
        public void GetAnalogOutput(byte bytChannel, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            // Sends five reads for one channel, with the channel number right after the '?', so
            // channel 1 sends AOEN?1. The first four get empty callback details, so only the AOHI?
            // reply (tag 11) carries the caller's callback.
            ReadByte(ScanController, null, "AOEN?" + bytChannel.ToString(), GetScanByte_, 4, CallBacks(null, null, 0, false));
            ReadByte(ScanController, null, "AOMODE?" + bytChannel.ToString(), GetScanByte_, 5, CallBacks(null, null, 0, false));
            ReadByte(ScanController, null, "AOSRC?" + bytChannel.ToString(), GetScanByte_, 6, CallBacks(null, null, 0, false));
            ReadFloat(ScanController, null, "AOLO?" + bytChannel.ToString(), GetScanFloat_, 10, CallBacks(null, null, 0, false));
            ReadFloat(ScanController, null, "AOHI?" + bytChannel.ToString(), GetScanFloat_, 11, CallBacks(obj, outCall, intCount, confirmCommand));
        }

        public void GetAnalogLimits(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Tag 5 fills AnalogMin and AnalogMax; the command names no channel, so one pair
            // covers every output.
            ReadStr(ScanController, null, "AOLO?*", GetScanLimits_, 5, cllDetails);
        }

        public void SetAnalogEnable(byte bytChannel, bool blEnable, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The command text ends in a space, so the value written after it stays separate from
            // the channel number.
            WriteByte(ScanController, null, "AOEN=" + bytChannel.ToString() + " ", (byte)(blEnable ? 1 : 0), DefaultReply, 1, cllDetails);
        }

        public void SetAnalogMode(byte bytChannel, byte bytMode, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Mode byte sent as given after the channel and a space.
            WriteByte(ScanController, null, "AOMODE=" + bytChannel.ToString() + " ", bytMode, DefaultReply, 1, cllDetails);
        }

        public void SetAnalogSource(byte bytChannel, byte bytSource, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // The source byte selects a constituent and is sent without a check.
            WriteByte(ScanController, null, "AOSRC=" + bytChannel.ToString() + " ", bytSource, DefaultReply, 1, cllDetails);
        }

        public void SetAnalogLo(byte bytChannel, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            // Same channel, space, value layout as the byte writes, with the float as the value;
            // it is not converted like OverRun.
            WriteFloat(ScanController, null, "AOLO=" + bytChannel.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
        }

        public void SetAnalogHi(byte bytChannel, float fltValue, object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            CallDetails cllDetails = CallBacks(obj, outCall, intCount, confirmCommand);
            WriteFloat(ScanController, null, "AOHI=" + bytChannel.ToString() + " ", fltValue, DefaultReply, 4, cllDetails);
        }

        #endregion
    }
}
