/*
 * Checks for application updates. Beta builds first search the LatestBeta feed and fall back to
 * the regular feed when no beta update is found, while other builds check the regular feed
 * directly.
 */
using AutoUpdaterDotNET;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace MultiScanView
{
    public static class SoftwareUpdates
    {
        //------------------------------------------------
        static string strUpdaterFileName = "Updater.xml";
        /// <summary>
        /// Rebuilt from GeneralSettings on each access: host, then folder, then "/Updater.xml".
        /// </summary>
        static string strUpgradePath => GeneralSettings.UpdateHost + GeneralSettings.UpgradeFolder + "/" + strUpdaterFileName;
        static string strBetaPath => GeneralSettings.UpdateHost + GeneralSettings.UpgradeFolder + "/LatestBeta/" + strUpdaterFileName;
        static bool blShowUpdateMessages = true;
        //------------------------------------------------
        public static void Check(bool blShowMsg = true)
        {
            blShowUpdateMessages = blShowMsg;

            if (BetaVersion())
            {
                //BetaUpgrade
                AutoUpdater.Start(strBetaPath, blShowUpdateMessages, SearchCompleted);
            }
            else
            {
                // NoBetaUpgrade
                AutoUpdater.Start(strUpgradePath, blShowUpdateMessages, null);
            }
        }
        //------------------------------------------------------
        public static bool BetaVersion()
        {
            // Any revision other than 0 counts as beta. A three-part version such as 1.2.3 has
            // Revision -1, so it counts as beta too.
            Version myVersion = Version.Parse(Application.ProductVersion);

            return myVersion.Revision != 0;

        }
        //-------------------------------------------------------
        private static void SearchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result must be a bool. When the beta search found nothing, the regular feed is
            // checked with the same message setting.
            bool blUpdateAvailable = (bool)e.Result;

            if (!blUpdateAvailable)
            {
                AutoUpdater.Start(strUpgradePath, blShowUpdateMessages, null);
            }
        }
        //-------------------------------------------------------
    }
}
