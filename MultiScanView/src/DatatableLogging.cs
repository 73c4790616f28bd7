/*
 * Keeps rows for one unit connection in an in-memory DataTable and writes the rows not yet saved
 * to a CSV or Excel file. Callers add rows with AddRowToTable, and saves run from SaveTable, from
 * the auto-log timer, from LogTimerStop and from Clear. Each save exports the unsaved rows, then
 * flags them and deletes them from the table, so the table only ever holds rows that have not been
 * written. TableLock is shared by the adding, saving and clearing paths because the System.Timers
 * timer raises Elapsed on a thread-pool thread. Failures are not thrown; they are recorded in
 * Error and ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Timers;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using CustomIO;

namespace MultiScanView
{
    public class DatatableLogging
    {
        #region Variables
        /// <summary>
        /// Every column except the last is a string column; the last one is the bool "Saved" flag
        /// that Save uses to pick rows to export.
        /// </summary>
        public DataTable LogSource;

        private const string FILE_STAMP_FORMAT = "_ddd_dd_MMM_yyyy__HH_mm_ss";
        
        public string ErrorMessage = string.Empty;
        public bool Error;

        private string strDataType = string.Empty;
        private string FileType;
        int Precision;
        string UnitName;
        int ConnectionIndex;
        /// <summary>
        /// Starts true so a new, empty log counts as saved; AddRowToTable clears it and a
        /// successful Save sets it again.
        /// </summary>
        private bool TableSaved = true;
        private readonly object TableLock = new object();
        /// <summary>
        /// These CSV defaults are overwritten by SetFileType before each save, based on the current
        /// log file type setting.
        /// </summary>
        string FileExtenstion = ".CSV";
        string FileFilter = "CSV Files | *.csv";

        /// <summary>
        /// Held in seconds; LogTimerStart converts it to milliseconds.
        /// </summary>
        private float TimerInterval;
        private System.Timers.Timer AutoLogTimer;

        bool Initialised; 
        /// <summary>
        /// Set once in the constructor, so every save from this instance builds the same file name.
        /// </summary>
        private string LogOpenedTime;

        private string LogPath;
        private string FileName;
        #endregion

        public DatatableLogging(string prmFileType, string prmUnitName, int prmConIndex, string[] ColumnNames, float interval)
        {
            this.UnitName = prmUnitName;
            this.ConnectionIndex = prmConIndex;
            this.FileType = prmFileType;
            this.TimerInterval = interval;


            CreateDataTable(ColumnNames);

            Initialised = true;

            LogOpenedTime = DateTime.Now.ToString(FILE_STAMP_FORMAT);

            AutoLogTimer = new System.Timers.Timer();
            // The timer is created stopped; nothing is saved automatically until LogTimerStart is
            // called.
            AutoLogTimer.Elapsed += new System.Timers.ElapsedEventHandler(AutoLogTimerElapsed); 
        }

        #region Public Members

        public bool HasData
        {
            get
            {
                return LogSource.Rows.Count > 0;
            }
        }
    
        public bool ContainsSavedColumn()
        {
            DataColumnCollection columns = LogSource.Columns;

            return columns.Contains("Saved");
        }


        public void AddRowToTable(object[] values)
        {
            try
            {
                lock (TableLock)
                {
                    // The count excludes the trailing Saved column, and the value count must match
                    // it exactly: three column names give four columns and need three values. Any
                    // other length adds nothing and sets no error.
                    int iColunms = LogSource.Columns.Count - 1;

                    if (iColunms == values.Length)
                    {
                        DataRow row = LogSource.NewRow();

                        for (int i = 0; i < iColunms; i++)
                        {
                            row[i] = values[i];
                        }

                        // New rows are flagged unsaved so the "Saved = false" selection in Save
                        // picks them up.
                        row["Saved"] = false;

                        LogSource.Rows.Add(row);

                        LogSource.AcceptChanges();

                        TableSaved = false;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("AddRowToTable: " + ex.Message);
            }
        }

        private void CreateDataTable(string[] ColumnNames)
        {
            try
            {
                LogSource = new DataTable();

                for (int i = 0; i < ColumnNames.Length; i++)
                {
                    LogSource.Columns.Add(ColumnNames[i], typeof(string));
                }

                // Saved is added after all named columns so it is always the last column, which
                // AddRowToTable relies on when it fills columns by index.
                LogSource.Columns.Add("Saved", typeof(bool));

                LogSource.AcceptChanges();
            }
            catch (Exception ex)
            {
                SetError("CreateDataTable:" + ex.Message);
            }
        }
        

        public void LogTimerStart()
        {
            if (AutoLogTimer.Enabled)
            {
                AutoLogTimer.Stop();
            }

            // Seconds become milliseconds, so an interval of 2.5 gives 2500 ms; restarting here
            // also undoes the fixed 5000 ms that AutoLogTimerElapsed sets after a tick.
            AutoLogTimer.Interval = (double)(TimerInterval * 1000);
            AutoLogTimer.Start();
        }
        public void LogTimerStop()
        {
            if (AutoLogTimer != null)
            {
                if (AutoLogTimer.Enabled)
                {
                    AutoLogTimer.Stop();
                }
            }

            // Stopping ends with a save of any rows still held, so rows added since the last tick
            // are written too.
            SaveAnyOutstandingData();
        }

        #endregion

        #region Save

        private bool Save(string strFilename, bool blAskOverwrite = false)
        {
            // An empty configured path falls back to the user's Personal (Documents) folder.
            LogPath = (GeneralSettings.LogPath.Length > 0) ? GeneralSettings.LogPath : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            FileName = strFilename;

            lock (TableLock)
            {
                // Clone copies only the schema; the unsaved rows are imported into it, then the
                // Saved column is dropped so the file contains just the data columns.
                using (DataTable TempPurgeData = LogSource.Clone())
                {
                    foreach (DataRow row in LogSource.Select("Saved = false"))
                    {
                        TempPurgeData.ImportRow(row);
                        TempPurgeData.AcceptChanges();
                    }

                    TempPurgeData.Columns.Remove("Saved");
                    TempPurgeData.AcceptChanges();

                    // LogPath is passed by reference, so the export call may change the folder;
                    // the check further down stores a changed folder in the settings.
                    if (!SaveDataTable(TempPurgeData, FileName, ref LogPath, false))
                    {
                        SetError(Language.Translate("Error saving file to") + " " + LogPath + "\\" + FileName);

                        // Returning before the rows are flagged keeps them in the table for the
                        // next attempt.
                        return false;
                    }


                    // After a successful export the rows are flagged and then deleted. This
                    // empties the table, so the next save exports only rows added later.
                    foreach (DataRow row in LogSource.Select("Saved = false"))
                    {
                        row["Saved"] = true;
                    }

                    LogSource.AcceptChanges();

                    TableHelperClass.Delete(LogSource, "Saved = true");
                    LogSource.AcceptChanges();

                    TableSaved = true;

                    // The folder actually used becomes the new default log path and is persisted.
                    if (LogPath != GeneralSettings.LogPath)
                    {
                        GeneralSettings.LogPath = LogPath;
                        GeneralSettings.Save(false, false);
                    }
                }

                return true;
            }
        }

        private bool SaveDataTable(DataTable dtExport, string strFileName, ref string strPathName, bool AskOverWrite = false)
        {

            // Any log file type other than EXCEL_FILE writes CSV.
            if (GeneralSettings.LogFileType == DEFS.EXCEL_FILE)
            {
                if (!CustIO.ExportExcel(dtExport, strFileName, ref strPathName, ""))
                {
                    SetError(Language.Translate("Error saving file to") + " " + strPathName + "\\" + strFileName);

                    return false;
                }

                return true;
            }
            else
            {
                if (!CustIO.ExportCsv(dtExport, strFileName, ref strPathName, false))
                {
                    SetError(Language.Translate("Error saving file to") + " " + strPathName + "\\" + strFileName);

                    return false;
                }

                return true;
            }

        }

        #region Silent Save

        /// <summary>
        /// Attempts a save first; when it fails the unsaved rows stay and false is returned.
        /// </summary>
        public bool Clear()
        {
            try
            {
                lock (TableLock)
                {
                    // CheckSave reaches Save, which locks TableLock again on this same thread;
                    // this works because the C# lock is re-entrant.
                    CheckSave();

                    // If rows are still unsaved after the attempt, the table is left as it is and
                    // false is returned.
                    if (HasData & !TableSaved)
                    {
                        return false;
                    }

                    // Removes the rows but keeps the columns, including Saved.
                    LogSource.Clear();
                }

                return true;
            }
            catch (Exception ex)
            {
                SetError("Clear table: " + ex.Message);
                return false;
            }
        }
        #endregion

        #region BackGround Save

        private void SaveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                SetError(Language.Translate("Saving Log file Cancelled!"));
            }
            else if (e.Error != null)
            {
                SetError(Language.Translate("Error saving Log file") + " " + e.Error.Message);
            }
            else
            {
                // The success text starts with "~", the same way SaveTable words it, but it still
                // goes through SetError.
                SetError("~" + Language.Translate("Log file saved") + " " + DateTime.Now.ToString("T"));
            }
        }

        #endregion

        #endregion

        #region Save Helpers

        public bool SaveTable(bool blAskOverwrite = false)
        {
            bool blReturn = false;

            string OnlineMode = Language.Translate("Online");

            SetFileType();
            // For example, unit "U1", index 2 and FileType "Log" give "U1_#2_Log" followed by the
            // open stamp and ".CSV". A negative index gives "U1__Log…" instead.
            string ConString = (ConnectionIndex >= 0)? "#" + ConnectionIndex.ToString()  :string.Empty;

            string SavefileName = UnitName + "_" + ConString + "_" + FileType + "_" + LogOpenedTime + FileExtenstion;

            if (Save(SavefileName, false))
            {
                string strMessage = "~" + Language.Translate("Log file saved") + " " + this.LogPath + "\\" + this.FileName;
                blReturn = true;
            }
            else
            {
                string strMessage = Language.Translate("Error saving Log file") + " " + this.LogPath + "\\" + this.FileName;
                blReturn = false;
            }

            return blReturn;
        }


        /// <summary>
        /// Sets the extension that SaveTable appends, so changing the log file type setting affects
        /// the next save.
        /// </summary>
        private void SetFileType()
        {
            if (GeneralSettings.LogFileType == DEFS.EXCEL_FILE)
            {
                FileExtenstion = ".XLS";
                FileFilter = "XLS Files | *.XLS";
            }
            else
            {
                FileExtenstion = ".CSV";
                FileFilter = "CSV Files | *.csv";
            }
        }


        private void AutoLogTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            try
            {
                if (HasData)
                {
                    SaveTable(false);
                }

                // After the first tick the interval becomes a fixed 5000 ms whatever TimerInterval
                // is; only LogTimerStart restores the configured value.
                AutoLogTimer.Interval = 5000;
            }
            catch (Exception ex)
            {
                SetError("AutoLogTimerElapsed: " + ex.Message);
            }            
        }

        private void SaveAnyOutstandingData()
        {
            if (HasData)
            {
                SaveTable(false);
            }
        }

        private void CheckSave()
        {
            if (HasData & !TableSaved)
            {
                try
                {
                    // Exceptions are swallowed, so Clear decides only from TableSaved whether the
                    // save worked.
                    SaveTable(false);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion 

        #region Helpers

        private void SetError(string strMessage)
        {
            this.ErrorMessage = strMessage;
            // The Error flag is set for every message passed in, including the "~"-prefixed
            // success messages.
            this.Error = true;
        }

        #endregion

        #region Table Event Handler
        private void LogSource_Row_Deleted(object sender, DataRowChangeEventArgs e)
        {
            LogSource.AcceptChanges();
            ReNumberRows();
        }

        private void ReNumberRows()
        {
            // Writes 1-based numbers into the first (string) column, so three remaining rows
            // become 1, 2 and 3.
            for (int i = 0; i < LogSource.Rows.Count; i++)
            {
                LogSource.Rows[i][0] = i + 1;
            }
        }

        #endregion
    }

}
