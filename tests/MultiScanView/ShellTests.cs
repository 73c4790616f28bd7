/*
 * Tests the shell's helpers with no unit connected. They cover GeneralSettings load, save and
 * limit checks, SettingsXML sections, CustIO's data-table and CSV files, DatatableLogging, the
 * panel border, the rescan timer, the product list, MDI layout, radio groups and a DataTable
 * delete helper. Files go to a per-instance temp folder that Dispose removes. Tests that replace
 * GeneralSettings.Store or LogPath restore them in finally, and the class sits in the
 * GeneralSettings collection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomIO;
using SettingsHandler;
using Xunit;

namespace MultiScanView.Tests
{
    // Test classes that swap GeneralSettings.Store join this collection, which runs alone.
    [CollectionDefinition("GeneralSettings", DisableParallelization = true)]
    public class GeneralSettingsCollection { }

    [Collection("GeneralSettings")]
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own GUID-named folder.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "ShellTests_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Some tests never create the folder, hence the check.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        }

        [Fact]
        public void GeneralSettingsSaveLoadAgainAndDefaultOnMissingFile()
        {
            string file = Path.Combine(Dir, "GeneralSettings.xml");
            SettingsXML saved = GeneralSettings.Store;
            int raised = 0;
            // Counts StoredSettingsChanged events; the handler is removed in finally so later
            // tests are not counted.
            GeneralSettings.SettingsChangedEventHandler count = () => raised++;
            GeneralSettings.StoredSettingsChanged += count;
            try
            {
                GeneralSettings.Store = new SettingsXML("GeneralSettings", "Test") { FileName = file };
                GeneralSettings.LogComms = true;
                GeneralSettings.Layout = null;
                // The file does not exist yet, so Load replaces the values set just before with
                // defaults: LogComms false, Layout empty, an interval within the list, and an
                // existing log folder.
                GeneralSettings.Load();
                Assert.False(GeneralSettings.LogComms);
                Assert.Equal(string.Empty, GeneralSettings.Layout);
                Assert.InRange(GeneralSettings.AutoScanInterval, 0, 4);
                Assert.True(Directory.Exists(GeneralSettings.LogPath));

                GeneralSettings.LogComms = true;
                GeneralSettings.Layout = "B:A";
                GeneralSettings.DiagsDataRecordInterval = 7.5F;
                GeneralSettings.SecondConstituentMask = 6;
                GeneralSettings.Save();
                GeneralSettings.Save(false, false);
                // Across the Load and both saves the handler runs once.
                Assert.Equal(1, raised);

                // Read back from the file by a new store; a bad value takes its default and an
                // interval beyond the five list items becomes off.
                GeneralSettings.Store = new SettingsXML("GeneralSettings", "Test") { FileName = file };
                // Written straight into the file's General section, so the next Load meets a
                // precision that does not parse and an interval of 9.
                GeneralSettings.Store.Save("General", "Precision", "x", false, false, 0);
                GeneralSettings.Store.Save("General", "AutoScanInterval", "9", false, false, 0);
                // Cleared here so that true can only come from the file.
                GeneralSettings.LogComms = false;
                GeneralSettings.Load();
                Assert.True(GeneralSettings.LogComms);
                Assert.Equal("B:A", GeneralSettings.Layout);
                Assert.Equal(7.5F, GeneralSettings.DiagsDataRecordInterval);
                Assert.Equal(6, GeneralSettings.SecondConstituentMask);
                // Precision falls back to 2, and AutoScanInterval is held at 4.
                Assert.Equal(2, GeneralSettings.Precision);
                Assert.Equal(4, GeneralSettings.AutoScanInterval);
            }
            finally
            {
                GeneralSettings.StoredSettingsChanged -= count;
                GeneralSettings.Store = saved;
                GeneralSettings.Load();
            }
        }

        [Fact]
        public void ValidateLimitsTakesValueWithinAndRestoresTextOutside()
        {
            using (Form frm = new Form())
            {
                TextBox txt = new TextBox();
                frm.Controls.Add(txt);
                CultureInfo de = new CultureInfo("de-DE");
                float value = 0;
                string error = string.Empty;
                txt.Text = "2,5";
                // The German culture reads "2,5" as 2.5, within 0 to 10, so value takes it.
                Assert.True(GeneralSettings.ValidateLimits(txt, 1F, 0F, 10F, ref value, ref error, de, "F1"));
                Assert.Equal(2.5F, value);

                value = 0;
                txt.Text = "10,5";
                // 10.5 is above the maximum. The box shows the first float, 1, as "1,0" (F1 in
                // German); value keeps 0; the error names the limit "10,0".
                Assert.False(GeneralSettings.ValidateLimits(txt, 1F, 0F, 10F, ref value, ref error, de, "F1"));
                Assert.Equal("1,0", txt.Text);
                Assert.Equal(0F, value);
                Assert.Contains("10,0", error);

                txt.Text = "abc";
                // Text that does not parse is refused the same way.
                Assert.False(GeneralSettings.ValidateLimits(txt, 1F, 0F, 10F, ref value, ref error, de, "F1"));
                Assert.Equal("1,0", txt.Text);
            }
        }

        [Fact]
        public void SettingsXmlSavesPerSectionAndReadsBack()
        {
            string file = Path.Combine(Dir, "UnitSettings.xml");
            SettingsXML units = new SettingsXML("UnitSettings", "Test") { FileName = file };
            Assert.True(units.Save("SN 1", "LeftInd", "Drive side", false, true, 0));
            // With the fourth argument true, this call leaves the saved value unchanged, as the
            // reload of SN 1 shows.
            units.Save("SN 1", "LeftInd", "ignored", true, false, 0);
            units.Save("SN 2", "LeftInd", "Operator", false, true, 0);

            // A new SettingsXML on the same file reads from disk, with each serial number as its
            // own section.
            SettingsXML again = new SettingsXML("UnitSettings", "Test") { FileName = file };
            Assert.Equal("Drive side", again.Load("SN 1", "LeftInd", null));
            Assert.Equal("Operator", again.Load("SN 2", "LeftInd", null));
            // A missing key returns the default passed in.
            Assert.Equal("none", again.Load("SN 1", "RightInd", "none"));
        }

        [Fact]
        public void SavedDataTableLoadsWithColumnNamesAndTypes()
        {
            DataTable table = new DataTable("Scan Settings for Frame A");
            // Column names holding $, = and braces, and each column's type, must survive the round
            // trip.
            table.Columns.Add("$3SPD={0}", typeof(float));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Zones", typeof(int));
            table.Rows.Add(1.5F, "Frame A", 12);
            Assert.True(CustIO.SaveDataTable(table, Dir, "Frame_FrameSettings.XML"));

            DataTable loaded = new DataTable();
            Assert.True(CustIO.LoadDataTable(ref loaded, Path.Combine(Dir, "Frame_FrameSettings.XML")));
            Assert.Equal(new[] { "$3SPD={0}", "Name", "Zones" }, loaded.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { typeof(float), typeof(string), typeof(int) }, loaded.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(new object[] { 1.5F, "Frame A", 12 }, loaded.Rows[0].ItemArray);
        }

        [Fact]
        public void ExportCsvAppendsRowsAfterOneHeader()
        {
            DataTable log = new DataTable();
            log.Columns.Add("No");
            log.Columns.Add("Value");
            log.Rows.Add("1", "a,b");
            string path = Path.Combine(Dir, "Logs");
            // ExportCsv creates the Logs folder under the test folder; path is passed by ref, and
            // the file is read back from its value afterwards.
            Assert.True(CustIO.ExportCsv(log, "Unit.CSV", ref path, false));
            log.Rows.Clear();
            log.Rows.Add("2", "c");
            Assert.True(CustIO.ExportCsv(log, "Unit.CSV", ref path, false));
            // The second export appends without a second header, and a value holding a comma is
            // quoted.
            Assert.Equal(new[] { "No,Value", "1,\"a,b\"", "2,c" }, File.ReadAllLines(Path.Combine(path, "Unit.CSV")));
        }

        [Fact]
        public void LogClearKeepsTheRowsItCouldNotSave()
        {
            string logPath = GeneralSettings.LogPath;
            try
            {
                GeneralSettings.LogPath = Dir;
                // The log writes under GeneralSettings.LogPath, pointed at the test folder so its
                // file is the only one there.
                DatatableLogging log = new DatatableLogging("Diagnostics", "Unit", 1, new[] { "Value" }, 60);
                log.AddRowToTable(new object[] { "1" });
                Assert.True(log.SaveTable());
                // The log's file turns into a folder, so the save before the clear fails.
                string file = Directory.GetFiles(Dir).Single();
                File.Delete(file);
                // A folder at the file's path makes the save inside Clear fail.
                Directory.CreateDirectory(file);
                log.AddRowToTable(new object[] { "2" });
                // Clear reports the failure and keeps the unsaved row, so HasData stays true.
                Assert.False(log.Clear());
                Assert.True(log.HasData);
            }
            finally
            {
                GeneralSettings.LogPath = logPath;
            }
        }

        [Fact]
        public void PanelBorderFramesThePanelOnAPartialRepaint()
        {
            using (custPanel panel = new custPanel { Size = new Size(100, 50), BorderColor = Color.Red })
            using (Bitmap bmp = new Bitmap(100, 50))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The clip rectangle covers only the right half, x 50 to 100, yet x 0 turns red.
                // The border is drawn round the whole panel, and the pixel at x 50, inside it, is
                // not red.
                typeof(custPanel).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { new PaintEventArgs(g, new Rectangle(50, 0, 50, 50)) });
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 25).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(50, 25).ToArgb());
            }
        }

        [Fact]
        public void RescanTimerIntervalsScanAtOnceAndOffStops()
        {
            int scans = 0;
            RescanTimer rescan = new RescanTimer(() => scans++);
            rescan.SetScanInterval(2);
            // Index 2 sets 30000 ms and index 0 sets 10000 ms; each setting also scans at once, so
            // scans rises by one per call.
            Assert.Equal(30000, rescan.ReScanTimer.Interval);
            Assert.Equal(1, scans);
            rescan.SetScanInterval(0);
            Assert.Equal(10000, rescan.ReScanTimer.Interval);
            Assert.Equal(2, scans);
            // Index 4 is off: Start then leaves both the wrapper and its timer disabled.
            rescan.SetScanInterval(4);
            rescan.Start();
            Assert.False(rescan.Enabled);
            Assert.False(rescan.ReScanTimer.Enabled);

            RescanTimer failing = new RescanTimer(() => { throw new InvalidOperationException("down"); });
            failing.Scan();
            // A scan that throws is caught, and its message is kept in Error with a ReScan:
            // prefix.
            Assert.Equal("ReScan:down", failing.Error);
        }

        [Fact]
        public void ProductListRenumbersAfterRemoveItem()
        {
            ProductList list = new ProductList();
            list.Add("A");
            list.Add("B.2");
            list.Add("C");
            // Removing the last of three entries returns 1, the entry before it; removing index 0
            // then returns 0.
            Assert.Equal(1, list.RemoveItem(2));
            Assert.Equal(0, list.RemoveItem(0));
            // The remaining item is renumbered 1 with key 0, and the .2 in its own name survives
            // as text.
            Assert.Equal(new[] { "1. B.2" }, list.Items.Select(i => i.Value));
            Assert.Equal(0, list.Items[0].Key);
            // With one entry left, index 3 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => list.RemoveItem(3));
        }

        [Fact]
        public void MdiChildLayoutSortsByColumnThenRowAndKeepsTheOrder()
        {
            Form a = Child(0, 0), b = Child(500, 0), c = Child(0, 400);
            MDIChildLayout layout = new MDIChildLayout();
            // Every entry is added with both numeric arguments 0 while the forms sit at different
            // places; c is added twice but listed once.
            layout.AddToTable(b, "B", 0, 0);
            layout.AddToTable(a, "O'A", 0, 0);
            layout.AddToTable(c, "C", 0, 0);
            layout.AddToTable(c, "C", 0, 0);
            layout.Sort();
            // The list is colon-separated, and the apostrophe in O'A is kept as it is.
            Assert.Equal("B:C:O'A", layout.LayOutList);

            // Removing by name drops C once the list is sorted again.
            layout.RemoveFromTable("C");
            layout.Sort();
            Assert.Equal("B:O'A", layout.LayOutList);
            // InitialiseLayout takes the given string as the list, including X, which was never
            // added.
            layout.InitialiseLayout("X:O'A");
            Assert.Equal("X:O'A", layout.LayOutList);
            // The children are never shown, so disposing them is all the cleanup.
            foreach (Form f in new[] { a, b, c }) f.Dispose();
        }

        private static Form Child(int x, int y)
        {
            // A manual start position keeps the given Location, which the layout reads.
            return new Form { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(x, y), Size = new System.Drawing.Size(400, 300) };
        }

        [Fact]
        public void TempBindSetsGetsAndClearsRadioGroup()
        {
            GroupBox grp = new GroupBox();
            for (int i = 0; i < 3; i++)
                grp.Controls.Add(new RadioButton { TabIndex = i });
            // Checks the button whose TabIndex is 2 and no other.
            TempBind.SetRadioGroup(grp, 2);
            Assert.Equal(2, TempBind.GetRadioGroup(grp));
            Assert.Single(grp.Controls.Cast<RadioButton>(), r => r.Checked);
            TempBind.ClearRadioGroup(grp);
            Assert.DoesNotContain(grp.Controls.Cast<RadioButton>(), r => r.Checked);
            // With none checked, GetRadioGroup returns 0, the same as for the first button.
            Assert.Equal(0, TempBind.GetRadioGroup(grp));
        }

        [Fact]
        public void TableHelperDeleteMarksMatchingRowsUntilAccepted()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Saved", typeof(bool));
            table.Rows.Add(true);
            table.Rows.Add(false);
            table.Rows.Add(true);
            table.AcceptChanges();
            // The filter overload marks matching rows deleted, but they stay in Rows until
            // AcceptChanges removes them.
            table.Delete("Saved = true");
            Assert.Equal(3, table.Rows.Count);
            table.AcceptChanges();
            // Only the row with Saved false remains.
            Assert.Equal(false, Assert.Single(table.Rows.Cast<DataRow>())["Saved"]);
        }
    }
}
