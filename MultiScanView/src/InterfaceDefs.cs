using System;
using System.Text;

namespace MultiScanView
{
	/// <summary>
	/// Protocol object identifiers, scan modes and status bit masks shared across the application.
	/// </summary>
	public static class InterfaceDefs
	{
		public const byte NULL_OBJ = 0;			//Deactivates an object.
		public const byte MCT_OBJ = 1;			//Measurement Control Thread object (reserved)
		public const byte RF_OBJ = 2;			//Radio Frequency object (reserved)
		public const byte SCAN_OBJ = 3;			//Scanner Object control (reserved)
		public const byte ABCC_OBJ = 4;			//Reserved
		public const byte OI_OBJ = 5;			//Reserved
		public const byte PC_OBJ = 6;			//Reserved
		public const byte HF_OBJ = 7;			//Reserved
		public const byte COM_OBJ = 9;			//Communications object (reserved)
		public const byte CONSTITUENT_OBJ = 10;			//Constituent object
		public const byte SUBS_OBJ = 11;			//Substrate object (reserved)
		public const byte FILTER_OBJ = 14;			//Reserved
		public const byte ANALOG_OUTPUT_OBJ = 15;			//Analogue output object (reserved)
		public const byte SCANNER_OBJ = 16;			//Scanner control object
		public const byte TEMP_OBJ = 17;			//Temperature sensor object
		public const byte DS1722_OBJ = 18;			//Ambient temperature sensor object (property "1")
		public const byte ENCODER_OBJ = 19;			//Encoder object
		public const byte EEPROM_OBJ = 20;			//EEPROM routines (reserved)
		public const byte DETECTOR_OBJ = 21;			//Detector object (reserved)
		public const byte COOLER_OBJ = 22;			//Cooler object (reserved)
		public const byte MOTOR_OBJ = 23;			//Motor object (reserved)
		public const byte GAIN_OBJ = 24;			//Gain object (reserved)
		public const byte ECHO_OBJ = 25;			//Echo object (reserved)
		public const byte PRODCAL_OBJ = 26;			//Product calibration object

		/// <summary>
		/// Scan modes reuse the byte values 0 to 8 that also name objects, so a value only has
		/// meaning alongside the field it came from.
		/// </summary>
		public const byte SCAN_CONFIG = 0;				//Configure scanner
		public const byte SCAN_LIMITS = 1;				//Set scanner limits
		public const byte SCAN_IDLE = 2;				//Idle
		public const byte SCAN_FIXED = 3;				//Fixed position scanning
		public const byte SCAN_AUTO = 4;				//Continuous automatic scanning
		public const byte SCAN_MANUAL = 5;				//Continuous manual scanning
		public const byte SCAN_PAUSE = 6;				//pause sensor scanning
		public const byte SCAN_PARK_DELAY = 7;				//Park delay
		public const byte SCAN_PARKING = 8;				//Parking

        /// <summary>
        /// Indexed by permission level: levels 2 to 5 all show "User", and an index above 5 throws.
        /// </summary>
        public static string[] PermissionLevel = { "None", "Engineering", "User", "User", "User", "User" };

        public static byte IDLER_WEB_EDGE = 1;
		public static byte MOTOR_WEB_EDGE = 2;
		/// <summary>
		/// Mask of the error flags below. 0x3ECB sets every bit from MOTOR_STOPPED to DIRTY_WIN
		/// except MOTOR_LOCK, COOLER_LOCK, COOLER_ERROR and AGC_STABLE.
		/// </summary>
		public static UInt16 SENSOR_ERRORS = 0x3ECB;
		public static UInt16 MOTOR_STOPPED = 0x0001;
		public static UInt16 MOTOR_ERROR = 0x0002;
		public static UInt16 MOTOR_LOCK = 0x0004;
		public static UInt16 THR_ERROR = 0x0008;
		public static UInt16 COOLER_LOCK = 0x0010;
		public static UInt16 COOLER_ERROR = 0x0020;
		public static UInt16 AGC_HI_GAIN = 0x0040;
		public static UInt16 AGC_LO_GAIN = 0x0080;
		public static UInt16 AGC_STABLE = 0x0100;
		public static UInt16 VCC_FAULT = 0x0200;
		public static UInt16 VP_FAULT = 0x0400;
		public static UInt16 VN_FAULT = 0x0800;
		public static UInt16 TEMP_FAULT = 0x1000;
		public static UInt16 DIRTY_WIN = 0x2000;
		/// <summary>
		/// Zero cannot be tested with a bitwise AND, so compare the whole word for equality.
		/// </summary>
		public static UInt16 SENSOR_OFFLINE = 0x0000;
		public static UInt16 SCAN_STATUS = 0xFFFF;
		/// <summary>
		/// These flags reuse the bit values above (MOTOR_LIMIT_STOP equals MOTOR_STOPPED), so test
		/// them only against their own status word.
		/// </summary>
		public static UInt16 MOTOR_LIMIT_STOP = 0x0001;
		public static UInt16 IDLER_LIMIT_STOP = 0x0002;
		public static UInt16 MOTOR_LIMIT_SWITCH = 0x0004;
		public static UInt16 IDLER_LIMIT_SWITCH = 0x0008;
		public static UInt16 MOTOR_LIMIT = 0x0010;
		public static UInt16 IDLER_LIMIT = 0x0020;
		public static UInt16 WEB_DETECT_FAULT = 0x0040;
		public static UInt16 WEB_BREAK_FAULT = 0x0080;
		public static UInt16 COUNT_ERROR = 0x0100;
		public static UInt16 COM_ERROR = 0x0200;
		public static UInt16 SENSOR_ONLINE = 0x0400;

	}
}
