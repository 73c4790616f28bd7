using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;

namespace MultiScanView
{
    public static class DEFS
    {
        /// <summary>
        /// Single-bit flags tested against web_edge_results, so both edges can be reported at once.
        /// </summary>
        public const byte IDLER_WEB_EDGE = 0x01;	//D0 of web_edge_results
        public const byte MOTOR_WEB_EDGE = 0x02;	//D1 of web_edge_results
        /// <summary>
        /// Written in decimal, unlike the hex flags below, but used as a mask over scanner_status.
        /// </summary>
        public const ushort SENSOR_ERRORS = 16075;	//Error bits in scanner_status

        public const ushort MOTOR_STOPPED = 0x0001;		//Normal state
        public const ushort MOTOR_ERROR = 0x0002;		//Stepper motor fault
        public const ushort MOTOR_LOCK = 0x0004;		//Cooler motors are down or not ranked
        public const ushort THR_ERROR = 0x0008;		//Typhoon H/w error
        public const ushort COOLER_LOCK = 0x0010;		//User/interlock has lowered the cooler sled.
        public const ushort COOLER_ERROR = 0x0020;	//Stepper motor fault
        public const ushort AGC_HI_GAIN = 0x0040;		//AGC has reduced gain.
        public const ushort AGC_LO_GAIN = 0x0080;		//AGC has increased gain.
        public const ushort AGC_STABLE = 0x0100;		//AGC correctly set
        public const ushort VCC_FAULT = 0x0200;		//Detector supply fault.
        public const ushort VP_FAULT = 0x0400;		//+V Supply fault.
        public const ushort VN_FAULT = 0x0800;		//-V Supply fault.
        public const ushort TEMP_FAULT = 0x1000;		//Detector head heater fault.
        public const ushort DIRTY_WIN = 0x2000;		//Window requires cleaning.

        /// <summary>
        /// An all-zero status word is read as "sensor offline", so test it for equality before
        /// testing single bits.
        /// </summary>
        public const ushort SENSOR_OFFLINE = 0x0000;		//No valid reading on D10 of bus
        /// <summary>
        /// With every bit set, each flag test would pass, so compare against this value first.
        /// </summary>
        public const ushort SCAN_STATUS = 0xffff;			//No valid reading on the bus

        /// <summary>
        /// These flags share values with the scanner_status flags above but belong to other status
        /// words, so never test them against scanner_status.
        /// </summary>
        public const ushort MOTOR_LIMIT_STOP = 0x0001;	//Use the limit to compare scanhead position when web stationary
        public const ushort IDLER_LIMIT_STOP = 0x0002;
        public const ushort MOTOR_LIMIT_SWITCH = 0x0004;	//D2 of limit_switch_states
        public const ushort IDLER_LIMIT_SWITCH = 0x0008;
        public const ushort MOTOR_LIMIT = 0x0010;
        public const ushort IDLER_LIMIT = 0x0020;
        public const ushort WEB_DETECT_FAULT = 0x0040;
        public const ushort WEB_BREAK_FAULT = 0x0080;
        public const ushort COUNT_ERROR = 0x0100;
        public const ushort COM_ERROR = 0x0200;
        public const ushort SPLICE_INPUT = 0x2000;	//D13 of operational_state
        public const ushort SENSOR_ONLINE = 0x0400;	//D10 of bus

        public const byte EXCEL_FILE = 0;	//Indices in drop down list on and APIs
        public const byte CSV_FILE = 1;

        public const byte INTERVAL_HOUR = 0;	//Indices in radio button list on file tab
        public const byte INTERVAL_DAY = 1;

        public const byte AXIS_ZONES = 0;		//Indices in radio button list on file tab
        public const byte AXIS_DISTANCE = 1;

        public const byte STOP_COLOR_GREEN = 0;		//Indices in Ctrl tab on Auditor
        public const byte STOP_COLOR_RED = 1;

        /// <summary>
        /// Powers of two, so several second sources can be combined in one byte.
        /// </summary>
        public const byte SECOND_SOURCE_0 = 0x01;	//indices in second source box
        public const byte SECOND_SOURCE_1 = 0x02;
        public const byte SECOND_SOURCE_2 = 0x04;
        public const byte SECOND_SOURCE_3 = 0x08;

        public const byte PROFILE = 0;		//chart types for xml files
        public const byte TREND = 1;

        /// <summary>
        /// A single bool selects start or stop for all, with true meaning stop.
        /// </summary>
        public const bool STOP_ALL = true;		//Start/Stop options
        public const bool START_ALL = false;

        public const byte SENSOR_BOARD = 1;
        public const byte SCAN_CONTROLLER = 3;

        /// <summary>
        /// Custom DateTime format with no colons or slashes, so a stamped name stays a valid file
        /// name.
        /// </summary>
        public const string STAMP_FORMAT1 = "_ddd_dd_MMM_yyyy__HH_mm_ss";

        /// <summary>
        /// Clamp range for the datapoint logging interval, 3 to 60 seconds.
        /// </summary>
        public const float LOGGING_DIAG_DATA_MAX = 60.0F;	//Datapoint logging in seconds
        public const float LOGGING_DIAG_DATA_MIN = 3.0F;

        /// <summary>
        /// Clamp range for how long a log file stays open, 10 to 120 minutes.
        /// </summary>
        public const float LOGGING_DIAG_FILE_MAX = 120.0F;	//File open time in minutes
        public const float LOGGING_DIAG_FILE_MIN = 10.0F;

        /// <summary>
        /// Indexed by permission level, so valid levels run 0 to 5 and levels 2 to 5 all show as
        /// User.
        /// </summary>
        public static string[] PermissionLevel = { "None", "Engineering", "User", "User", "User", "User" };


    }

    /// <summary>
    /// Holds one alarm line drawn on a chart, with its value and colour.
    /// </summary>
    public class AlarmLine
    {
        public double LineValue;
        public Color LineColour;
    }

}
