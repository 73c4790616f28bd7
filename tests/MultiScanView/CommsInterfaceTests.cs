/*
 * Tests CommsInterface end to end through ScanFrameFixture. f.Frame is the interface under test
 * and f.Unit is the other end of its connection. f.Call runs one command, passing it the callback
 * cb, and returns the code the command completes with, 0 for success. Most tests set or run a
 * command and then read the value back with a Get call before checking the property. Changes that
 * come through the poll are awaited with ScanFrameFixture.WaitFor.
 */
using System.Linq;
using weldaRix;
using Xunit;

namespace MultiScanView.Tests
{
    /// <summary>
    /// CommsInterface through the comms engine against the stand-in scanning frame.
    /// </summary>
    public class CommsInterfaceTests
    {
        [Fact]
        public void IdentificationFillsVersionAndConnection()
        {
            // The name and serial number given to the fixture come back in Connection once
            // identification has run, along with the version string and protocol flags.
            using (ScanFrameFixture f = new ScanFrameFixture("Line 4", "SN77"))
            {
                Assert.Equal("3.06a", f.Frame.VersionStr);
                Assert.Equal("Line 4", f.Frame.Connection.Name);
                Assert.Equal("SN77", f.Frame.Connection.SerialNumber);
                Assert.Equal(1, f.Frame.INDEX_OFFSET);
                Assert.True(f.Frame.BINARY_ZONES);
            }
        }

        [Fact]
        public void SettingAndNameAreWrittenAndReadBackWithinTheirLimits()
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                // Limits are read first; 12.5 lies within -1000 to 1000, so the set succeeds and
                // the get returns it.
                Assert.Equal(0, f.Call(cb => f.Frame.GetAlarmHi1Limits(null, cb)));
                Assert.Equal(new[] { -1000f, 1000f }, new[] { f.Frame.AlarmHiMin, f.Frame.AlarmHiMax });
                Assert.Equal(0, f.Call(cb => f.Frame.SetAlarmHi1(1, 12.5f, null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GetAlarmHi1(1, null, cb)));
                Assert.Equal(12.5f, f.Frame.AlarmHi1);

                Assert.Equal(0, f.Call(cb => f.Frame.GetContituentLimits(null, cb)));
                Assert.Equal(20, f.Frame.ConstituentMax);
                Assert.Equal(0, f.Call(cb => f.Frame.SetConstituentName(1, "Water", null, cb)));
                // After GetChannel2Source the test expects index 1, and the name just written
                // appears at Details[1].
                Assert.Equal(0, f.Call(cb => f.Frame.GetChannel2Source(null, cb)));
                Assert.Equal(1, f.Frame.Channel2ConstituentIndex);
                Assert.Equal("Water", f.Frame.Constituents.Details[1].Name);
            }
        }

        [Fact]
        public void RefusedCommandReportsItsErrorAndChangesNothing()
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                // 5000 lies outside the -1000 to 1000 range, and the set fails with code 2 instead
                // of 0.
                Assert.Equal(2, f.Call(cb => f.Frame.SetAlarmHi1(1, 5000f, null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GenCommand(1, "MXCAL=2", null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GetCalCount(null, cb)));
                // After the raw MXCAL=2 command, adding a calibration fails with code 3, and
                // CalCount keeps the 2 read just before.
                Assert.Equal(3, f.Call(cb => f.Frame.SetNewCal(null, cb)));
                Assert.Equal(2, f.Frame.CalCount);
            }
        }

