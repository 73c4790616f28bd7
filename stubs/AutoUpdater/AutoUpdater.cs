// Stand-in for AutoUpdater.NET's AutoUpdaterDotNET.AutoUpdater in the form SoftwareUpdates calls,
// Start(url, showMessages, completed), which no package serves. It fetches the update XML at url
// (<item><version>a.b.c.d</version><url>download address</url></item>), compares its version with
// the program's, offers a newer one (or, with showMessages, says there is none or that the check
// failed) and completes with a bool result (update available) and no error.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        /// <summary>
        /// Checks in the background; the messages and completed run on the caller's thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(string appCastUrl, bool showMessages, RunWorkerCompletedEventHandler completed)
        {
            // The program: its entry assembly, or the caller where there is none (a test host).
            AssemblyName program = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                {
                    doc.LoadXml(client.DownloadString(appCastUrl));
                }
                // A missing or unreadable version fails the check like an unreachable server.
                e.Result = Tuple.Create(Version.Parse(doc.SelectSingleNode("/item/version").InnerText.Trim()), program.Version, doc.SelectSingleNode("/item/url").InnerText.Trim());
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                bool blUpdateAvailable = false;
                if (e.Error != null)
                {
                    if (showMessages)
                    {
                        MessageBox.Show("There is a problem reaching the update server. Please check your connection and try again later.\n" + e.Error.Message, "Update check failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Tuple<Version, Version, string> item = (Tuple<Version, Version, string>)e.Result;
                    blUpdateAvailable = item.Item1 > item.Item2;
                    if (blUpdateAvailable)
                    {
                        if (MessageBox.Show("There is a new version " + item.Item1 + " of " + program.Name + " available. You are using version " + item.Item2 + ". Do you want to download it now?",
                            "Update available", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            Process.Start(item.Item3);
                        }
                    }
                    else if (showMessages)
                    {
                        MessageBox.Show("There is no update available. Please try again later.", "No update available", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                if (completed != null)
                {
                    completed(null, new RunWorkerCompletedEventArgs(blUpdateAvailable, null, false));
                }
                worker.Dispose();
            };
            worker.RunWorkerAsync();
        }
    }
}
