/*
 * Holds the shared state of the scan-frame connection on the CommsInterface instance. This
 * includes settings and their limits, live scan values, status words and the fields of the
 * built-in demo simulator, which other parts of the class read and write. The constructor
 * allocates the per-position arrays. ScanDataLoop handles the scan-data poll reply: it splits the
 * reply on spaces, stores the position, scan control, state, flag and both status words, then
 * raises ScanDataFound so listeners can read the fresh fields. FormatFloatString2Float is a
 * culture-aware parse-and-round helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using weldaRix;

namespace MultiScanView
{
    public partial class CommsInterface : CommsAsyncClass
    {
        #region Scan frame state

        /// <summary>
        /// Length of the constituent arrays, PrevMoistureArray, ZoneArray and the Constituents
        /// collection, all built in the constructor; FilterArray is sized separately at 13.
        /// </summary>
        public const int ARRAY_SIZE = 100;
        /// <summary>
        /// ScanController is the address every scan frame settings request in this class is sent
        /// to.
        /// </summary>
        public byte ScanController = DEFS.SCAN_CONTROLLER, SensorBoard = DEFS.SENSOR_BOARD, ConnectionObject;
        /// <summary>
        /// First recipe number on the wire: GetRecipeList asks for recipes INDEX_OFFSET up to
        /// RecipeCount + INDEX_OFFSET - 1.
        /// </summary>
        public int INDEX_OFFSET;
        public bool BINARY_ZONES;

        private readonly object ProfileLock = new object();
        private byte bytScanDirection, bytZones1, bytZones2;
        public float[] Constituent0Array, Constituent1Array, PrevMoistureArray;

        public int CalIndex, CalCount, MaxCal, ProdNameMax;
        public string ProdName = string.Empty;
        public ProductList CalibrationList = new ProductList();
        public float ZeroValue, Channel1Avg, Channel2Avg, DisplayWidth, DisplayWidthRaw, FrameLength, MotorEdge, IdlerEdge;

        public float ScanTarget1, ScanAlarmHi1, ScanAlarmLo1, ScanAlertHi1, ScanAlertLo1, ScanRangeHi1, ScanRangeLo1;
        public float ScanTarget2, ScanAlarmHi2, ScanAlarmLo2, ScanAlertHi2, ScanAlertLo2, ScanRangeHi2, ScanRangeLo2;
        public float AutoAlarm, AutoAlert, AutoRange;
        public byte Channel2ConstituentIndex;

        public float MotorLimit, MotorLimitsMin, MotorLimitsMax, IdlerLimit, IdlerLimitsMin, IdlerLimitsMax;
        public float AutoMotorLimit, AutoMotorLimitsMin, AutoMotorLimitsMax, AutoIdlerLimit, AutoIdlerLimitsMin, AutoIdlerLimitsMax;
        public float OverRunLimitsMin, OverRunLimitsMax, ParkPos, ParkPosMin, ParkPosMax, Speed, SpeedMin, SpeedMax;
        public bool AutoResume;
        public byte ZoneCount1, ZoneCount2;
        public int ZonesMin, ZonesMax;
        public float ScanAlarmHiMin, ScanAlarmHiMax, ScanAlarmLoMin, ScanAlarmLoMax, ScanAlertHiMin, ScanAlertHiMax;

        public byte Precision;
        public MinMax PrecisionLimit;
        public ConstituentValuesCollection Constituents;
        public int ConstituentMask, ConstituentMax, ConstituentUnitMax;
        public float Span1, Span2, Damp1, Damp2, Zero1, Zero2, AlarmHi1, AlarmHi2, AlarmLo1, AlarmLo2;
        public float SensorAlarmLo0, SensorAlarmLo1, SensorAlarmLo2, SensorAlarmLo3, SensorAlarmHi0, SensorAlarmHi1, SensorAlarmHi2, SensorAlarmHi3;
        public string Offset1 = string.Empty;
        public float OffsetMin, OffsetMax, SpanMin, SpanMax, DampLimitsMin, DampLimitsMax, ZeroMin, ZeroMax, AlarmLoMin, AlarmLoMax, AlarmHiMin, AlarmHiMax;

        public float RPM, RPMMin, RPMMax, BoardTemperature, VCC, VCCMin, VCCMax, VP, VPMin, VPMax, VN, VNMin, VNMax, ScanSpeed, ScanTime;
        public string RPMTarget = string.Empty;
        public byte MotorStatus, VSTAT;
        public int SampleCount;
        public float[] FilterArray = new float[13];

        public DataTable SettingsDatatable;
        private int SettingsRowCount, CurrentSettingsRow, CurrentSettingsColumn;

        /// <summary>
        /// Filled from fields 3 and 4 of the scan-data poll reply; a field that does not parse as a
        /// byte leaves 0.
        /// </summary>
        public byte ScanControl, ScanState;
        // Set for one poll reply at each end of scan: 1 at the idler edge (out), 2 at the motor edge (in).
        public byte ScanFlag;
        /// <summary>
        /// Field 2 of the poll reply, parsed in the invariant culture, so the decimal separator is
        /// '.' whatever curCulture is.
        /// </summary>
        public float Position;
        public bool ScanReady, ParkReceived, ActiveScanFlag;
        /// <summary>
        /// Fields 6 and 7 of the poll reply, read as hex without a prefix: "1A03" becomes 0x1A03
        /// (6659).
        /// </summary>
        public ushort SensorStatus, ScanCtrlStatus;
        private ushort SavedSensorStatus, SavedScanCtrlStatus;
        private string strSensorStatus, strScanStatus;

        public frmScan MainScreen;
        public CultureInfo curCulture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Standard fixed-point format string: Precision 2 gives "F2", so 1.234 shows as 1.23.
        /// </summary>
        public string PrecisionFormat { get { return "F" + Precision.ToString(); } }
        public bool SettingsChangedEventEnabled = true;
        public event SettingsChangedEventHandler SettingsChanged;
        /// <summary>
        /// Raised by ScanDataLoop once a poll reply of at least eight fields has been stored.
        /// </summary>
        public event EventHandler ScanDataFound;

        #endregion

        #region Demo simulator state

        private byte __ScanFlag, _CEN = 0x0F, _SensorCheckSum, _Zones1 = 10, _Zones2 = 10;
        private ushort _SENSOR_STATUS, _Photocells;
        private DemoDateReceivedHandler demoDataReceived;
        private BackgroundWorker bgndWrite;
        private byte[] _Response = new byte[0];
        private int _CalIndex, _RecipeIndex, _CalCount, _RecipeCount, _Position, _PositionIncrement, _PositionResolution = 100, _TimeToTraverse = 30000, _FrameLength = 3000;
        private int _Direction, _WebFar, _WebNear, _IdlerEdge = 2700, _MotorEdge = 300, ZoneInterval, ZoneMarker, intZoneIndex;
        /// <summary>
        /// The simulated controller starts idle.
        /// </summary>
        private byte _ScanControl = InterfaceDefs.SCAN_IDLE, _ScanState;
        private bool _IdlerEdgeFound, _MotorEdgeFound, _IdlerLimitSwitch, _MotorLimitSwitch;
        private System.Timers.Timer ScanningFrame;
        private string[] ConUnitNames = { "Demo Frame" }, ConSerialNumbers = { "0001" };
        /// <summary>
        /// Names and units pair by index, so the fourth constituent is Temperature in C.
        /// </summary>
        private string[] _ConstituentNames = { "Moisture", "Constituent 2", "Constituent 3", "Temperature" }, _ConstituentUnits = { "%", "%", "%", "C" };
        private byte[] UnitObjects = { DEFS.SCAN_CONTROLLER };
        private List<_CalStruct> Calibrations;
        private List<_Recipe> Recipes;
        private int _ConstituentMax = 20, _ConstituentUnitMax = 5, _TemperatureUnitMax = 5;
        private string _SenseVersion = "3.06a", _ScanVersion = "3.06a";
        private float[] ZoneArray;

        #endregion

        /// <summary>
        /// The per-position arrays and lists are created here, each array ARRAY_SIZE long; the base
        /// class receives the connector type.
        /// </summary>
        public CommsInterface(ConnectorType conType) : base(conType)
        {
            Constituent0Array = new float[ARRAY_SIZE];
            Constituent1Array = new float[ARRAY_SIZE];
            PrevMoistureArray = new float[ARRAY_SIZE];
            Constituents = new ConstituentValuesCollection(ARRAY_SIZE);
            ScanningFrame = new System.Timers.Timer();
            Calibrations = new List<_CalStruct>();
            Recipes = new List<_Recipe>();
            ZoneArray = new float[ARRAY_SIZE];
        }

        /// <summary>
        /// Parses the text as a number in curCulture and rounds it to the given decimal places.
        /// Text that does not parse gives 0.
        /// </summary>
        public float FormatFloatString2Float(string strValue, int intDecimals)
        {
            // TryParse leaves fltValue at 0 on failure. Math.Round works in double with
            // midpoint-to-even rounding, so "3.14159" with 2 decimals gives 3.14. A decimal count
            // outside 0 to 15 throws.
            float fltValue;
            float.TryParse(strValue, NumberStyles.Float, curCulture, out fltValue);
            return (float)Math.Round(fltValue, intDecimals);
        }

        /// <summary>
        /// Scan-data poll reply: constituent 0, constituent 3, position, scan control, scan state,
        /// scan flag, then the scan controller and sensor status words in hex.
        /// </summary>
        private void ScanDataLoop(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails theResponse = new CallDetails();
            string strSD = string.Empty;
            string strMode = string.Empty, strState = string.Empty;

            // Only a collected reply is parsed. Unlike the settings handlers, no CallbackApp
            // follows; ScanDataFound is this method's signal.
            if (CollectData(ref strSD, theResponse) >= 0)
            {
                // Repeated spaces collapse because empty entries are dropped; a reply with fewer
                // than eight fields changes nothing and raises no event.
                string[] astrSD = strSD.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (astrSD.Length >= 8)
                {
                    // Field 1 is skipped. For example, "12.5 20.1 1500 1 2 0 1A03 0040" stores
                    // 12.5, Position 1500, control 1, state 2, flag 0 and the two hex words.
                    float.TryParse(astrSD[0], NumberStyles.Float, CultureInfo.InvariantCulture, out Constituents.Details[0].Single);
                    float.TryParse(astrSD[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Position);
                    byte.TryParse(astrSD[3], out ScanControl);
                    byte.TryParse(astrSD[4], out ScanState);
                    byte.TryParse(astrSD[5], out ScanFlag);
                    ushort.TryParse(astrSD[6], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ScanCtrlStatus);
                    ushort.TryParse(astrSD[7], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out SensorStatus);
                    // strMode and strState are locals, so what GetScanMode puts in them is dropped
                    // when the method returns.
                    GetScanMode(ref strMode, ref strState);
                    ScanDataFound?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
