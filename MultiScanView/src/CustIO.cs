using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CustomIO
{
    /// <summary>
    /// DataTable files: settings as XML with their schema, logs as rows appended to a CSV or
    /// Excel (tab separated) file.
    /// </summary>
    public static class CustIO
    {
        /// <summary>
        /// Reads a file written by SaveDataTable into table, with its column names and types.
        /// </summary>
        public static bool LoadDataTable(ref DataTable table, string fullFileName)
        {
            DataSet dsRead = new DataSet();
            dsRead.ReadXml(fullFileName, XmlReadMode.ReadSchema);
            if (dsRead.Tables.Count == 0)
                return false;
            table = dsRead.Tables[0];
            dsRead.Tables.Remove(table);
            return true;
        }

        /// <summary>
        /// Writes table with its schema to pathName\fileName; the caller names the table.
        /// </summary>
        public static bool SaveDataTable(DataTable table, string pathName, string fileName)
        {
            try
            {
                Directory.CreateDirectory(pathName);
                table.WriteXml(Path.Combine(pathName, fileName), XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ExportExcel(DataTable table, string fileName, ref string pathName, string sheetName)
        {
            return AppendRows(table, fileName, ref pathName, "\t");
        }

        /// <summary>
        /// Logs always append, so blAskOverwrite is not used.
        /// </summary>
        public static bool ExportCsv(DataTable table, string fileName, ref string pathName, bool blAskOverwrite)
        {
            return AppendRows(table, fileName, ref pathName, ",");
        }

        /// <summary>
        /// Appends the rows, with a header line when the file is new. Runs on timer threads, so
        /// it shows nothing: a folder that can't be made gives way to My Documents, returned in
        /// pathName.
        /// </summary>
        private static bool AppendRows(DataTable table, string fileName, ref string pathName, string strSep)
        {
            try
            {
                try
                {
                    Directory.CreateDirectory(pathName);
                }
                catch (Exception)
                {
                    pathName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                string strFile = Path.Combine(pathName, fileName);
                bool blNew = !File.Exists(strFile);
                using (StreamWriter sw = new StreamWriter(strFile, true))
                {
                    if (blNew)
                        sw.WriteLine(string.Join(strSep, table.Columns.Cast<DataColumn>().Select(c => Field(c.ColumnName, strSep))));
                    foreach (DataRow row in table.Rows)
                        sw.WriteLine(string.Join(strSep, row.ItemArray.Select(v => Field(Convert.ToString(v, CultureInfo.InvariantCulture), strSep))));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Field(string strText, string strSep)
        {
            bool blQuote = strText.Contains(strSep) || strText.Contains("\"") || strText.Contains("\n");
            return blQuote ? "\"" + strText.Replace("\"", "\"\"") + "\"" : strText;
        }
    }
}
