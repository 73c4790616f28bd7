/*
 * Drives frmSensorSettings through reflection against the fixture's frame and unit. Each test
 * opens the form on one tab, sets control text and calls the form's private handlers by name. It
 * then polls with Pump until the form, Fixture.Unit.Command replies and the frame's cached fields
 * agree. Dispose passes the form, container, fixture, the store captured at construction and the
 * temp folder to CloseContainer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SettingsHandler;
using weldaRix;
using Xunit;
using static MultiScanView.Tests.FormTestHelpers;

namespace MultiScanView.Tests
{
    /// <summary>
    /// frmSensorSettings against the stand-in frame, opened as frmContainer opens it: for the
    /// active unit, after the credentials gave a privilege.
    /// </summary>
    public class SensorSettingsTests : IDisposable
    {
        private readonly string Dir = Path.Combine(Path.GetTempPath(), "SensorSettings_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds GeneralSettings.Store
        /// as it was before ContainerBehindCredentials runs; Dispose hands it on to CloseContainer.
        /// </summary>
        private readonly SettingsXML SavedStore = GeneralSettings.Store;
        private readonly ScanFrameFixture Fixture = new ScanFrameFixture();
        private readonly frmContainer Container;
        /// <summary>
        /// Set only by Open, so it is still null when a test fails before opening; Dispose passes
        /// it to CloseContainer either way.
        /// </summary>
        private frmSensorSettings Form;

        public SensorSettingsTests()
        {
            Container = ContainerBehindCredentials(Dir, Fixture.Frame);
        }

        public void Dispose()
        {
            CloseContainer(Form, Container, Fixture, SavedStore, Dir);
        }

        [Fact]
        public void CalibrationAddedRenamedAndDeleted()
        {
            Open("tabCalibrations");
            ListBox list = Get<ListBox>("listBox1");
            TextBox name = Get<TextBox>("txtProductName");
            // The fixture's unit starts with two calibrations, and the first one's name is shown
            // once loading ends.
            Assert.True(Pump(() => list.Items.Count == 2 && name.Text == "Calibration 1"), "loaded");

            Call("btnAdd_Click", null, EventArgs.Empty);
            // Idle waits for blAddingOrSubtracting to clear, so the add has finished before the
            // new third entry is selected; its default name carries its number, 3.
            Assert.True(Pump(() => list.Items.Count == 3 && Idle()), "added");
            list.SelectedIndex = 2;
            Assert.True(Pump(() => name.Text == "New Cal(3)"), "selected");

            // The rename reply rebuilds the list with the new name.
            name.Text = "Wheat";
            // A fresh CancelEventArgs through the Validating handler is what sends the name; the
            // check then asks the unit for PROD?3 and looks for the list entry numbered 3.
            Call("txtProductName_Validating", null, new CancelEventArgs());
            Assert.True(Pump(() => Fixture.Unit.Command("$1PROD?3") == "Wheat" && list.Items.Count == 3 && list.GetItemText(list.Items[2]) == "3. Wheat"), "renamed");

            // Deleting calibration 2 shows calibration 1, and the next value typed reaches it.
            list.SelectedIndex = 1;
            // Also waits for blUpdatingParams to clear, so the delete acts on calibration 2 after
            // its parameters have loaded.
            Assert.True(Pump(() => name.Text == "Calibration 2" && !Get<bool>("blUpdatingParams")), "selected 2");
            Call("btnDelete_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => list.Items.Count == 2 && Idle() && list.SelectedIndex == 0 && name.Text == "Calibration 1"), "deleted");
            Assert.Equal(2, Fixture.Frame.CalCount);
            // Calibration 3 has moved down into slot 2, so PROD?2 now answers Wheat.
            Assert.Equal("Wheat", Fixture.Unit.Command("$1PROD?2"));
            TextBox zero = Get<TextBox>("txtZero1");
            zero.Text = 1.5f.ToString(CultureInfo.CurrentCulture);
            Call("txtZero1_Validating", null, new CancelEventArgs());
            // The zero for constituent 0 reaches calibration 1 only; calibration 2 keeps its -20,
            // so the value did not land on the moved entry.
            Assert.True(Pump(() => Stored("$1ZERO?1 0") == 1.5f));
            Assert.Equal(-20f, Stored("$1ZERO?2 0"));

            // The next one added is calibration 3 again.
            Call("btnAdd_Click", null, EventArgs.Empty);
            // With two calibrations left, the new one is numbered 3 again, not 4.
            Assert.True(Pump(() => list.Items.Count == 3 && list.GetItemText(list.Items[2]) == "3. New Cal(3)"));
        }

        [Fact]
        public void ZeroSpanAndAlarmWrittenWithinLimitsAndRefusedOutside()
        {
            Open("tabCalibrations");
            // Waits for the second channel's span, formatted with the frame's own precision format
            // and culture, and for its group box to show before anything is typed.
            Assert.True(Pump(() => Get<TextBox>("txtSpan2").Text == 25f.ToString(Fixture.Frame.PrecisionFormat, Fixture.Frame.curCulture) && Get<GroupBox>("grpConst2").Visible));

            // Channel 1 is constituent 0, channel 2 the constituent CH2SRC names (1).
            string[,] boxes = { { "txtZero1", "$1ZERO?1 0", "Zero1" }, { "txtSpan1", "$1SPAN?1 0", "Span1" }, { "txtZero2", "$1ZERO?1 1", "Zero2" },
                { "txtSpan2", "$1SPAN?1 1", "Span2" }, { "txtAlarmHi1", "$1ALRHI?1 0", "AlarmHi1" } };
            // Each row holds the box name, the unit query that reads its stored value and the
            // CommsInterface field that caches it.
            for (int i = 0; i < boxes.GetLength(0); i++)
            {
                TextBox box = Get<TextBox>(boxes[i, 0]);
                box.Text = 12.5f.ToString(CultureInfo.CurrentCulture);
                Call(boxes[i, 0] + "_Validating", null, new CancelEventArgs());
                FieldInfo cache = typeof(CommsInterface).GetField(boxes[i, 2]);
                // Both the unit's stored value and the public CommsInterface field named in the
                // third column, read from the frame by reflection, must reach 12.5. Pump runs the
                // lambda within this iteration, so i still names this row.
                Assert.True(Pump(() => Stored(boxes[i, 1]) == 12.5f && (float)cache.GetValue(Fixture.Frame) == 12.5f), boxes[i, 0]);

                // The limits are -1000..1000: the box takes the stored value back and nothing is sent.
                box.Text = "5000";
                Call(boxes[i, 0] + "_Validating", null, new CancelEventArgs());
                // A condition that never holds makes Pump run its whole span, which gives any
                // reply to a wrongly sent value time to arrive before the stored value is checked.
                Pump(() => false, 200);
                Assert.Equal(12.5f, Stored(boxes[i, 1]));
                Assert.NotEqual("5000", box.Text);
            }
        }

        [Fact]
        public void ConstituentRenamedAndSwitchedOff()
        {
            // The tab shows the four names and units the sensor holds, and CEN? F: all enabled.
            Open("tabEngineering");
            TextBox name = Get<TextBox>("txtConst1");
            // The wait also needs ConstituentMax to read 20; the 21-character name below is one
            // past that and is refused.
            Assert.True(Pump(() => Get<TextBox>("txtConst2").Text == "Protein" && Get<TextBox>("txtConst3").Text == "Temperature"
                && Get<TextBox>("txtUnits3").Text == "C" && Get<TextBox>("txtUnits2").Text == "%" && Fixture.Frame.ConstituentMax == 20));
            Assert.All(new[] { "labEnable0", "labEnable1", "labEnable2", "labEnable3" }, l => Assert.Equal("Disable", Get<Label>(l).Text));

            name.Text = "Water";
            Call("txtConst1_Validating", null, new CancelEventArgs());
            // The first name box writes NAME?1 and updates the frame's cached Details[1].
            Assert.True(Pump(() => Fixture.Unit.Command("$1NAME?1") == "Water" && Fixture.Frame.Constituents.Details[1].Name == "Water"));
            name.Text = new string('x', 21);
            Call("txtConst1_Validating", null, new CancelEventArgs());
            Assert.Equal("Water", name.Text);

            // Disable clears constituent 2's bit of the mask, Enable sets it again.
            Call("labEnable2_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => Get<Label>("labEnable2").Text == "Enable" && Get<TextBox>("txtConst2").ReadOnly));
            // F is 1111 in binary; clearing constituent 2's bit (value 4) leaves 1011, which is B,
            // and the second click sets it back to F.
            Assert.Equal("B", Fixture.Unit.Command("$1CEN?"));
            Call("labEnable2_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => Get<Label>("labEnable2").Text == "Disable" && !Get<TextBox>("txtConst2").ReadOnly));
            Assert.Equal("F", Fixture.Unit.Command("$1CEN?"));
        }

        [Fact]
        public void DiagnosticsColourReadingsAndKeepTheRpmTarget()
        {
            Open("tabDiagnostics");
            Label vcc = Get<Label>("labVCC");
            // Set to black first, so green can only come from the form colouring the reading.
            vcc.ForeColor = Color.Black;
            // The supply reads 5.02, shown with format F1 in the current culture; within its
            // limits it is LimeGreen.
            Assert.True(Pump(() => vcc.ForeColor == Color.LimeGreen && vcc.Text == 5.02f.ToString("F1") && Get<Label>("labVN").ForeColor == Color.LimeGreen));

            TextBox target = Get<TextBox>("txtRpmTarget");
            Assert.True(Pump(() => target.Text == "3000"));
            target.Text = "3500";
            Call("txtRpmTarget_Validating", null, new CancelEventArgs());
            // The target reaches the unit as RPMT and the frame's RPMTarget string, formatted in
            // the frame's culture.
            Assert.True(Pump(() => Fixture.Unit.Command("$1RPMT?") == "3500" && Fixture.Frame.RPMTarget == 3500f.ToString(Fixture.Frame.curCulture)));

            // Off the tab the polling stops; a supply outside its limits then shows red.
            Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>("tabStatus");
            Pump(() => false, 500);
            // A maximum of 5 puts the 5.02 reading out of range, and calling UpdatePSUValuesEtc
            // directly recolours the label at once.
            Fixture.Frame.VCCMax = 5f;
            Call("UpdatePSUValuesEtc");
            Assert.Equal(Color.Red, vcc.ForeColor);
        }

        [Fact]
        public void SavedTabOutOfRangeStillLoadsFirstTab()
        {
            // Saved on Miscellaneous (5) by a manager; a supervisor has no Engineering tab.
            typeof(frmSensorSettings).GetField("SavedLastTab", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 5);
            Container.Privilege = (int)UserLevels.PL_Supervisor;
            Open(null);
            // A supervisor gets five tabs, indices 0 to 4, so saved index 5 names none; the
            // calibration list's two entries show the first tab still loaded.
            Assert.Equal(5, Get<TabControl>("tabControl1").TabPages.Count);
            Assert.True(Pump(() => Get<ListBox>("listBox1").Items.Count == 2));
        }

        private void Open(string strTab)
        {
            Form = new frmSensorSettings(Container);
            ShowOnTab(Form, strTab);
        }

        private bool Idle()
        {
            // True once the form's blAddingOrSubtracting flag is clear.
            return !Get<bool>("blAddingOrSubtracting");
        }

        private float Stored(string strQuery)
        {
            float fltValue;
            // Replies are parsed with the invariant culture. An unparsable reply gives NaN, which
            // equals nothing, so a Pump on it keeps waiting and an Assert.Equal fails.
            return float.TryParse(Fixture.Unit.Command(strQuery), NumberStyles.Float, CultureInfo.InvariantCulture, out fltValue) ? fltValue : float.NaN;
        }

        private T Get<T>(string strName) => FormTestHelpers.Get<T>(Form, strName);

        private void Call(string strName, params object[] args) => FormTestHelpers.Call(Form, strName, args);
    }
}
