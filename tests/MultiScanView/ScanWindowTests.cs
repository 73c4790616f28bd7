using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ScanFrameStub;
using SettingsHandler;
using weldaRix;
using Xunit;
using static MultiScanView.Tests.FormTestHelpers;

namespace MultiScanView.Tests
{
    // The windows count the connected units (CommsCommonSettings.NoOfUnitsConnected), so these run alone.
    [CollectionDefinition("Scan windows", DisableParallelization = true)]
    public class ScanWindowCollection { }

    /// <summary>
    /// frmScan in the container, against stand-in frames, connected as Connect.cs does it.
    /// </summary>
    [Collection("Scan windows")]
    public class ScanWindowTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "ScanWindow_" + Guid.NewGuid().ToString("N"));
        readonly SettingsXML Store = GeneralSettings.Store;
        readonly frmContainer Container;
        ScanFrameDevice Device;

        public ScanWindowTests()
        {
            GeneralSettings.Store = new SettingsXML("GeneralSettings", "Test") { FileName = Path.Combine(Dir, "GeneralSettings.xml") };
            GeneralSettings.Load();
            // The connect screen searches once when it opens, and again when the test asks.
            GeneralSettings.AutoScanInterval = 4;
            Container = new frmContainer();
            // The licence check on Shown opens a message box (the stand-in licence server refuses).
            Container.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Container, typeof(frmContainer).GetMethod("frmContainer_Shown", BindingFlags.NonPublic | BindingFlags.Instance));
            Container.Show();
        }

        public void Dispose()
        {
            if (!Container.IsDisposed) Container.Close();
            Container.Dispose();
            Device?.Dispose();
            GeneralSettings.Store = Store;
            GeneralSettings.Load();
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        }

        [Fact]
        public void WindowShowsUnitAndProfileAndDrivesItFromItsButtons()
        {
            frmScan w = Connect("Frame A")[0];
            CommsInterface unit = Container.ScanFrames[0];
            Chart chart = Get<Chart>(w, "chart1");
            Assert.True(Pump(() => chart.Series[0].Points.Count == 20));
            Assert.Equal("Frame A", w.Text);
            Assert.Equal(0, CommsCommonSettings.ActiveIndex);
            Assert.Same(w, unit.MainScreen);
            double[] first = chart.Series[0].Points.Select(p => p.YValues[0]).ToArray();

            // After a scan the new profile shows and the one before it becomes the previous scan.
            Click(w, "pbxStartStop");
            Assert.True(Pump(() => unit.ActiveScanFlag && Get<bool>(w, "blScanActive")));
            Assert.True(Pump(() => chart.Series[1].Points.Select(p => p.YValues[0]).SequenceEqual(first)));
            Assert.False(chart.Series[0].Points.Select(p => p.YValues[0]).SequenceEqual(first));

            Click(w, "pbxPark");
            Assert.True(Pump(() => unit.ParkReceived && !Get<bool>(w, "blScanActive")));
            Click(w, "pbxStartStop");
            Assert.True(Pump(() => unit.ActiveScanFlag));
            Click(w, "pbxStartStop");
            Assert.True(Pump(() => !unit.ActiveScanFlag && !Get<bool>(w, "blScanActive")));

            // A refused reply leaves the button and reports the error.
            w.ReceiveStart(0, 1, "?1");
            Assert.True(Pump(() => Get<ToolStripStatusLabel>(Container, "ssRightBox").Text == "ReceiveStart:?1"));
            Assert.False(Get<bool>(w, "blScanActive"));
        }

        [Fact]
        public void TwoWindowsTileSaveTheirLayoutRunFromTheGlobalButtonsAndCloseToConnect()
        {
            List<frmScan> w = Connect("Frame A", "Frame B");
            Assert.True(Pump(() => w.All(x => x.Visible)));
            Assert.False(w[0].Bounds.IntersectsWith(w[1].Bounds));

            Call(Container, "StartAll");
            Func<string> state = () => string.Join(" ", Container.ScanFrames.Select(u => u.ScanControl + "/" + u.ActiveScanFlag)) + " " + string.Join(" ", w.Select(x => Get<bool>(x, "blScanActive")));
            Assert.True(Pump(() => Container.ScanFrames.All(u => u.ActiveScanFlag) && w.All(x => Get<bool>(x, "blScanActive"))), state());
            Container.StopAll();
            Assert.True(Pump(() => Container.ScanFrames.All(u => !u.ActiveScanFlag) && w.All(x => !Get<bool>(x, "blScanActive"))), state());
            Call(Container, "ParkAll");
            Assert.True(Pump(() => Container.ScanFrames.All(u => u.ParkReceived)), state());

            // The order saved from the windows' places is applied when the units connect again: the
            // first window, placed on top, ends active although the second is shown last.
            w[0].Location = new Point(0, 0);
            w[1].Location = new Point(0, 300);
            Call(Container, "SaveOrder");
            string[] names = GeneralSettings.Layout.Split(':');
            Assert.Equal(new[] { Get<string>(w[1], "FormName"), Get<string>(w[0], "FormName") }, names);

            // Closing a window (Ctrl+X closes the active one) disconnects its unit; closing the last
            // one returns to the connect screen.
            CommsInterface[] units = Container.ScanFrames.ToArray();
            w[1].Activate();
            Assert.True(Pump(() => CommsCommonSettings.ActiveIndex == 1));
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w[1], new object[] { new KeyEventArgs(Keys.Control | Keys.X) });
            Assert.True(Pump(() => !units[1].Connected && w[1].IsDisposed));
            Assert.True(units[0].Connected);
            Assert.False(Container.ConnectForm.Visible);
            w[0].Close();
            Assert.True(Pump(() => !units[0].Connected && Container.ConnectForm.Visible && Container.ScanFrames.Count == 0));

            w = Connect();
            Assert.True(Pump(() => Container.ActiveMdiChild == w[0]));
            Assert.False(w[0].Bounds.IntersectsWith(w[1].Bounds));

            // Closing the program keeps both windows' layout for the next start.
            Container.Close();
            GeneralSettings.Load();
            Assert.Equal(names.OrderBy(n => n), GeneralSettings.Layout.Split(':').OrderBy(n => n));
        }

        // The last selected unit can't be reached, or the first refuses its version request.
        [Theory]
        [InlineData(1, false, "Frame A")]
        [InlineData(0, true, "Frame B")]
        public void UnitsThatConnectGetTheirWindowsWhenAnotherSelectedFails(int failing, bool blRefuse, string strShown)
        {
            frmScan w = Connect(failing, blRefuse, "Frame A", "Frame B").Single();
            Assert.Equal(strShown, w.Text);
            Assert.True(Pump(() => Get<Chart>(w, "chart1").Series[0].Points.Count == 20));
            Assert.True(Container.SettingsEnabled);
            Assert.False(Container.ScanFrames[failing].Connected);

            // The global disconnect brings the connect screen back.
            Call(Container, "DisConnectAll");
            Assert.True(Pump(() => Container.ConnectForm.Visible && Container.ScanFrames.Count == 0));
        }

        private List<frmScan> Connect(params string[] frameNames) => Connect(-1, false, frameNames);

        // Starts one stand-in run playing a frame per name (none: the frames already started), then
        // connects them from the connect screen as the program does: its search lists them, all are
        // selected, MultiConnect connects them and the version replies show their windows. The frame
        // at index failing (-1: none) refuses its version request, or else stops once listed; its
        // error box is answered when it is the last attempt pending.
        private List<frmScan> Connect(int failing, bool blRefuse, params string[] frameNames)
        {
            frmConnect connect = Container.ConnectForm;
            Label rescan = Get<Label>(connect, "labRescan");
            ListBox list = Get<ListBox>(connect, "lstIPs");
            Assert.True(Pump(() => rescan.Visible));
            if (frameNames.Length > 0)
            {
                Device = new ScanFrameDevice(frameNames.SelectMany((name, i) => new[] { "127.0.1." + (i + 1), name, "100" + i }).ToArray());
                Device.Start();
                CommsCommonSettings.DiscoveryAddress = Device.Frames[0].Address;
            }
            connect.UpdateIPlist();
            Assert.True(Pump(() => rescan.Visible && list.Items.Count == Device.Frames.Count));
            Call(connect, "btnSelectAll_Click", null, EventArgs.Empty);
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Error");
                if (box != null && Get<int>(connect, "intConnectionsTried") == 1) { answer.Stop(); box.Close(); }
            };
            if (failing >= 0 && blRefuse) { Device.Frames[failing].Command("VER=?1"); }
            else if (failing >= 0) { Device.Frames[failing].Dispose(); answer.Start(); }
            Call(connect, "MultiConnect");
            answer.Dispose();
            Func<List<frmScan>> windows = () => Get<List<frmScan>>(Container, "Profiles").Where(x => x.Visible).ToList();
            Assert.True(Pump(() => !connect.Visible && windows().Count == Device.Frames.Count - (failing >= 0 ? 1 : 0)));
            return windows();
        }

        private static void Click(frmScan w, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(w, button), new object[] { EventArgs.Empty });
        }

        // Waits up to 10 s for a condition, pumping the window messages meanwhile.
        private static bool Pump(Func<bool> condition) => FormTestHelpers.Pump(condition, 10000);
    }
}
