/*
 * Holds two XML settings stores, one for unit settings and one for instance settings, both created
 * with GeneralSettings.Company, plus the key names used to read and write single values.
 */
using SettingsHandler;

namespace MultiScanView
{
    public static class LocalSettings
    {
        public static SettingsXML Units = new SettingsXML("UnitSettings", GeneralSettings.Company);
        public static SettingsXML Instance = new SettingsXML("InstSettings", GeneralSettings.Company);

        /// <summary>
        /// These fields are key strings, not values; each one's text equals its own name.
        /// </summary>
        public static string ChartFullScreen = "ChartFullScreen";
        public static string LeftInd = "LeftInd";
        public static string RightInd = "RightInd";
        public static string Layout = "Layout";
        public static string SavedSetPointCh1 = "SavedSetPointCh1";
        public static string SavedSetPointCh2 = "SavedSetPointCh2";
        public static string LoggingDiagsEnabled = "LoggingDiagsEnabled";
    }
}
