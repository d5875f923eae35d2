/*
 * Tests the attendance batch helpers. BuildOrderBy makes an ORDER BY clause from a default column
 * and a SearchFilter; RunVersionUpgrades runs the upgrade chain on the test database;
 * BuildMessageText holds the property statements. FormingIds adds the built clause to a query over
 * Forming and returns the IDs in the order the database gives them, so the sort rules are checked
 * against real rows rather than only as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using App.Database;
using PersonPresenceMaintenance;
using Xunit;

namespace MiviZo.Tests
{
    public class AttendanceBatchTests : TestDatabase
    {
        // Forming.GetList's own query, ordered by what BuildOrderBy gives for its filter.
        private static List<int> FormingIds(SearchFilter sf)
        {
            // Only rows not marked Deleted are kept, and the clause under test is appended last.
            string sql = "SELECT Forming.* FROM Forming WHERE (1=1) AND (Deleted = False)"
                + AttendanceBatch.BuildOrderBy("Date", false, sf);
            var ids = new List<int>();
            DbConnection connection = DatabaseHelper.MainConnection;
            // The shared main connection is opened for this one read and closed again before the
            // IDs are returned.
            connection.Open();
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            using (DbDataReader r = command.ExecuteReader())
            {
                while (r.Read())
                {
                    ids.Add((int)r["ID"]);
                }
            }
            connection.Close();
            return ids;
        }

        [Fact]
        public void BuildOrderBy_SortsByTheCallersColumnOrTheChosenSort()
        {
            // By date the rows run 1, 3, 2. Their ClassID values are 7, 5 and 7.
            Execute("INSERT INTO Forming (ID, ClassID, Date) VALUES (1, 7, '2024-01-05 00:00')");
            Execute("INSERT INTO Forming (ID, ClassID, Date) VALUES (2, 5, '2024-03-01 00:00')");
            Execute("INSERT INTO Forming (ID, ClassID, Date) VALUES (3, 7, '2024-02-10 00:00')");

            Assert.Equal(" order by Date desc", AttendanceBatch.BuildOrderBy("Date", false, new SearchFilter()));
            // An empty filter sorts the caller's column descending: 2024-03-01, 2024-02-10,
            // 2024-01-05 gives 2, 3, 1.
            Assert.Equal(new[] { 2, 3, 1 }, FormingIds(new SearchFilter()));
            Assert.Equal(new[] { 1, 2, 3 }, FormingIds(new SearchFilter { Sort1 = "ID", SortAsc1 = true }));
            // SortAsc1 is unset, so ClassID sorts descending. Rows 1 and 3 of class 7 come first,
            // in ascending ID order, and then row 2 of class 5.
            Assert.Equal(new[] { 1, 3, 2 }, FormingIds(new SearchFilter { Sort1 = "ClassID", Sort2 = "ID", SortAsc2 = true }));
        }

        [Fact]
        public void BuildOrderBy_SecondKeyOnlyWithAChosenFirstKeyThatDiffers()
        {
            // A Sort2 without a Sort1 is ignored, and the caller's column keeps the caller's
            // ascending flag.
            Assert.Equal(" order by Date asc", AttendanceBatch.BuildOrderBy("Date", true, new SearchFilter { Sort2 = "ID", SortAsc2 = true }));
            // A Sort2 equal to Sort1 is dropped. Sort1 alone sorts descending because SortAsc1 is
            // unset.
            Assert.Equal(" order by ID desc", AttendanceBatch.BuildOrderBy("Date", true, new SearchFilter { Sort1 = "ID", Sort2 = "ID", SortAsc2 = true }));
        }

        [Fact]
        public void RunVersionUpgrades_OnTheShippedDatabase_RunsNoStepTwice()
        {
            // Two runs leave ExeVersion at 14.4.26 and make no backup folder, so a database
            // already at that version runs no step at all.
            AttendanceBatch.RunVersionUpgrades();
            AttendanceBatch.RunVersionUpgrades();

            Assert.Equal("14.4.26", Scalar("SELECT ExeVersion FROM Finance"));
            Assert.False(Directory.Exists(Path.Combine(Folder, "backup")));
            Assert.Equal(ConnectionState.Closed, DatabaseHelper.MainConnection.State);
        }

        [Fact]
        public void RunVersionUpgrades_BelowAGate_BacksUpBeforeThatStepOnly()
        {
            // 13.0.0 lies below the 14.0.0 gate, so the backup is made first, and then the step
            // fails.
            Execute("UPDATE Finance SET ExeVersion = '13.0.0'");

            // The one step below 14.0.0 (ResetDatabase) is SQL Server script: it stops after its backup.
            Assert.Equal("OleDbException", Assert.ThrowsAny<Exception>(() => AttendanceBatch.RunVersionUpgrades()).GetType().Name);

            string[] backups = Directory.GetDirectories(Path.Combine(Folder, "backup"));
            Assert.Single(backups);
            // The backup folder's name ends in update_144, and it holds the data file under the
            // same relative path. ExeVersion is unchanged because the step failed, and the
            // connection is closed even after the exception.
            Assert.EndsWith("update_144", backups[0]);
            Assert.True(File.Exists(Path.Combine(backups[0], "تنفس", "data", "DramevioDb.mdb")));
            Assert.Equal("13.0.0", Scalar("SELECT ExeVersion FROM Finance"));
            Assert.Equal(ConnectionState.Closed, DatabaseHelper.MainConnection.State);
        }

        [Fact]
        public void BuildStatement_UpdatesTheValueOfTheNamedProperty()
        {
            // Each block inserts a name and value, or else updates the value. The pattern captures
            // the inserted name and value, then the updated value and name.
            MatchCollection blocks = Regex.Matches(AttendanceBatch.BuildMessageText(),
                @"values \('([^']*)', '([^']*)'\)\r\n  else\r\n    update \[_props\] set prop_value = '([^']*)' where prop_name = '([^']*)';");

            // There are 17 blocks, and each one updates the same name to the same value that it
            // would insert.
            Assert.Equal(17, blocks.Count);
            foreach (Match m in blocks.Cast<Match>())
            {
                Assert.Equal(m.Groups[1].Value, m.Groups[4].Value);
                Assert.Equal(m.Groups[2].Value, m.Groups[3].Value);
            }
        }
    }
}
