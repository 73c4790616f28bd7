using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SettingsHandler;

namespace MultiScanView
{
    /// <summary>
    /// Application-wide settings. Every public static field that is not readonly is kept by its
    /// name in the GeneralSettings store of the company folder, and loaded when the class is first
    /// touched.
    /// </summary>
    public static class GeneralSettings
    {
        public delegate void SettingsChangedEventHandler();
        public static event SettingsChangedEventHandler StoredSettingsChanged;

        // Product identity: fixed, never stored. KeyName is the product name, as the hourly
        // licence check builds its path from Application.ProductName.
        public static readonly string Company = "Fabrikam Devices";
        public static readonly string KeyName = "MultiScanView";
        public static readonly string ProductSuite = "MultiScanView";
        public static readonly string LicenseName = "MultiScanView.lic";

        public static int ProductCode = -1;
        public static string UpgradeFolder = "MultiScanView";
        public static string UpdateHost = "http://www.updates.example/";    // Update server: SoftwareUpdates reads <UpdateHost><UpgradeFolder>/Updater.xml
        public static string LogPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static bool LogComms = false;
        public static bool LogErrors = false;
        public static byte LogFileType = DEFS.CSV_FILE;
        public static bool TileVertical = false;
        public static string Layout = string.Empty;
        public static int GlobalStopColour = (int)ButtonColoration.Black_White;
        public static bool AutoConnect = false;
        public static string IPitems = string.Empty;
        public static byte AutoScanInterval = 0;    // Connect list index: 10, 20, 30, 60 s, off
        public static string DiscoveryAddress = "255.255.255.255";
        public static byte Precision = 2;
        public static bool SecondProfileEnabled = false;
        public static byte SecondConstituentType = DEFS.PROFILE;
        public static byte SecondConstituentSource = 0;
        public static byte SecondConstituentMask = 0;
        public static float DiagsDataRecordInterval = 10F;  // Seconds
        public static float DiagsFileSaveInterval = 60F;    // Minutes

        public static SettingsXML Store { get; set; }
        private const string SECTION = "General";
        private static readonly object SaveLock = new object();
        private static readonly Dictionary<FieldInfo, object> Defaults = new Dictionary<FieldInfo, object>();
        private static ToolTip LimitTip;

        static GeneralSettings()
        {
            foreach (FieldInfo f in StoredFields())
                Defaults[f] = f.GetValue(null);
            Store = new SettingsXML("GeneralSettings", Company);
            Load();
        }

        private static IEnumerable<FieldInfo> StoredFields()
        {
            return typeof(GeneralSettings).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsInitOnly && !f.IsLiteral);
        }

        /// <summary>
        /// Reads every stored setting; a missing or unreadable value takes its default.
        /// </summary>
        public static void Load()
        {
            lock (SaveLock)
            {
                foreach (FieldInfo f in StoredFields())
                {
                    string strValue = Store.Load(SECTION, f.Name, null);
                    try
                    {
                        f.SetValue(null, strValue == null ? Defaults[f] : Convert.ChangeType(strValue, f.FieldType, CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        f.SetValue(null, Defaults[f]);
                    }
                }
                // The connect screen's interval list has five items; the last is off.
                if (AutoScanInterval > 4) AutoScanInterval = 4;
            }
        }

        public static void Save()
        {
            Save(true, true);
        }

        /// <summary>
        /// Writes every setting. blRaiseEvent tells the StoredSettingsChanged listeners and
        /// blReportErrors shows a failed write to the user; comms and timer threads pass false.
        /// </summary>
        public static void Save(bool blRaiseEvent, bool blReportErrors)
        {
            bool blSaved;
            lock (SaveLock)
            {
                foreach (FieldInfo f in StoredFields())
                    Store.Save(SECTION, f.Name, Convert.ToString(f.GetValue(null), CultureInfo.InvariantCulture), false, false, 0);
                blSaved = Store.Flush();
            }
            if (!blSaved && blReportErrors)
                MessageBox.Show(Language.Translate("Error saving file to") + " " + Store.FileName);
            if (blRaiseEvent && StoredSettingsChanged != null)
                StoredSettingsChanged();
        }

        /// <summary>
        /// True with the entered value when it parses and lies within min..max. Otherwise the box
        /// goes back to the current value, error holds the limits and a tip shows them.
        /// </summary>
        public static bool ValidateLimits(TextBox txt, float current, float min, float max, ref float value, ref string error, IFormatProvider culture, string format)
        {
            float fltEntered;
            if (float.TryParse(txt.Text, NumberStyles.Float, culture, out fltEntered) && fltEntered >= min && fltEntered <= max)
            {
                value = fltEntered;
                return true;
            }
            error = Language.Translate("Min") + " " + min.ToString(format, culture) + ", " + Language.Translate("Max") + " " + max.ToString(format, culture);
            txt.Text = current.ToString(format, culture);
            if (LimitTip == null) LimitTip = new ToolTip();
            LimitTip.Show(error, txt, 0, txt.Height, 3000);
            return false;
        }
    }
}
