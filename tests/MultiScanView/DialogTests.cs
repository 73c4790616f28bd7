using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SettingsHandler;
using weldaRix;
using Xunit;
using static MultiScanView.Tests.FormTestHelpers;

namespace MultiScanView.Tests
{
    /// <summary>
    /// Classes in one xUnit collection run one after another, so tests that share the static
    /// GeneralSettings never overlap.
    /// </summary>
    [Collection("GeneralSettings")]
    public class DialogTests : IDisposable
    {
        private readonly string Dir = Path.Combine(Path.GetTempPath(), "DialogTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the store that was in
        /// use before the test replaced it.
        /// </summary>
        private readonly SettingsXML SavedStore = GeneralSettings.Store;

        public DialogTests()
        {
            // Every setting the test saves goes to a file under Dir instead of the program's own
            // store.
            GeneralSettings.Store = new SettingsXML("GeneralSettings", "Test") { FileName = Path.Combine(Dir, "GeneralSettings.xml") };
        }

        public void Dispose()
        {
            GeneralSettings.Store = SavedStore;
            // Loading again after the store is put back undoes the values the test assigned to the
            // static settings.
            GeneralSettings.Load();
            // Dir only exists if something was saved into it.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        }

        [Fact]
        public void ContainerKeysShowLayoutAndAssemblies()
        {
            // Ctrl+M shows one layout entry per line, so "Frame A:Frame B" is expected back as
            // "Frame A", a newline, then "Frame B".
            GeneralSettings.Layout = "Frame A:Frame B";
            using (frmContainer container = new frmContainer())
            {
                Assert.Equal("Frame A" + Environment.NewLine + "Frame B", ReadDialog(() => PressKeys(container, Keys.Control | Keys.M), "frmCustomMessage", "txtMessage"));
                // ReadDialog joins list items with '\n', so each item becomes one line: a heading
                // first, then one line per assembly.
                string[] lines = ReadDialog(() => PressKeys(container, Keys.Control | Keys.A), "frmAssemblies", "lstAssemblies").Split('\n');
                Assert.Equal("Referenced assemblies:", lines[0]);
                Assert.Contains(lines, l => l.StartsWith("Name=weldaRix, Version="));
            }
        }

        [Fact]
        public void ApplicationSettingsSaveAndRaiseStoredSettingsChanged()
        {
            // LogComms is kept here and put back in finally.
            bool logComms = CommsCommonSettings.LogComms;
            int raised = 0;
            GeneralSettings.SettingsChangedEventHandler count = () => raised++;
            // Each start value differs from what the form is made to choose, so every assertion
            // shows a real change.
            GeneralSettings.GlobalStopColour = DEFS.STOP_COLOR_GREEN;
            GeneralSettings.LogFileType = DEFS.EXCEL_FILE;
            GeneralSettings.LogComms = false;
            // The handler is attached after the setters above, so only the form's save is counted.
            GeneralSettings.StoredSettingsChanged += count;
            try
            {
                using (frmApplicationSettings form = new frmApplicationSettings(null))
                {
                    form.Show();
                    ((RadioButton)Find(form, "radStopRed")).Checked = true;
                    ((CheckBox)Find(form, "chkLogComms")).Checked = true;
                    // Excel is not installed here, so CSV is the only file type offered.
                    Assert.Single(((ComboBox)Find(form, "cmbLogFileType")).Items);
                    ((Button)Find(form, "btnOK")).PerformClick();
                }
                // A single OK raises the event exactly once.
                Assert.Equal(1, raised);
                Assert.Equal(DEFS.STOP_COLOR_RED, GeneralSettings.GlobalStopColour);
                Assert.Equal(DEFS.CSV_FILE, GeneralSettings.LogFileType);
                Assert.True(CommsCommonSettings.LogComms);
                // A second store on the same file reads what was written to disk.
                SettingsXML saved = new SettingsXML("GeneralSettings", "Test") { FileName = GeneralSettings.Store.FileName };
                Assert.Equal("1", saved.Load("General", "GlobalStopColour", null));
                Assert.Equal("True", saved.Load("General", "LogComms", null));
            }
            finally
            {
                // Detached so the static event stops counting into later tests.
                GeneralSettings.StoredSettingsChanged -= count;
                CommsCommonSettings.LogComms = logComms;
            }
        }

        [Fact]
        public void CheckUpdatesSavesTheUpdateServer()
        {
            using (frmCheckUpdates form = new frmCheckUpdates(null))
            {
                form.Show();
                Find(form, "txtUpdateHost").Text = "http://127.0.0.1:8080";
                ((Button)Find(form, "btnOK")).PerformClick();
            }
            // SoftwareUpdates appends the folder straight to the server, so it ends with '/'.
            Assert.Equal("http://127.0.0.1:8080/", GeneralSettings.UpdateHost);
            Assert.Equal("http://127.0.0.1:8080/", new SettingsXML("GeneralSettings", "Test") { FileName = GeneralSettings.Store.FileName }.Load("General", "UpdateHost", null));
        }

        [Theory]
        [InlineData("999.0.0.0", "Update available")]
        [InlineData("0.0.0.1", "No update available")]
        public void SoftwareUpdatesCheckTellsTheUser(string version, string caption)
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped right
            // away so that HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string host = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // requested is filled on listener callback threads, hence the lock. shown is filled
            // only on this thread, by the timer.
            List<string> requested = new List<string>(), shown = new List<string>();
            SynchronizationContext context = SynchronizationContext.Current;
            using (HttpListener listener = new HttpListener())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Set to null first so the lambda can refer to itself and wait for the next
                // request.
                AsyncCallback serve = null;
                serve = ar =>
                {
                    HttpListenerContext ctx;
                    // Once the listener is disposed, EndGetContext throws, and the callback just
                    // stops.
                    try { ctx = listener.EndGetContext(ar); } catch (Exception) { return; }
                    lock (requested) requested.Add(ctx.Request.Url.AbsolutePath);
                    // Serves the theory's version for every request. The higher one is paired with
                    // "Update available" and the lower with "No update available".
                    byte[] xml = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><item><version>" + version + "</version><url>" + host + "setup.zip</url></item>");
                    ctx.Response.OutputStream.Write(xml, 0, xml.Length);
                    ctx.Response.Close();
                    // Waits for the next request, because a beta build asks twice when nothing
                    // newer is found.
                    listener.BeginGetContext(serve, null);
                };
                listener.Prefixes.Add(host);
                listener.Start();
                listener.BeginGetContext(serve, null);
                // The updater's messages are modal: note and close each one.
                timer.Tick += (s, e) =>
                {
                    // The list is copied before any box is closed, because closing changes
                    // OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text.IndexOf("update", StringComparison.OrdinalIgnoreCase) >= 0).ToList())
                    {
                        shown.Add(box.Text);
                        box.Close();
                    }
                };
                try
                {
                    // The check completes on the thread that started it, as on the program's UI thread.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    GeneralSettings.UpdateHost = host;
                    GeneralSettings.UpgradeFolder = "MSV";
                    // A beta looks in LatestBeta first and, finding nothing newer there, in the release folder.
                    bool beta = SoftwareUpdates.BetaVersion();
                    List<string> paths = new List<string>();
                    // Expected requests: a beta with an update asks LatestBeta only, a beta
                    // without one asks LatestBeta then the release folder, and a release build
                    // asks the release folder only.
                    if (beta) paths.Add("/MSV/LatestBeta/Updater.xml");
                    if (!beta || caption == "No update available") paths.Add("/MSV/Updater.xml");
                    timer.Start();
                    SoftwareUpdates.Check(true);
                    // One message box is expected per request.
                    Assert.True(Pump(() => shown.Count >= paths.Count, 10000));
                    Assert.Equal(Enumerable.Repeat(caption, paths.Count), shown);
                    // The order matters: LatestBeta must be asked before the release folder.
                    Assert.Equal(paths, requested);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }

        [Fact]
        public void ProductListSendsTheChosenProductToEachConnectedUnit()
        {
            using (ScanFrameFixture unitA = new ScanFrameFixture("Frame A", "1001"))
            using (ScanFrameFixture unitB = new ScanFrameFixture("Frame B", "1002"))
            using (frmContainer container = new frmContainer())
            {
                // Frame B gets key 1, while Frame A keeps the 0 its fixture gave it.
                unitB.Frame.UnitKey = 1;
                container.ScanFrames.Add(unitA.Frame);
                container.ScanFrames.Add(unitB.Frame);
                // Index 0 makes Frame A the active unit.
                CommsCommonSettings.ActiveIndex = 0;
                using (frmProductList form = new frmProductList(container, true))
                {
                    form.Show();
                    Button ok = (Button)Find(form, "btnOK");
                    ListBox list = (ListBox)Find(form, "lstProducts");
                    // Waits until the form enables OK before the list is read.
                    Assert.True(Pump(() => ok.Enabled));
                    // Items are key/value pairs, and the Value is the numbered text shown.
                    Assert.Equal(new[] { "1. Calibration 1", "2. Calibration 2" }, list.Items.Cast<KeyValuePair<int, string>>().Select(p => p.Value));
                    Assert.Equal(0, list.SelectedIndex);
                    list.SelectedIndex = 1;
                    ok.PerformClick();
                    Assert.True(Pump(() => form.ProductChanged));
                }
                // Frame A is checked at once, but Frame B is polled, so the test does not depend
                // on B's command having arrived when the form reports the change.
                Assert.Equal("2", unitA.Unit.Command("$1CAL?"));
                Assert.True(ScanFrameFixture.WaitFor(() => unitB.Unit.Command("$1CAL?") == "2"));
                // Back to -1 so no unit stays active for later tests.
                CommsCommonSettings.ActiveIndex = -1;
            }
        }

        private static Control Find(Form form, string name)
        {
            // Searches nested controls too. With no match, indexing the empty array throws.
            return form.Controls.Find(name, true)[0];
        }

        private static void PressKeys(frmContainer container, Keys keys)
        {
            // OnKeyDown is protected, so it is called by reflection, as if the key had been
            // pressed on the container.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(container, new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>
        /// Runs open, which shows a modal dialog, and returns the text of one of its controls (a
        /// list's items, one a line) read while it is shown; then closes it.
        /// </summary>
        private static string ReadDialog(Action open, string formName, string controlName)
        {
            // Stays null if the dialog never appears.
            string text = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The dialog is found by its Name, not its caption.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == formName);
                    if (dialog == null) return;
                    // Stopped before reading so a later tick cannot handle the same dialog again.
                    timer.Stop();
                    Control c = Find(dialog, controlName);
                    text = c is ListBox ? string.Join("\n", ((ListBox)c).Items.Cast<object>()) : c.Text;
                    // Closing ends the modal loop, which lets open() return.
                    dialog.Close();
                };
                timer.Start();
                // open() blocks in the dialog's modal loop, and the timer above ticks inside it.
                open();
            }
            return text;
        }
    }
}
