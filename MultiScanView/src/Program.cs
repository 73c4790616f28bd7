using System;
using System.Windows.Forms;
using weldaRix;

namespace MultiScanView
{
    public static class Program
    {
        /// <summary>
        /// Set when the user starts an update check from the menu.
        /// </summary>
        public static bool ManualUpdate;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // GeneralSettings loads when first read here. The comms library gets its copies
            // before the connect screen searches, so errors can be logged before any connect.
            CommsCommonSettings.LogComms = GeneralSettings.LogComms;
            CommsCommonSettings.CommsFilePath = GeneralSettings.LogPath;
            CommsCommonSettings.DiscoveryAddress = GeneralSettings.DiscoveryAddress;
            Application.Run(new frmContainer());
        }
    }
}
