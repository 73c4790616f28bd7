/*
 * Exercises the SqLiteInterface library against real database files in fresh temporary folders.
 * DatabaseIO creates the file, then runs appends, scalar queries, table fills and saves.
 * DbSchema.CheckDB is tried on a path whose folder cannot be created. QryBuilder's generated text
 * is compared exactly and then run against a database, and the SqLiteFunc date and quote helpers
 * are checked in both directions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SqLiteInterface;
using Xunit;

namespace MultiScanView.Tests
{
    public class SqLiteInterfaceTests
    {
        [Fact]
        public void DatabaseIOCreatesDatabaseAppendsReadsAndSaves()
        {
            // A new GUID-named folder per run keeps runs apart, and the finally block deletes it
            // whether or not an assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), "msv-db-" + Guid.NewGuid().ToString("N"));
            try
            {
                var db = new DatabaseIO("test.db", folder);
                // The database file goes into a DB_Folder subfolder of the folder given.
                Assert.True(File.Exists(Path.Combine(folder, "DB_Folder", "test.db")));

                var reading = new DbSchema.TableColumns("tblReadings", "Reading");
                var cols = new DatabaseIO.ColmnData();
                cols.Add(new DbSchema.TableColumns("tblReadings", "ReadTime"), new DateTime(2024, 1, 2, 3, 4, 5));
                cols.Add(reading, 1.5);
                Assert.Equal(1, db.AppendTable("tblReadings", cols.Columns));

                // The first array names the columns and each later array is one row of SQL literal
                // text, so text values carry their own quotes; an unknown table yields false
                // rather than an exception.
                Assert.True(db.AppendTableMulti("tblReadings", new List<string[]> {
                    new[] { "ReadTime", "Reading" }, new[] { "'a'", "2.5" }, new[] { "'b'", "3.5" } }));
                Assert.False(db.AppendTableMulti("tblNone", new List<string[]> { new[] { "X" }, new[] { "1" } }));

                // 1.5 + 2.5 + 3.5 = 7.5, returned as text.
                Assert.Equal("7.5", db.ExecuteScalar("SELECT SUM(Reading) FROM tblReadings"));
                var dt = db.GetDataTable("SELECT ReadTime FROM tblReadings WHERE ID = 1");
                // ReadTime comes back as a string, which sqlDate parses into the DateTime that was
                // appended.
                Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), SqLiteFunc.sqlDate((string)dt.Rows[0][0]));

                var table = db.FillTable();
                Assert.Equal(3, table.Rows.Count);
                table.Rows[0]["Reading"] = 10.0;
                Assert.True(db.Save(table));
                // Replacing the first row's 1.5 with 10 gives 10 + 2.5 + 3.5 = 16, showing that
                // Save wrote the edit back.
                Assert.Equal("16", db.ExecuteScalar("SELECT SUM(Reading) FROM tblReadings"));
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CheckDBReturnsEmptyWhenFolderCannotBeMade()
        {
            // GetTempFileName creates an actual file, so a folder beneath it cannot be made and
            // CheckDB must return an empty string instead of throwing.
            string file = Path.GetTempFileName();
            try
            {
                Assert.Equal("", DbSchema.CheckDB(Path.Combine(file, "sub"), "x.db"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void QryBuilderWritesSelectAndInsertText()
        {
            var id = new DbSchema.TableColumns("tblReadings", "ID");
            var reading = new DbSchema.TableColumns("tblReadings", "Reading");
            var other = new DbSchema.TableColumns("tblOther", "ReadingID");

            var q = new SqLiteFunc.QryBuilder();
            q.Select("tblReadings");
            q.Columns(id);
            // [*] is replaced by the column name, giving COUNT(Reading).
            q.SpecialColumn("COUNT([*])", reading);
            q.LeftJoin(id, other);
            q.GroupBy(id);
            q.Where("ID > 1");
            // The expected text fixes the builder's exact spacing and clause order: WHERE comes
            // before GROUP BY even though Where was called last.
            Assert.Equal("SELECT ID ,COUNT(Reading)  FROM tblReadings LEFT JOIN tblOther ON (tblReadings.ID = tblOther.ReadingID)  WHERE ID > 1 GROUP BY tblReadings.ID;", q.Query());

            q = new SqLiteFunc.QryBuilder();
            q.Insert("tblReadings");
            q.Columns(id, reading);
            q.InsertValues("1");
            q.InsertValues("2.5");
            string insert = q.Query();
            Assert.Equal("INSERT INTO tblReadings (ID ,Reading )  Values(1 ,2.5 );", insert);
            // A builder given no statement kind produces an empty string.
            Assert.Equal(string.Empty, new SqLiteFunc.QryBuilder().Query());

            q = new SqLiteFunc.QryBuilder();
            q.Update("tblReadings");
            q.Set(new List<SqLiteFunc.clsSetList> { new SqLiteFunc.clsSetList(reading, "100.5") });
            string update = q.Query();
            Assert.Equal("UPDATE tblReadings SET Reading = 100.5 ;", update);

            // The statements run as written.
            string folder = Path.Combine(Path.GetTempPath(), "msv-qry-" + Guid.NewGuid().ToString("N"));
            try
            {
                var db = new DatabaseIO("test.db", folder);
                // The insert makes row ID 1 with 2.5, and the update, having no WHERE, sets
                // Reading in every row (here only that one) to 100.5.
                Assert.True(db.ExecuteNonQuery(insert));
                Assert.True(db.ExecuteNonQuery(update));
                Assert.Equal("100.5", db.ExecuteScalar("SELECT Reading FROM tblReadings WHERE ID = 1"));

                // One builder reused: insert, select, update with criteria, select.
                q = new SqLiteFunc.QryBuilder();
                q.Insert("tblReadings");
                q.Columns(reading);
                // This insert becomes row ID 2.
                q.InsertValues("4.5");
                Assert.True(db.ExecuteNonQuery(q.Query()));

                q.Select("tblReadings");
                q.Columns(reading);
                q.Where("ID = 2");
                Assert.Equal("4.5", db.ExecuteScalar(q.Query()));

                q.Update("tblReadings");
                q.Set(new List<SqLiteFunc.clsSetList> { new SqLiteFunc.clsSetList(reading, "7") });
                q.Where("ID = 2");
                Assert.True(db.ExecuteNonQuery(q.Query()));

                q.Select("tblReadings");
                q.SpecialColumn("SUM([*])", reading);
                // The total 100.5 + 7 = 107.5 covers both rows, so the Where from the update was
                // not kept by the new Select.
                Assert.Equal("107.5", db.ExecuteScalar(q.Query()));
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SqlDateAndQuotesEscape()
        {
            var dt = new DateTime(2024, 5, 6, 7, 8, 9, 123);
            // sqlDate writes a quoted value with milliseconds and parses the unquoted form back;
            // text it cannot parse gives DateTime.MinValue.
            Assert.Equal("'2024-05-06 07:08:09.123'", SqLiteFunc.sqlDate(dt));
            Assert.Equal(dt, SqLiteFunc.sqlDate("2024-05-06 07:08:09.123"));
            Assert.Equal(DateTime.MinValue, SqLiteFunc.sqlDate("not a date"));
            // sqlQuotes doubles embedded single quotes and wraps the result; null becomes an empty
            // quoted string.
            Assert.Equal("'O''Brien'", SqLiteFunc.sqlQuotes("O'Brien"));
            Assert.Equal("''", SqLiteFunc.sqlQuotes(null));
        }
    }
}
