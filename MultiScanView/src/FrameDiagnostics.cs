/*
 * Records periodic diagnostic readings from one connected unit into a logging table. Open creates
 * the log, named after the connection and the unit's version string, then starts a repeating
 * timer. Each tick issues five reads to the unit, and only the callback of the last (PSU) read
 * turns the unit's current values into one row. Close stops the timer and then the log. It must
 * follow Open, since Close uses the log without a null check.
 */
using System;
using System.Timers;

namespace MultiScanView
{
    public class FrameDiagnostics
    {
        private DatatableLogging LogDiags;
        private System.Timers.Timer DiagnosticTimer;
        private CommsInterface CommsUnit;
        private string UnitName;
        private readonly string[] DiagColumns = { "Date", "Time", "Frame Length", "Motor Edge", "Idler Edge", "Sensor Status",
                "Scan Status", "Scan Speed", "Scan Time", "Sample Count", "RPM", "+15V", "-15V", "+5v"};

        public FrameDiagnostics(CommsInterface ci)
        {
            CommsUnit = ci;

            // For example, version "1.2 B" becomes "1_2_B", and with connection name "COM3" the
            // unit name is "COM3_1_2_B".
            string strVersion = CommsUnit.VersionStr.Replace(" ", "_");
            strVersion = strVersion.Replace(".", "_");

            UnitName = CommsUnit.Connection.Name + "_" + strVersion;
        }

        public void Open()
        {
            // The file interval is kept in minutes (DEFS.LOGGING_DIAG_FILE_*); DatatableLogging takes seconds.
            LogDiags = new DatatableLogging("Diagnostics", UnitName, 1, DiagColumns, GeneralSettings.DiagsFileSaveInterval * 60);
            StartDiagnosticTimer();
            LogDiags.LogTimerStart();       
        }

        private void StartDiagnosticTimer()
        {
            // The setting is in seconds and the timer takes milliseconds, so a setting of 5 gives
            // 5000 ms.
            DiagnosticTimer = new System.Timers.Timer(GeneralSettings.DiagsDataRecordInterval * 1000f);
            DiagnosticTimer.Elapsed += new ElapsedEventHandler(DiagnosticTimer_Elapsed);
            DiagnosticTimer.AutoReset = true;
            DiagnosticTimer.Start();

        }

        private void DiagnosticTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CommsUnit.ReadMotorEdge(null, null, 0, false);
            CommsUnit.ReadIdlerEdge(null, null, 0, false); ;
            CommsUnit.GetSCanSpeed(null, null, 0, false);
            CommsUnit.GetRPM(null, null, 0, false);
            // Only this read passes a callback. The row is built when it returns, from whatever
            // values the unit's properties hold at that moment.
            CommsUnit.GetPSU(null, DiagnosticTimer_Elapsed_Return, 0, false);
        }

        public void EndOfScanDiags()
        {
            CommsUnit.GetDiagsEndOfScan(null, null, 0, false);
        }

        private void DiagnosticTimer_Elapsed_Return(int intCount = -1, int ErrCode = 0, Object Response = null)
        {
            // A failed read logs nothing; the tick is skipped rather than written with partial
            // values. A reply that arrives after Close finds no log and is dropped.
            if (ErrCode == 0)
            {
                string[] strValues = PackageDiagValues();
                LogDiags?.AddRowToTable(strValues);
            }
        }

        /// <summary>
        /// Fills one string per entry in DiagColumns, in the same order. The status bytes are
        /// written as two hex digits, so 10 becomes "0x0A".
        /// </summary>
        private string[] PackageDiagValues()
        {
            string[] strValues = new string[DiagColumns.Length];

            strValues[0] = DateTime.Today.ToShortDateString(); //Date
            strValues[1] = DateTime.Now.ToString("H:mm:ss");
            strValues[2] = CommsUnit.FrameLength.ToString();

            strValues[3] = CommsUnit.MotorEdge.ToString();
            strValues[4] = CommsUnit.IdlerEdge.ToString();
            strValues[5] = "0x" + CommsUnit.SensorStatus.ToString("X2");
            strValues[6] = "0x" + CommsUnit.ScanCtrlStatus.ToString("X2");
            strValues[7] = CommsUnit.ScanSpeed.ToString();

            strValues[8] = CommsUnit.ScanTime.ToString();
            strValues[9] = CommsUnit.SampleCount.ToString();
            strValues[10] = CommsUnit.RPM.ToString();

            strValues[11] = CommsUnit.VP.ToString();
            strValues[12] = CommsUnit.VN.ToString();
            strValues[13] = CommsUnit.VCC.ToString();

            return strValues;
        }

        private void StopDiagnosticTimer()
        {
            // Deactivate the timer.
            if (DiagnosticTimer != null)
            {
                DiagnosticTimer.Stop();
                DiagnosticTimer.Dispose();
                DiagnosticTimer = null;
            }
        }

        public void Close()
        {
            // The timer is stopped first so that no new tick starts reads after logging has
            // stopped.
            StopDiagnosticTimer();
            LogDiags.LogTimerStop();
            LogDiags = null;
        }


    }
}
