using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SettingsHandler;
using weldaRix;
using Xunit;
using static MultiScanView.Tests.FormTestHelpers;

namespace MultiScanView.Tests
{
    /// <summary>
    /// frmScannerSettings against the stand-in frame, opened as frmContainer opens it: for the
    /// active unit, after the credentials gave a privilege.
    /// </summary>
    public class ScannerSettingsTests : IDisposable
    {
        private readonly string Dir = Path.Combine(Path.GetTempPath(), "ScannerSettings_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor replaces both stores.
        /// </summary>
        private readonly SettingsXML SavedStore = GeneralSettings.Store, SavedUnits = LocalSettings.Units;
        /// <summary>
        /// Field initializers run before the constructor, so the frame is already connected when
        /// the container is built around it.
        /// </summary>
        private readonly ScanFrameFixture Fixture = new ScanFrameFixture();
        private readonly frmContainer Container;
        /// <summary>
        /// Null until Open runs. CloseContainer skips a null form.
        /// </summary>
        private frmScannerSettings Form;

        public ScannerSettingsTests()
        {
            LocalSettings.Units = new SettingsXML("UnitSettings", "Test") { FileName = Path.Combine(Dir, "UnitSettings.xml") };
            // Metric makes distances read with one decimal, such as "100.0".
            ImperialMetric.Distance.Metric = true;
            Container = ContainerBehindCredentials(Dir, Fixture.Frame);
        }

        public void Dispose()
        {
            CloseContainer(Form, Container, Fixture, SavedStore, Dir);
            // CloseContainer has already restored GeneralSettings and deleted Dir, so only the
            // unit store is left to put back.
            LocalSettings.Units = SavedUnits;
        }

        [Fact]
        public void RecipeLimitReachesUnitAndValueOutsideLimitsIsNotSent()
        {
            Open("tabRecipeSetup");
            TextBox motor = Get<TextBox>("txtMotor");
            Assert.True(Pump(() => motor.Text == "100.0"));

            motor.Text = "150";
            // Validating is called directly because no focus change happens in the test.
            Call("txtMotor_Validating", null, new CancelEventArgs());
            // The unit receives the plain number, while the box reformats it to "150.0".
            Assert.True(Pump(() => Fixture.Unit.Command("MPOS?1 0") == "150" && motor.Text == "150.0"));
            Assert.Equal("950.0", Get<TextBox>("txtWidth").Text);

            // MPOS?* gives 0..2000: the screen puts the stored value back and sends nothing.
            motor.Text = "2500";
            Call("txtMotor_Validating", null, new CancelEventArgs());
            // The out-of-range value is replaced straight away, within the Validating call.
            Assert.Equal("150.0", motor.Text);
            // Pumps messages for 300 ms so that any send would have reached the unit before it is
            // checked.
            Pump(() => false, 300);
            Assert.Equal("150", Fixture.Unit.Command("MPOS?1 0"));
        }

        [Fact]
        public void RecipeAddedAndNamed()
        {
            Open("tabRecipeSetup");
            ListBox recipes = Get<ListBox>("lstRecipe");
            Assert.True(Pump(() => recipes.Items.Count == 2));

            Call("btnAdd_Click", null, EventArgs.Empty);
            // A new recipe becomes the third: it is selected at index 2 and gets the default name
            // "New Recipe (3)".
            Assert.True(Pump(() => recipes.Items.Count == 3 && recipes.SelectedIndex == 2 && Get<TextBox>("txtRecipeName").Text == "New Recipe (3)"));
            Assert.Equal("3", Fixture.Unit.Command("CALCNT?"));

            Get<TextBox>("txtRecipeName").Text = "Board 80";
            Call("txtRecipeName_Validating", null, new CancelEventArgs());
            // The name goes to recipe 3 on the unit, and the list shows it as "3. Board 80".
            Assert.True(Pump(() => Fixture.Unit.Command("PROD?3") == "Board 80" && recipes.Items.Count == 3 && recipes.GetItemText(recipes.Items[2]) == "3. Board 80"));
        }

        [Fact]
        public void FrameNameWritten()
        {
            Open("tabSettings");
            Label name = Get<Label>("labFrameName");
            Assert.True(Pump(() => name.Text == "Frame A"));

            // The name is asked for in a small dialog: type it and press OK.
            System.Windows.Forms.Timer typist = new System.Windows.Forms.Timer { Interval = 100 };
            // The timer ticks inside the name dialog's modal loop, which labFrameName_Click runs.
            typist.Tick += (s, e) =>
            {
                // The dialog is found as a modal form that holds a text box. The first button in
                // its Controls is taken to be OK.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Controls.OfType<TextBox>().Any());
                if (dialog == null) { return; }
                typist.Stop();
                dialog.Controls.OfType<TextBox>().First().Text = "Frame Z";
                dialog.Controls.OfType<Button>().First().PerformClick();
            };
            typist.Start();
            Call("labFrameName_Click", null, EventArgs.Empty);
            // Disposed only after the click handler returns, that is, after the dialog has closed.
            typist.Dispose();

            Assert.True(Pump(() => Fixture.Unit.Command("NAME?") == "Frame Z" && name.Text == "Frame Z"));
            // The new name also reaches the connection and the form's title.
            Assert.Equal("Frame Z", Fixture.Frame.Connection.Name);
            Assert.StartsWith("Frame Z (", Form.Text);
        }

        [Fact]
        public void StatusBitFromPollLightsItsPanel()
        {
            Open("tabStatus");
            Panel limitSwitch = Get<Panel>("panLimitSwitch");
            // The panel's Tag holds its colour name.
            Assert.Equal("Green", limitSwitch.Tag);

            // Jogged onto the motor end, the frame reports its motor limit switch in the scan-data poll.
            Fixture.Unit.Command("LEFT");
            // Written this way round so a null Tag simply compares false.
            Assert.True(Pump(() => "Red".Equals(limitSwitch.Tag)));
            // Only the limit-switch panel changes; the others stay green.
            Assert.Equal("Green", Get<Panel>("panLimit").Tag);
            Assert.Equal("Green", Get<Panel>("panVP").Tag);
        }

        [Fact]
        public void JogMovesTheHead()
        {
            Open("tabDiags");
            Assert.True(Pump(() => Get<Label>("labIdlerEnd").Text == "1200"));
            // The profile reading is the poll's first field, the average the frame's MAVG?: here both
            // are the mean of the profile.
            string avg = float.Parse(Fixture.Unit.Command("MAVG?"), CultureInfo.InvariantCulture).ToString("F2", Fixture.Frame.curCulture);
            Assert.True(Pump(() => Get<Label>("labProfile1Value").Text == avg && Get<Label>("labAverageValue").Text == avg), avg);

            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // A mouse down then up makes one jog step: 10 to the right, then back to 0 to the
            // left.
            Call("pbxJogRight_MouseDown", null, click);
            Call("pbxJogRight_MouseUp", null, click);
            Assert.True(Pump(() => Fixture.Frame.Position == 10 && Get<Label>("labPos").Text == "10.0"));

            Call("pbxJogLeft_MouseDown", null, click);
            Call("pbxJogLeft_MouseUp", null, click);
            Assert.True(Pump(() => Fixture.Frame.Position == 0 && Get<Label>("labPos").Text == "0.0"));
        }

        [Fact]
        public void AnalogSourceShowsTheChosenConstituentsName()
        {
            Open("tabAnalogs");
            Label source = Get<Label>("labSource");
            Assert.True(Pump(() => source.Text == "Moisture"));

            // Each click moves the output on to the next of the four constituents.
            foreach (string name in new[] { "Fat", "Protein", "Temperature" })
            {
                // Starting from Moisture, three clicks leave the unit's source at 3.
                Call("labSource_Click", null, EventArgs.Empty);
                Assert.True(Pump(() => source.Text == name), name);
            }
            Assert.Equal("3", Fixture.Unit.Command("AOSRC?1"));
        }

        [Fact]
        public void DiagnosticsLoggingWritesItsFile()
        {
            GeneralSettings.LogPath = Dir;
            GeneralSettings.LogFileType = DEFS.CSV_FILE;
            // At 0.2 s between rows, the one-second pump below gives several rows to save.
            GeneralSettings.DiagsDataRecordInterval = 0.2F;
            Open("tabEngineering");
            CheckBox diagnostic = Get<CheckBox>("chkDiagnostic");

            diagnostic.Checked = true;
            // Setting Checked does not raise Click, so the handler is called after it.
            Call("chkDiagnostic_Click", null, EventArgs.Empty);
            // Whether diagnostics logging is on is stored under the unit's connection ID.
            Assert.Equal("1", LocalSettings.Units.Load(Fixture.Frame.Connection.ID, LocalSettings.LoggingDiagsEnabled, "0"));
            Assert.NotNull(Fixture.Frame.DiagsLog);
            Pump(() => false, 1000);

            // Switched off, the log saves its rows.
            diagnostic.Checked = false;
            Call("chkDiagnostic_Click", null, EventArgs.Empty);
            Assert.Null(Fixture.Frame.DiagsLog);
            // Single: exactly one diagnostics file must exist in Dir.
            string file = Directory.GetFiles(Dir, "*_Diagnostics_*.CSV").Single();
            string[] lines = File.ReadAllLines(file);
            Assert.Contains("Frame Length", lines[0]);
            Assert.True(lines.Length >= 2);
        }

        private void Open(string strTab)
        {
            // A new form per Open, and each test opens only one.
            Form = new frmScannerSettings(Container);
            ShowOnTab(Form, strTab);
        }

        private T Get<T>(string strName) => FormTestHelpers.Get<T>(Form, strName);

        private void Call(string strName, params object[] args) => FormTestHelpers.Call(Form, strName, args);
    }
}
