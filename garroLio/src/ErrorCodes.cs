using System;
using System.Collections.Generic;
using System.Data;

namespace garroLio
{
    /// <summary>
    /// Holds two static records: a Field/Value report table and the error codes logged so far. Each
    /// code is a distinct bit. ClearTable resets only the table, never the error history.
    /// </summary>
    public static class ErrorCodes
    {
        //------------------Def of Internal error codes
        public static KeyValuePair<int, string> CORRUPT_REG = new KeyValuePair<int, string>(0x1, "Corrupt Reg");
        public static KeyValuePair<int, string> TAMPER_SYSTEM_DATE = new KeyValuePair<int, string>(0x2, "Tamper Reg");
        public static KeyValuePair<int, string> DAYS_LEFT_DISCREPENCY = new KeyValuePair<int, string>(0x4, "Days Left Discrepency");
        public static KeyValuePair<int, string> LICENSE_FILE_NOT_FOUND = new KeyValuePair<int, string>(0x8, "License file not found");
        public static KeyValuePair<int, string> CORRUPT_LICENSE_FILE = new KeyValuePair<int, string>(0x10, "Corrupt license file");
        public static KeyValuePair<int, string> BAD_MACHINE_ID = new KeyValuePair<int, string>(0x20, "Bad machine ID");
        public static KeyValuePair<int, string> CORRUPT_REG_DATE = new KeyValuePair<int, string>(0x40, "Corrupt Reg Date");
        public static KeyValuePair<int, string> DAYS_LEFT_EXPIRED = new KeyValuePair<int, string>(0x80, "Days left expired");
        public static KeyValuePair<int, string> INCORRECT_PC = new KeyValuePair<int, string>(0x100, "Incorrect PC");
        public static KeyValuePair<int, string> INCORRECT_SUITE = new KeyValuePair<int, string>(0x200, "Incorrect suite");
        public static KeyValuePair<int, string> NO_REG_DATE = new KeyValuePair<int, string>(0x400, "No reg date");
        public static KeyValuePair<int, string> REG_DATE_TAMPER = new KeyValuePair<int, string>(0x800, "Reg date tamper");
        /// <summary>
        /// Null until the first AddErrorHistory. Each code is held at most once.
        /// </summary>
        private static Dictionary<int, string> _ErrorHistory;

        /// <summary>
        /// Clears the global error report table
        /// </summary>
        public static void ClearTable()
        {
            // Swaps in a new empty table, so a table returned earlier by Report keeps its old
            // rows.
            CreateTable();
        }

        /// <summary>
        /// Adds a row to the global error report table
        /// </summary>
        public static void ReportAdd(String strField, String strValue)
        {
            if (_ReportTable == null)
            {
                CreateTable();
            }
            DataRow dr = _ReportTable.NewRow();
            dr["Field"] = strField;
            dr["Value"] = strValue;
            _ReportTable.Rows.Add(dr);
        }

        /// <summary>
		/// Returns the global error report table
		/// </summary>
		/// <returns>Global error report table</returns>
		public static DataTable Report()
        {
            // Returns null until ClearTable or ReportAdd has run.
            return _ReportTable;
        }

        private static DataTable _ReportTable;

        /// <summary>
		/// Creates a global error report table
		/// </summary>
		private static void CreateTable()
        {
            _ReportTable = new DataTable();
            _ReportTable.Columns.Add("Field", typeof(String));
            _ReportTable.Columns.Add("Value", typeof(String));
        }

        /// <summary>
		/// Adds an error code to the error history
		/// </summary>
		/// <param name="code">Error code to add to the error history</param>
		public static void AddErrorHistory(KeyValuePair<int, string> code)
        {
            if (_ErrorHistory == null)
            {     // First time requested?
                _ErrorHistory = new Dictionary<int, string>();
            }
            // Duplicates are ignored, so each code adds to ErrCode only once. The first
            // description logged for a key is kept.
            if (!_ErrorHistory.ContainsKey(code.Key))
            {   // Not already logged?
                _ErrorHistory[code.Key] = code.Value;   // Log this one now
            }
        }

        /// <summary>
		/// Resets the error history, so ErrCode and ErrorReport cover only the codes passed since.
		/// </summary>
		public static void ClearErrorHistory()
        {
            _ErrorHistory = null;
        }

        /// <summary>
		/// Compute and return the error code that is the sum of all error codes passed since the last reset.
		/// </summary>
		/// <returns>Global error code</returns>
		public static int ErrCode()
        {
            // Codes are distinct bits stored once each, so the sum equals their bitwise OR. For
            // example, 0x1 + 0x8 + 0x100 gives 0x109 (265). With nothing logged the result is 0.
            int Result = 0;
            if (_ErrorHistory != null)
            {
                foreach (int i in _ErrorHistory.Keys)
                {
                    Result += i;
                }
            }
            return Result;
        }

        /// <summary>
		/// Return the descriptions of all error codes passed since the last reset, one per line.
		/// </summary>
		/// <returns>Error report text</returns>
		public static String ErrorReport()
        {
            String Result = String.Empty;
            if (_ErrorHistory != null)
            {
                // Line order follows Dictionary enumeration, which is not guaranteed to be
                // insertion order. Every line ends with a newline, including the last. With
                // nothing logged the result is an empty string.
                foreach (string val in _ErrorHistory.Values)
                {
                    Result += val + Environment.NewLine;
                }
            }
            return Result;
        }
    }
}