        [Fact]
        public void AutomaticTargetLimitsFollowTheNewTarget()
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                f.Frame.AutoAlarm = 2f;
                // With AutoAlarm 2, setting target 6 makes the reported high alarm 6 + 2 = 8.
                Assert.Equal(0, f.Call(cb => f.Frame.SetScanTarget(true, 1, 0, 6f, null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GetScanAlarmHi1(1, null, cb)));
                Assert.Equal(8f, f.Frame.ScanAlarmHi1);
            }
        }

        [Fact]
        public void StartStopAndParkChangeActiveScanFlagThroughThePoll()
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                bool blFound = false;
                // The handler is attached before StartScan so that a ScanDataFound raised during
                // polling is not missed.
                f.Frame.ScanDataFound += (s, e) => blFound = true;
                Assert.Equal(0, f.Call(cb => f.Frame.StartScan(null, cb)));
                // The scan flags change through the poll, not in the command's reply, so the test
                // waits for them rather than checking at once.
                Assert.True(ScanFrameFixture.WaitFor(() => f.Frame.ActiveScanFlag && f.Frame.ScanControl == InterfaceDefs.SCAN_AUTO));
                Assert.True(blFound);
                // A position past 100 shows the scan is moving before it is stopped.
                Assert.True(ScanFrameFixture.WaitFor(() => f.Frame.Position > 100));
                Assert.Equal(0, f.Call(cb => f.Frame.StopScan(null, cb)));
                Assert.True(ScanFrameFixture.WaitFor(() => !f.Frame.ActiveScanFlag && f.Frame.ScanControl == InterfaceDefs.SCAN_IDLE));
                Assert.Equal(0, f.Call(cb => f.Frame.StartScan(null, cb)));
                Assert.True(ScanFrameFixture.WaitFor(() => f.Frame.ActiveScanFlag));
                // Park ends the scan as well, after which the test expects ScanCtrlStatus 0x400.
                Assert.Equal(0, f.Call(cb => f.Frame.ParkScan(null, cb)));
                Assert.True(ScanFrameFixture.WaitFor(() => !f.Frame.ActiveScanFlag));
                Assert.Equal(0x400, f.Frame.ScanCtrlStatus);
            }
        }

        [Theory]
        [InlineData(true, 80)]
        [InlineData(false, 20)]
        public void ReadProfileFillsTheProfileArrays(bool blBinary, byte bytZones)
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                // BINARY_ZONES is set before reading, so both reply forms are covered: 80 zones in
                // binary form and 20 in the other.
                f.Frame.BINARY_ZONES = blBinary;
                Assert.Equal(0, f.Call(cb => f.Frame.ReadProfile(0, bytZones, 20, null, cb)));
                float[] first = f.Frame.Constituent0Array.Take(bytZones).ToArray();
                Assert.All(first, v => Assert.InRange(v, 4f, 6f));
                // The element just past the requested zone count stays 0, showing that only
                // bytZones values are written.
                Assert.Equal(0f, f.Frame.Constituent0Array[bytZones]);
                // Outside binary mode the second constituent array is filled as well.
                if (!blBinary) { Assert.All(f.Frame.Constituent1Array.Take(20), v => Assert.InRange(v, 4f, 6f)); }

                // The next scan brings other values; the last ones move to PrevMoistureArray.
                Assert.Equal(0, f.Call(cb => f.Frame.StartScan(null, cb)));
                // Waiting for ScanState 7 lets the next scan's values arrive before the second
                // read.
                Assert.True(ScanFrameFixture.WaitFor(() => f.Frame.ScanState == 7));
                Assert.Equal(0, f.Call(cb => f.Frame.ReadProfile(0, bytZones, 20, null, cb)));
                // The first read's values move into PrevMoistureArray, and Constituent0Array takes
                // new ones.
                Assert.Equal(first, f.Frame.PrevMoistureArray.Take(bytZones));
                Assert.NotEqual(first, f.Frame.Constituent0Array.Take(bytZones));

                // A frame that stops answering gives the reader its error.
                f.Unit.Dispose();
                Assert.Equal(CommError.RECEIVE_TIMEOUT, f.Call(cb => f.Frame.ReadProfile(0, bytZones, 20, null, cb)));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DataSetDownloadsAndUploadsAgain(bool blSensor)
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                // The edited column depends on the data set: a span for the sensor, a high alarm
                // for the scan controller.
                string strColumn = blSensor ? "SPAN=: 0" : "ALRHI=: 0";
                Assert.Equal(0, f.Call(cb => { if (blSensor) { f.Frame.GetSensorDataSet(null, cb); } else { f.Frame.GetScanControllerDataSet(null, cb); } }));
                // There is one row per calibration or recipe, and row index 1 holds set 2.
                Assert.Equal(2, f.Frame.SettingsDatatable.Rows.Count);
                Assert.Equal(blSensor ? "Calibration 2" : "Recipe 2", f.Frame.SettingsDatatable.Rows[1]["PROD=:"]);
                f.Frame.SettingsDatatable.Rows[1][strColumn] = "7.25";

                Assert.Equal(0, f.Call(cb => { if (blSensor) { f.Frame.UploadSensorDataSet(null, cb); } else { f.Frame.UploadScanControllerDataSet(null, cb); } }));
                // Reading set 2 back from the unit shows that the edited 7.25 was uploaded.
                Assert.Equal(0, f.Call(cb => { if (blSensor) { f.Frame.GetSpan1(2, null, cb); } else { f.Frame.GetScanAlarmHi1(2, null, cb); } }));
                Assert.Equal(7.25f, blSensor ? f.Frame.Span1 : f.Frame.ScanAlarmHi1);
                // The raw PROD?2 query goes to unit 1 for the sensor and unit 3 for the scan
                // controller, and its reply in LastResponse is the name of set 2 as downloaded.
                Assert.Equal(0, f.Call(cb => f.Frame.GenCommand((byte)(blSensor ? 1 : 3), "PROD?2", null, cb)));
                Assert.Equal(blSensor ? "Calibration 2" : "Recipe 2", f.LastResponse);

                // A file with no rows uploads nothing and reports it.
                f.Frame.SettingsDatatable = f.Frame.SettingsDatatable.Clone();
                Assert.Equal(CommError.RECEIVE_TIMEOUT, f.Call(cb => { if (blSensor) { f.Frame.UploadSensorDataSet(null, cb); } else { f.Frame.UploadScanControllerDataSet(null, cb); } }));
            }
        }

        [Fact]
        public void CalibrationIsAddedRenamedAndDeleted()
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                Assert.Equal(0, f.Call(cb => f.Frame.GetCalCount(null, cb)));
                // The count is read first, and adding one takes it from 2 to 3.
                Assert.Equal(0, f.Call(cb => f.Frame.SetNewCal(null, cb)));
                Assert.Equal(3, f.Frame.CalCount);
                Assert.Equal(0, f.Call(cb => f.Frame.SetCalName(3, "Batch B", null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GetCalibrationList(null, cb)));
                // CalibrationList items read as number, full stop, name.
                Assert.Equal(new[] { "1. Calibration 1", "2. Calibration 2", "3. Batch B" }, f.Frame.CalibrationList.Items.Select(i => i.Value));

                // Deleting calibration 2 renumbers the rest, so Batch B becomes 2; the count and
                // the list are fetched again to show it.
                Assert.Equal(0, f.Call(cb => f.Frame.DeleteCal(2, null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GetCalCount(null, cb)));
                Assert.Equal(0, f.Call(cb => f.Frame.GetCalibrationList(null, cb)));
                Assert.Equal(new[] { "1. Calibration 1", "2. Batch B" }, f.Frame.CalibrationList.Items.Select(i => i.Value));
            }
        }

        [Fact]
        public void UnitDroppingItsConnectionDisconnectsAndNotifies()
        {
            using (ScanFrameFixture f = new ScanFrameFixture())
            {
                int intKey = -1;
                // UnitKey is the value ConnectionStateChanged passes to its handlers, so 5
                // identifies this frame.
                f.Frame.UnitKey = 5;
                f.Frame.ConnectionStateChanged += i => intKey = i;
                // The drop is noticed asynchronously, so the test waits for both the notification
                // and Connected turning false; a command after that ends with RECEIVE_TIMEOUT.
                f.Unit.DropConnection();
                Assert.True(ScanFrameFixture.WaitFor(() => intKey == 5 && !f.Frame.Connected));
                Assert.Equal(CommError.RECEIVE_TIMEOUT, f.Call(cb => f.Frame.GetCalCount(null, cb)));
            }
        }
    }
}
