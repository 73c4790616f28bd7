/*
 * Builds SQLite statements as text and runs them against one database file. SqLiteFunc turns
 * values into SQL literals, and its QryBuilder joins DbSchema column descriptors into SELECT,
 * INSERT or UPDATE strings. DbSchema.CheckDB makes sure the folder, the file and the tblReadings
 * table exist, and returns the connection string that DatabaseIO keeps for every command. Each
 * DatabaseIO command runs on the shared connection while a nested Connection holds one open;
 * otherwise it opens a short-lived connection just for that call. ColmnData builds the literal
 * name/value pairs that AppendTable expects, and FillTable must run before Save because it creates
 * the adapter Save uses.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;

namespace SqLiteInterface
{
    public static class SqLiteFunc
    {
        /// <summary>
        /// Fixed-width, year-first layout with milliseconds, so stored ReadTime text sorts in time
        /// order and round-trips through both sqlDate overloads.
        /// </summary>
        private static string strDateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        /// <summary>
        /// Shared by all callers of the string overload of sqlDate, so parses run one at a time
        /// across threads.
        /// </summary>
        private static readonly object DateLock = new Object();

        /// <summary>
        /// Convert incoming to a delimited string required by SQLite
        /// </summary>
        /// <param name="dtSource">DateTime value to be converted</param>
        /// <returns></returns>
        public static string sqlDate(DateTime dtSource)
        {
            // The value comes back already wrapped in single quotes, ready to drop into SQL text.
            return "'" + dtSource.ToString(strDateFormat) + "'";
        }

        /// <summary>
        /// Convert string to DateTime
        /// </summary>
        /// <param name="strSource">String DateTime</param>
        /// <returns></returns>
        public static DateTime sqlDate(string strSource)
        {
            // TryParseExact leaves this at DateTime.MinValue when the text does not match, so a
            // bad string yields MinValue rather than an exception.
            DateTime result;
            lock (DateLock)
            {
                // Needs an exact match including the ".fff" part and no surrounding quotes, for
                // example text read back from the ReadTime column.
                DateTime.TryParseExact(strSource, strDateFormat, System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.NoCurrentDateDefault, out result);
            }

            return result;
        }

        /// <summary>
        /// Enclose a string in quotes
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public static string sqlQuotes(string strSource)
        {
            // Doubles embedded apostrophes, so "it's" becomes 'it''s'; a null string concatenates
            // as empty and gives ''.
            return "'" + (strSource == null ? null : strSource.Replace("'", "''")) + "'";
        }

        /// <summary>
        /// Pairs a column with a value that must already be a SQL literal (quoted or numeric); Set
        /// inserts it verbatim after "=".
        /// </summary>
        public class clsSetList
        {
            /// <summary>
            /// Only Name is used by Set, so no table prefix appears in the SET list.
            /// </summary>
            public DbSchema.TableColumns Column;
            public string Value;

            public clsSetList(DbSchema.TableColumns column, string value)
            {
                this.Column = column;
                this.Value = value;
            }
        }

        /// <summary>
        /// Create a SQLite query statement
        /// </summary>
        public class QryBuilder
        {
            /// Fields used internally by this class
            private enum qType { Select, Insert, Update, Delete };
            /// <summary>
            /// False only for a Select until " FROM table" has been written; Insert and Update put
            /// the table in their prefix and set it true at once.
            /// </summary>
            private bool TableApplied;
            private qType queryType;
            private string strTable;

            /// <summary>
            /// Main statement text; null until Select, Insert or Update runs, which is how Query
            /// detects that nothing was started.
            /// </summary>
            private StringBuilder qBuilder;
            /// <summary>
            /// Join text is written only by CheckTableApplied right after FROM, so it reaches the
            /// output only for Select queries.
            /// </summary>
            private StringBuilder qJoin;
            private StringBuilder qGroup;
            private StringBuilder qValues;
            /// <summary>
            /// Set by InsertValues so Query closes the "Values(" list with ")".
            /// </summary>
            private bool blClosingBraceNeeded;
            /// <summary>
            /// Separator written before the next column: empty for the first, then ",".
            /// </summary>
            private string strPlural = string.Empty;

            /// Create start of select query
            public void Select(string table)
            {
                // Starts a new Select from scratch. Trace: Select("tblReadings");
                // Columns(ReadTime, Reading); Where("ID > 5"); Query() gives "SELECT ReadTime
                // ,Reading  FROM tblReadings WHERE ID > 5;".
                this.queryType = qType.Select;
                this.strTable = table;
                this.qBuilder = new StringBuilder("SELECT ");
                this.TableApplied = false;
                this.strPlural = string.Empty;
                this.blClosingBraceNeeded = false;
                this.qJoin = new StringBuilder();
                this.qGroup = new StringBuilder();
            }

            /// Create start of insert query
            public void Insert(string table)
            {
                // Starts an insert whose column list stays open for Columns. Trace on a new
                // builder: Insert("t"); Columns(a, b); InsertValues("1"); InsertValues("2");
                // Query() gives "INSERT INTO t (a ,b )  Values(1 ,2 );".
                this.queryType = qType.Insert;
                this.strTable = table;
                this.qBuilder = new StringBuilder("INSERT INTO " + table + " (");
                this.TableApplied = true;
                this.qJoin = new StringBuilder();
                this.qGroup = new StringBuilder();
                this.qValues = new StringBuilder();
            }

            /// Create start of update query
            public void Update(string table)
            {
                // Trace: Update("tblReadings"); Set of Reading = "2"; Where("ID = 1"); Query()
                // gives "UPDATE tblReadings SET Reading = 2  WHERE ID = 1;".
                this.queryType = qType.Update;
                this.strTable = table;
                this.qBuilder = new StringBuilder("UPDATE " + table + " ");
                this.TableApplied = true;
                this.qJoin = new StringBuilder();
                this.qGroup = new StringBuilder();
                this.qValues = new StringBuilder();
            }

            /// Apply columns to query
            public void Columns(params DbSchema.TableColumns[] cols)
            {
                // Update has no case here, so its columns must come through Set.
                switch (queryType)
                {
                    // select or insert query column syntax
                    case qType.Select:
                    case qType.Insert:
                        for (int i=0; i < cols.Length; i++)
                        {
                            // Uses the bare Name, so columns from a joined table are not prefixed
                            // here.
                            qBuilder.Append(strPlural + cols[i].Name + " ");
                            strPlural = ",";
                        }
                        break;
                }
            }

            /// Apply set columns to query
            public void Set(List<clsSetList> Sets)
            {
                // Local to each call, so commas separate entries only within one list passed in.
                string strSpacer = string.Empty;

                switch (queryType)
                {
                    // update query column syntax
                    case qType.Update:
                        // qValues serves only as a marker: "SET " is written once, while qValues
                        // is still empty.
                        if (qValues.Length == 0)
                            qBuilder.Append(qValues.Append("SET "));
                        for (int i = 0; i < Sets.Count; i++)
                        {
                            // Value is appended as-is, so string values must already be quoted,
                            // for example with sqlQuotes.
                            qBuilder.Append(strSpacer + Sets[i].Column.Name + " = " + Sets[i].Value);
                            strSpacer = ", ";
                        }
                        qBuilder.Append(" ");                        
                        break;
                }
            }

            /// Apply distinct or count columns to query
            public void SpecialColumn(string strSpecial, DbSchema.TableColumns col)
            {
                // Template text with a [*] placeholder, for example "COUNT([*])" with column
                // Reading gives "COUNT(Reading) "; text without the placeholder adds nothing.
                if (strSpecial.Contains("[*]"))
                {
                    qBuilder.Append(strPlural + strSpecial.Replace("[*]",col.Name) + " ");
                    strPlural = ",";
                }
            }

            /// Apply value template for insert query
            private string strInsertValues = ")  Values(";
            /// <summary>
            /// After the first call this becomes ",", so later calls add further selected
            /// expressions to the same SELECT.
            /// </summary>
            private string strInsertSelect = ") SELECT ";
            /// <summary>
            /// The first call closes the column list and opens "Values("; later calls only add
            /// ",value", and Query adds the final ")".
            /// </summary>
            public void InsertValues( string strValue)
            {
                blClosingBraceNeeded = true;
                qBuilder.Append(strInsertValues + strValue + " ");
                strInsertValues = ",";
            }

            /// Apply value template for insert query
            public void InsertSelect(string strValue)
            {
                // Closes the column list and starts a SELECT, for example Insert("t"); Columns(a);
                // InsertSelect("x") gives "INSERT INTO t (a ) SELECT x ;"; no closing brace is
                // added for this form.
                qBuilder.Append(strInsertSelect + strValue + " ");
                strInsertSelect = ",";
            }

            /// Apply a join between tables for select and update query
            public void LeftJoin(DbSchema.TableColumns LeftColumn, DbSchema.TableColumns RightColumn)
            {
                // The right column's ParentName is taken as the table being joined, and both sides
                // use FullName so the ON clause is table-qualified.
                qJoin.Append(" LEFT JOIN " + RightColumn.ParentName + " " +
                                    "ON (" + LeftColumn.FullName + " = " + RightColumn.FullName + ") ");
            }

        
            /// Apply a group by attribute to the select query
            private string strGroupPlural = " GROUP BY ";
            /// <summary>
            /// Columns are table-qualified; Query appends this text at the very end, after any
            /// WHERE.
            /// </summary>
            public void GroupBy(params DbSchema.TableColumns[] grpColumn)
            {
                for (int i = 0; i < grpColumn.Length; i++)
                {
                    // The first entry gets " GROUP BY ", later ones ", ", so two columns give "
                    // GROUP BY t.a, t.b".
                    qGroup.Append(strGroupPlural + grpColumn[i].FullName);
                    strGroupPlural = ", ";
                }
            }

            /// Add where criteria (applies to Select and Update)
            /// This is the last part of the query
            public void Where(string strCriteria)
            {
                // Must be called after all Columns, SpecialColumn and LeftJoin calls, because it
                // writes FROM and joins at once and later column text would land after WHERE.
                switch (queryType)
                {
                    case qType.Select:
                    case qType.Update:
                        // A Select needs FROM before WHERE, so it is written here if no earlier
                        // step did it.
                        CheckTableApplied();
                        qBuilder.Append(" WHERE " + strCriteria);
                        break;
                }
            }

            /// Ensure select statement has table name for multiple queries
            private void CheckTableApplied()
            {
                // Runs at most once per Select, so Where followed by Query does not write FROM
                // twice.
                if (!TableApplied)
                {
                    qBuilder.Append(" FROM " + strTable + qJoin.ToString());
                    TableApplied = true;
                }
            }

            /// Generate query
            public string Query()
            {
                // check if this is the first Query
                if (qBuilder != null && qBuilder.Length > 0)
                {
                    // Covers a Select with no Where: FROM and joins are written now.
                    CheckTableApplied();
                    // Only the InsertValues form opened a "Values(" list that still needs closing.
                    if (blClosingBraceNeeded)
                        qBuilder.Append(")");
                    // Group text always comes last, after any WHERE already in the builder.
                    qBuilder.Append(this.qGroup.ToString());
                    return qBuilder.ToString() + ";";
                }
                else
                    return string.Empty;
            }
        }
    }

    public static class DbSchema
    {
        /// <summary>
        /// Describes one column by its table and column name, without any type information.
        /// </summary>
        public class TableColumns
        {
            public string Name;
            public string ParentName;
            /// <summary>
            /// Table-qualified form, for example "tblReadings.Reading", used where several tables
            /// may share a name, such as joins and GROUP BY.
            /// </summary>
            public string FullName { get { return ParentName + "." + Name; } }

            public TableColumns(string parentName, string name)
            {
                this.ParentName = parentName;
                this.Name = name;
            }
        }

        /// <summary>
        /// Create the folder, database and tables when missing
        /// </summary>
        /// <returns>Connection string, empty on failure</returns>
        public static string CheckDB(string folder, string dbName)
        {
            // Any failure (directory, file, open or CREATE TABLE) is caught, and an empty string
            // is returned instead of an exception.
            try
            {
                // Does nothing if the folder already exists, so calling it at every start-up is
                // harmless.
                Directory.CreateDirectory(folder);
                string strFile = Path.Combine(folder, dbName);
                if (!File.Exists(strFile))
                    SQLiteConnection.CreateFile(strFile);
                // Version=3 picks the SQLite 3 file format; this same string is returned for every
                // later connection.
                string strConn = "Data Source=" + strFile + ";Version=3;";
                using (var sqlConn = new SQLiteConnection(strConn))
                {
                    sqlConn.Open();
                    // IF NOT EXISTS keeps an existing table and its rows; ID AUTOINCREMENT
                    // supplies the row ids that last_insert_rowid reports later.
                    using (var sqlCmnd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS tblReadings (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReadTime TEXT, Reading REAL);", sqlConn))
                    {
                        sqlCmnd.ExecuteNonQuery();
                    }
                }
                return strConn;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return "";
            }
        }
    }

    public static class FilesIinputOutput
    {
        /// <summary>
        /// Doubles each backslash of the common application data path, then appends the two
        /// characters @"\\" and the name, for example C:\ProgramData with "App" gives
        /// C:\\ProgramData\\App.
        /// </summary>
        public static string SpecialFolder(string strFolderName)
        {
            string strCommonAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return strCommonAppData.Replace(@"\", @"\\") + @"\\" + strFolderName;
        }
    }

    /// <summary>
    /// Holds the connection string from CheckDB plus the adapter that FillTable creates for Save; a
    /// nested Connection may put a shared open connection in _sqlConn.
    /// </summary>
    public class DatabaseIO
    {
        private string ConnectionString = string.Empty;
        /// <summary>
        /// Verbatim string, so this is two backslash characters before DB_Folder, appended straight
        /// to the caller's folder.
        /// </summary>
        private const string DB_FOLDER = @"\\DB_Folder";
        private SQLiteDataAdapter dAdapter;
        private bool blValidConnection;
        internal SQLiteConnection _sqlConn;

        public DatabaseIO(string strDBName, string strFolderName)
        {
            // System.Data.SQLite reads this variable when locating its native library, so it is
            // set to the assembly's directory before CheckDB makes the first SQLite call.
            Environment.SetEnvironmentVariable("PreLoadSQLite_BaseDirectory",
            Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            this.ConnectionString = DbSchema.CheckDB(strFolderName + DB_FOLDER, strDBName);
            // CheckDB returns "" on failure, and any real connection string is longer than five
            // characters, so this flag tells success from failure.
            blValidConnection = ConnectionString.Length > 5;
        }

        /// <summary>
        /// Save new record to table (check if record already exists)
        /// </summary>
        /// <param name="strTable">Table name</param>
        /// <param name="Values">list of column headers and values</param>
        /// <param name="strCiteria">WHERE criteria statement</param>
        /// <returns></returns>
        public long AppendTable(string strTable, List<KeyValuePair<string, string>> Values, string strCiteria = "")
        {
            // Values must already be SQL literals (as ColmnData makes them). For Reading "1.5" and
            // ReadTime "'x'" into tblReadings the text is "INSERT OR IGNORE INTO tblReadings (
            // Reading, ReadTime) VALUES ( 1.5, 'x') ;".
            StringBuilder dbQuery = new StringBuilder();
            StringBuilder dbValue = new StringBuilder();

            // BATCH Append File Column must be unique
            dbQuery.Append("INSERT OR IGNORE INTO " + strTable + " (");
            dbValue.Append("VALUES (");
            string strSpacer = " ";
            for (int i = 0; i < Values.Count; i++)
            {
                dbQuery.Append(strSpacer + Values[i].Key);
                dbValue.Append(strSpacer + Values[i].Value);
                strSpacer = ", ";
            }
            dbQuery.Append(") " + dbValue.ToString() + ") " + strCiteria + ";");
            return ExecuteNonQueryGetInsertID (dbQuery.ToString());
        }

        /// <summary>
        /// Runs a caller-built insert and returns its new row id, or 0 when no row was changed or
        /// it failed.
        /// </summary>
        public long AppendTable(string strQuery)
        {
            return ExecuteNonQueryGetInsertID(strQuery);
        }

        /// <summary>
        /// Values[i][j] is list entry i, column j; entry 0 holds the column names and each later
        /// entry holds one row of SQL literals. An empty list throws when reading Values[0].
        /// </summary>
        public bool AppendTableMulti(string strTable, List<string[]> Values, string strCiteria = "")
        {
            /* Add multiple rows to a table:
            INSERT OR IGNORE INTO ORDER_sample (Payer, TabSeq, TabHeadingCode, Error)                       -- Column Headings
                SELECT 'HAIR', 103, '11', 'Err 3'																-- First Row 'SELECT'
                UNION ALL SELECT 'HAIR', 105, '14', 'Err 5'                                                     -- Second row 'UNION ALL SELECT'
                UNION ALL SELECT 'HAIR', 106, '16', 'Err 6'                                                     -- Third row 'UNION ALL SELECT'
             ;
             */

            // BATCH Append File Column must be unique
            StringBuilder dbQuery = new StringBuilder();
            StringBuilder dbValue = new StringBuilder();
            string strQuote;
            string strBrace = @") ";
            string strHeaderRow;

            /// var [0][0] first row, first column value
            /// var [1][0] first row, second column value
            /// var [0][1] second row, first column value
            /// var [1][1] second row, second column value
            
            int intColumnCount = Values[0].Length;              // number of columns in table
            // Trace for [[a,b],[1,2],[3,4]] into t: "INSERT OR IGNORE INTO t (a, b) SELECT 1, 2
            // UNION ALL SELECT 3, 4 ;".
            dbQuery.Append("INSERT OR IGNORE INTO " + strTable + " (");
            for (int i = 0; i < Values.Count; i++)
            {
                strQuote = string.Empty;
                // The column count comes from the header, so a shorter row throws
                // IndexOutOfRangeException and a longer row has its extra values dropped.
                for (int j = 0; j < intColumnCount; j++)
                {
                    // The header row writes names only; the "(" was already appended with the
                    // INSERT prefix.
                    if (i == 0)
                    {
                        strHeaderRow = (j == 0) ? @"(" : string.Empty;
                        dbQuery.Append(strQuote + Values[i][j]);
                    }
                    else if (i == 1)
                    {
                        strHeaderRow = (j == 0) ? @"SELECT " : string.Empty;
                        dbQuery.Append(strHeaderRow + strQuote + Values[i][j]);
                    }
                    else
                    {
                        strHeaderRow = (j == 0) ? @"UNION ALL SELECT " : string.Empty;
                        dbQuery.Append(strHeaderRow + strQuote + Values[i][j]);
                    }
                    strQuote = @", ";
                }
                // The first pass closes the column list with ") "; every later row ends with a
                // space before the next UNION ALL.
                dbQuery.Append(strBrace);
                strBrace = " ";
            }
            dbQuery.Append(strCiteria + ";");

            // Returns false only when execution fails; errors while building the text above are
            // thrown to the caller.
            return ExecuteNonQuery(dbQuery.ToString());
        }

        public bool ExecuteNonQuery(string strSql)
        {
            // Reuses the shared connection only when it is open; otherwise a new connection is
            // opened and disposed for this one statement, and a failure to open it is thrown, not
            // turned into false.
            if (!IsOpenConnection(_sqlConn))
            {
                using (var sqlConn = new SQLiteConnection(ConnectionString))
                {
                    sqlConn.Open();
                    return _ExecuteNonQuery(strSql, sqlConn);
                }
            }
            else
            {
                return _ExecuteNonQuery(strSql, _sqlConn);
            }
        }

        /// <summary>
        /// Any database error is written to debug output and reported as false.
        /// </summary>
        private bool _ExecuteNonQuery(string strSql, SQLiteConnection sqlConn)
        {
            try
            {
                using (var sqlCmnd = new SQLiteCommand(strSql, sqlConn))
                {
                    sqlCmnd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same connection choice as ExecuteNonQuery, so the id lookup runs on the connection that
        /// did the insert.
        /// </summary>
        private long ExecuteNonQueryGetInsertID(string strSql)
        {
            if (!IsOpenConnection(_sqlConn))
            {
                using (var sqlConn = new SQLiteConnection(ConnectionString))
                {
                    sqlConn.Open();
                    return _ExecuteNonQueryGetInsertID(strSql, sqlConn);
                }
            }
            else
            {
                return _ExecuteNonQueryGetInsertID(strSql, _sqlConn);
            }
        }

        private long _ExecuteNonQueryGetInsertID(string strSql, SQLiteConnection sqlConn)
        {
            try
            {
                long intID = 0;
                using (var sqlCmnd = new SQLiteCommand(strSql, sqlConn))
                {
                    // With INSERT OR IGNORE a skipped duplicate changes 0 rows, so no id is read
                    // and 0 is returned.
                    if (sqlCmnd.ExecuteNonQuery() > 0)
                    {
                        // last_insert_rowid is per connection, which is why it must use the same
                        // sqlConn as the insert.
                        strSql = "select last_insert_rowid()";
                        using (var sqlCmnd2 = new SQLiteCommand(strSql, sqlConn))
                        {
                            var result = sqlCmnd2.ExecuteScalar();
                            if (result != null)
                                long.TryParse(result.ToString(), out intID);
                        }
                    }
                }
                // 0 means no row changed or the id could not be parsed; real AUTOINCREMENT ids
                // start at 1.
                return intID;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text, and "" when there is no row.
        /// </summary>
        public string ExecuteScalar(string strSql)
        {
            if (!IsOpenConnection(_sqlConn))
            {
                using (var sqlConn = new SQLiteConnection(ConnectionString))
                {
                    sqlConn.Open();
                    return _ExecuteScalar(strSql, sqlConn);
                }
            }
            else
            {
                return _ExecuteScalar(strSql, _sqlConn);
            }
        }

        /// <summary>
        /// Unlike the non-query methods, this catches nothing, so SQL errors reach the caller.
        /// </summary>
        public string _ExecuteScalar(string strSql, SQLiteConnection sqlConn)
        { 
            using (var sqlCmnd = new SQLiteCommand(strSql, sqlConn))
            {
                // A NULL column value comes back as DBNull, whose ToString is also "".
                var result = sqlCmnd.ExecuteScalar();
                if (result != null)
                    return result.ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Uses the shared connection when open; otherwise a temporary one lives only for this
        /// call, as the table is filled completely before it closes.
        /// </summary>
        public DataTable GetDataTable(string strSql)
        {
            try
            {
                if (!IsOpenConnection(_sqlConn))
                {
                    using (var sqlConn = new SQLiteConnection(ConnectionString))
                    {
                        sqlConn.Open();
                        return _GetDataTable(strSql, sqlConn);
                    }
                }
                else
                {
                    return _GetDataTable(strSql, _sqlConn);
                }
            }
            catch (Exception ex)
            {
                // The caller gets a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// A null connection counts as not open, so methods fall back to their own connection
        /// before any Connection.Open.
        /// </summary>
        public bool IsOpenConnection(SQLiteConnection sqlConn)
        {
            if (!(sqlConn is null))
                return (sqlConn.State == ConnectionState.Open);
            else
                return (false);
   
        }

        public DataTable _GetDataTable(string strSql, SQLiteConnection sqlConn)
        {
            using (DataTable dt = new DataTable())
            {
                try
                {
                    using (var sqlCmnd = new SQLiteCommand(strSql, sqlConn))
                    {
                        using (var sqlRdr = sqlCmnd.ExecuteReader())
                        {
                            // Load reads every row and builds the columns from the reader's
                            // schema.
                            dt.Load(sqlRdr);
                            sqlRdr.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                return dt;
            }
        }

        /// <summary>
        /// Returns null when CheckDB failed. The adapter opens and closes its own connection from
        /// the string and is kept in dAdapter for Save.
        /// </summary>
        public DataTable FillTable()
        {
            if (blValidConnection)
            {
                // The query needs tblReadings' primary key (ID) so the command builder can write
                // update and delete statements.
                dAdapter = new SQLiteDataAdapter("SELECT * FROM tblReadings", ConnectionString);
                new SQLiteCommandBuilder(dAdapter);     // gives Save its insert/update/delete commands

                DataTable dtReadings = new DataTable();
                // Fill opens the adapter's connection if needed and closes it again afterwards.
                dAdapter.Fill(dtReadings);
                return dtReadings;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns false when CheckDB failed or FillTable has not run yet, since dAdapter is null
        /// then.
        /// </summary>
        public bool Save(DataTable dtTable)
        {
            if (blValidConnection)
            {
                try
                {
                    if (!(dAdapter is null))
                    {
                        // Sends each changed row as insert, update or delete according to its
                        // RowState, then accepts the changes in the table.
                        dAdapter.Update(dtTable);
                        return true;
                    }
                    else
                        return (false);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Controls the shared _sqlConn of one DatabaseIO: while open, every DatabaseIO command
        /// reuses it instead of opening its own.
        /// </summary>
        public class Connection : IDisposable
        {
            private bool disposed = false;

            /// <summary>
            /// Public, so callers can reach the DatabaseIO whose connection this object controls.
            /// </summary>
            public DatabaseIO CurrentConnection;

            public Connection(DatabaseIO prmConn)
            {
                CurrentConnection = prmConn;
            }

            /// <summary>
            /// Creates the shared connection on first use, or reopens one that was closed; calling
            /// it when already open does nothing.
            /// </summary>
            public void Open()
            {
                try
                {
                    if (CurrentConnection._sqlConn is null)
                    {
                        CurrentConnection._sqlConn = new SQLiteConnection(CurrentConnection.ConnectionString);
                        CurrentConnection._sqlConn.Open();
                    }
                    else
                    {
                        if (CurrentConnection._sqlConn.State != ConnectionState.Open)
                            CurrentConnection._sqlConn.Open();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Disposes and clears the shared connection, so later commands go back to opening
            /// their own.
            /// </summary>
            public void Close()
            {
                try
                {
                    if (!(CurrentConnection._sqlConn is null))
                    {
                        if (CurrentConnection._sqlConn.State == ConnectionState.Open)
                            CurrentConnection._sqlConn.Close();
                        CurrentConnection._sqlConn.Dispose();
                        // Clearing the field is what makes IsOpenConnection fail and the next Open
                        // build a new connection.
                        CurrentConnection._sqlConn = null;
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Lets a using block close the shared connection; the finalizer is suppressed because
            /// cleanup is already done.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// The disposed flag makes repeated calls do nothing. Close runs only when disposing is
            /// true, because a finalizer must not touch other managed objects.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    if (disposing)
                        this.Close();

                    disposed = true;
                }
            }

            // Finalizer (no parameters)
            ~Connection()
            {
                Dispose(false);
            }
        }

        /// <summary>
        /// Collects column name and SQL-literal pairs in the form AppendTable(string, List) takes.
        /// </summary>
        public class ColmnData
        {
            public List<KeyValuePair<string, string>> Columns;

            public ColmnData()
            {
                Columns = new List<KeyValuePair<string, string>>();
            }

            /// <summary>
            /// Chooses the format by runtime type: "it's" becomes 'it''s', a DateTime becomes a
            /// quoted sqlDate string, other values use ToString, so 1.5 gives 1.5. A null value
            /// throws at GetType.
            /// </summary>
            public void Add(DbSchema.TableColumns column, object columnValue)
            {
                var tempValue = "";
                switch (columnValue.GetType().Name)
                {
                    case "String":
                        tempValue = SqLiteFunc.sqlQuotes(columnValue.ToString());
                        break;
                    case "DateTime":
                        tempValue = SqLiteFunc.sqlDate((DateTime)columnValue);
                        break;
                    default:
                        tempValue = columnValue.ToString();
                        break;
                }

                // Only the bare column Name is kept, matching the unqualified column list
                // AppendTable writes.
                Columns.Add(new KeyValuePair<string, string>(column.Name, tempValue));
            }
        }
    }
}
