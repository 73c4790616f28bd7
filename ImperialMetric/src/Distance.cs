using System.Globalization;

namespace ImperialMetric
{
    // Simplifies Metric/Imperial conversions.
    public static class Distance
    {
        //Roll your own with no external dependencies
        const float mm_To_inches = 0.0393700787f;
        /// <summary>
        /// Ten times mm_To_inches, since 1 cm = 10 mm.
        /// </summary>
        const float cm_To_inches = 0.393700787f;
        /// <summary>
        /// Exact by definition: 1 in = 25.4 mm, so Set_mm(2) returns 50.8 when not metric.
        /// </summary>
        const float inches_To_millimeters = 25.4f;
        //These are overridden by RegionInfo class, which seems to work on Windows, Linux, and Mac
        static bool ManualOverride = false;
        static bool Metric_ = false;
        #region Display Strings
        /// <summary>Returns the appropriate distance units string (e.g. "mm", "in", etc.)</summary>
        public static string DisplayInches
        {
            // The inch label keeps a trailing period, unlike DisplayCm, so the two labels differ
            // in the imperial case.
            get { return Metric ? "mm" : "in."; }
        }
        /// <summary>Returns the appropriate distance units string (e.g. "cm", "in", etc.)</summary>
        public static string DisplayCm
        {
            get { return Metric ? "cm" : "in"; }
        }
        #endregion
        #region GET/SET

        static string Language_ = string.Empty;
        static string DisplayName_ = string.Empty;
        /// <summary>Returns TRUE if client is set to Metric units, FALSE if English units. Set this value to override the OS setting. You should ALWAYS set ALL your client's units to the same value for your application to work correctly</summary>
        public static bool Metric
        {
            get
            {
                // Once the setter has run, the override is never cleared, so OS region changes are
                // ignored for the rest of the process.
                if (ManualOverride)
                    return Metric_;
                else
                {
                    // Without an override, every call reads the current region afresh, so results
                    // can change between calls if the thread culture changes.
                    return RegionInfo.CurrentRegion.IsMetric;
                }
            }
            set
            {
                // Setting either value switches off the region lookup, so setting false forces
                // inches even in a metric region.
                Metric_ = value;
                ManualOverride = true;
            }
        }
        
        /// <summary>returns the RFC 4646 string with the country and language?</summary>
        public static string Region
        {
            get
            {
                return CultureInfo.CurrentCulture.Name;
            }
        }
        /// <summary>Language of the User Interface</summary>
        public static string Language
        {
            set
            {
                Language_ = value;
            }
            get
            {
                // An empty string means "not set", so assigning string.Empty restores the
                // culture's English name.
                if (Language_ == string.Empty)
                    return CultureInfo.CurrentCulture.EnglishName;
                else
                    return Language_;
            }
        }
        /// <summary>The Native Country Name</summary>
        public static string DisplayName
        {
            set
            {
                DisplayName_ = value;
            }
            get
            {
                // As with Language, an empty string falls back to the region's own display name.
                if (DisplayName_ == string.Empty)
                    return RegionInfo.CurrentRegion.DisplayName;
                else
                    return DisplayName_;
            }
        
        }
        #endregion
        #region Conversion Functions
        /// <summary>Converts the input value from millimeters to inches if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static double Display_mm(double dblValue)
        {
            if (Metric)
                return dblValue;
            //convert mm to inches
            return dblValue / 25.4;
        }
        /// <summary>Converts the input value from millimeters to inches if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static float Display_mm(float flValue)
        {
            if (Metric)
                return flValue;
            //convert mm to inches
            return flValue * mm_To_inches;
        }
        /// <summary>Converts the input value from centimeters to inches if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static float Display_cm(float flValue)
        {
            if (Metric)
                return flValue;
            // 2.54 cm gives about 1.0 in.
            return flValue * cm_To_inches;
        }
        /// <summary>Converts the input value from centimeters to inches if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static double Display_cm(double dblValue)
        {
            if (Metric)
                return dblValue;
            // 2.54 cm gives 1.0 in.
            return dblValue / 2.54;
        }
        /// <summary>Converts the input value from inches to millimeters if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static double Set_mm(double dblValue)
        {
            if (Metric)
                return dblValue;
            else
                return dblValue * 25.4; //convert inches to mm
        }
        /// <summary>Converts the input value from inches to millimeters if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static float Set_mm(float fltValue)
        {
            // Float multiplication keeps about seven significant digits, so large values round
            // sooner than the double overload.
            if (Metric)
                return fltValue;
            else
                return fltValue * inches_To_millimeters; //convert inches to mm
        }
        /// <summary>Converts the input value from inches to millimeters if the system is set to Imperial Units. Returns the input value unchanged if the system is set to Metric units.</summary>
        public static double Set_mm(string strValue)
        {
            // double.Parse uses the current culture, so "1,5" parses as 1.5 in comma-decimal
            // regions and as 15 in others; null throws ArgumentNullException and bad text throws
            // FormatException.
            double dblValue = double.Parse(strValue);
            if (Metric)
                return dblValue;
            return dblValue * 25.4; //convert inches to mm
        }

        #endregion
    }
}
