/*
 * Checks frmContainer's wiring and frmConnect's address handling. The first test swaps
 * GeneralSettings.Store for a file in a temp folder and drives the container's key handling and
 * error log. In finally it restores CommsFilePath and the store, then reloads the settings. The
 * theory calls frmConnect's private IsIPv4 and IPv4toText by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SettingsHandler;
using weldaRix;
using Xunit;

namespace MultiScanView.Tests
{
    /// <summary>
    /// Joins the GeneralSettings collection, which runs alone, because the test replaces the static
    /// store.
    /// </summary>
    [Collection("GeneralSettings")]
    public class ShellFormTests
    {
        [Fact]
        public void ContainerJoinsConnectScreenKeysAndErrorLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ShellForm_" + Guid.NewGuid().ToString("N"));
            string commsPath = CommsCommonSettings.CommsFilePath;
            SettingsXML store = GeneralSettings.Store;
            bool logComms = GeneralSettings.LogComms;
            try
            {
                GeneralSettings.Store = new SettingsXML("GeneralSettings", "Test") { FileName = Path.Combine(dir, "GeneralSettings.xml") };
                using (frmContainer container = new frmContainer())
                {
                    Assert.NotNull(container.GeneralConnection);
                    Assert.Equal("frmConnect", container.ConnectForm.Name);

                    // Ctrl+K reaches the container's own key handler, toggles comms logging and saves it.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(container, new object[] { new KeyEventArgs(Keys.Control | Keys.K) });
                    Assert.True(container.KeyPreview);
                    // Compared with the LogComms value read before the store was swapped.
                    Assert.NotEqual(logComms, GeneralSettings.LogComms);
                    Assert.True(File.Exists(GeneralSettings.Store.FileName));
                    // Ctrl+X with no unit connected has no screen to close.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(container, new object[] { new KeyEventArgs(Keys.Control | Keys.X) });

                    CommsCommonSettings.CommsFilePath = string.Empty;
                    // With no comms folder set, the log write reports failure.
                    Assert.False(container.WriteErrorLog("lost"));
                    CommsCommonSettings.CommsFilePath = dir;
                    Assert.True(container.WriteErrorLog("first"));
                    Assert.True(container.WriteErrorLog("second"));
                    // Errors go to one file in dir named for today's date, and successive writes
                    // append their lines in order.
                    string log = dir + @"\ErrorLog_" + DateTime.Now.ToString("ddd_dd_MMM_yyyy") + ".txt";
                    Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(log));
                }
            }
            finally
            {
                CommsCommonSettings.CommsFilePath = commsPath;
                GeneralSettings.Store = store;
                // Load after putting the store back refills the static settings from it.
                GeneralSettings.Load();
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Theory]
        [InlineData("192.168.1.20", true, "192.168.1  .20 ")]
        [InlineData(" 10.0.0.1", true, "10 .0  .0  .1  ")]
        [InlineData("10.00.0.1", false, "")]
        [InlineData("10.0.0.256", false, "")]
        [InlineData("10.0.1", false, "")]
        public void ConnectChecksIPv4AndFormatsIt(string value, bool valid, string text)
        {
            using (frmConnect connect = new frmConnect(null))
            {
                // args[1] is IsIPv4's out parameter; reflection writes the trimmed address back
                // into the array.
                object[] args = { value, string.Empty };
                Assert.Equal(valid, (bool)Call(connect, "IsIPv4", args));
                if (valid)
                    Assert.Equal(value.Trim(), args[1]);
                Assert.Equal(text, Call(connect, "IPv4toText", new object[] { value }));
            }
        }

        private static object Call(object target, string name, object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }
    }
}
