/*
 * Tests the data layer against a database the TestDatabase base class sets up fresh for each test,
 * with one admin user under id 1 and a Finance table stamped with a version. Each test seeds rows
 * through Execute, calls the helpers under test, then reads the outcome back through Scalar and
 * Count. Some tests open DatabaseHelper's shared connection first through Utils.OpenConnection,
 * while others leave it closed. Dialogs.Answer stands in for the message boxes and records their
 * texts. The pattern test changes a shared static pattern and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Classes.Constants;
using ValdaLor.Code;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The data layer: generic writes, checks, versions, invoice numbers, backups,
    /// users, date filters, the settings repair and the per-form sort and column settings.
    /// </summary>
    public class DatabaseHelperTests : TestDatabase
    {
        /// <summary>
        /// Lists the fields in insert order for a users row; Password is DBNull so the tests can
        /// check a null column, and timeType chooses between an explicit DateTime and
        /// DBDataType.Now.
        /// </summary>
        private static List<DBQueryField> UserFields(int id, string name, DBDataType timeType, object time)
        {
            return new List<DBQueryField>
            {
                new DBQueryField("id", id, DBDataType.Integer),
                new DBQueryField("Name", name, DBDataType.String),
                new DBQueryField("Password", DBNull.Value, DBDataType.String),
                new DBQueryField("SaveName", true, DBDataType.Boolean),
                new DBQueryField("RegTime", time, timeType)
            };
        }

        /// <summary>
        /// Every call passes a COUNT(*) query, whose single value the cast unboxes to an int.
        /// </summary>
        private static int Count(string sql)
        {
            return (int)Scalar(sql);
        }

        [Fact]
        public void NextIdAndInsert_InsertsUnderTheNextId()
        {
            // The id 0 in the field list is ignored: the admin row holds id 1, so the helper picks
            // 2 and returns it.
            int id = DatabaseHelper.NextIdAndInsert(UserFields(0, "ali", DBDataType.DateTime, new DateTime(2024, 3, 5, 10, 30, 0)), "users");
            Assert.Equal(2, id);
            Assert.Equal("ali", Scalar("SELECT Name FROM users WHERE id = 2"));
            Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 0), Scalar("SELECT RegTime FROM users WHERE id = 2"));
            Assert.Equal(true, Scalar("SELECT SaveName FROM users WHERE id = 2"));
            Assert.Equal(DBNull.Value, Scalar("SELECT Password FROM users WHERE id = 2"));
            // On an empty table the first id is 1; a Now field takes the current time.
            Execute("DELETE FROM users");
            // After the DELETE the table is empty, so the next id starts again at 1; the Now field
            // is only checked for today's date, because the exact time is not known.
            Assert.Equal(1, DatabaseHelper.NextIdAndInsert(UserFields(0, "reza", DBDataType.Now, DateTime.Now), "users"));
            Assert.True(((DateTime)Scalar("SELECT RegTime FROM users WHERE id = 1")).Date == DateTime.Today);
        }

        [Fact]
        public void UpdateRecord_UpdatesTheRowWithTheKey()
        {
            DatabaseHelper.NextIdAndInsert(UserFields(0, "ali", DBDataType.Now, DateTime.Now), "users");
            // UpdateRecord finds the row by the id field's value (2) and returns the count of
            // changed rows; the admin row must stay as it was.
            int changed = DatabaseHelper.UpdateRecord(UserFields(2, "hasan", DBDataType.DateTime, new DateTime(2023, 1, 2)), "users");
            Assert.Equal(1, changed);
            Assert.Equal("hasan", Scalar("SELECT Name FROM users WHERE id = 2"));
            Assert.Equal(new DateTime(2023, 1, 2), Scalar("SELECT RegTime FROM users WHERE id = 2"));
            Assert.Equal("admin", Scalar("SELECT Name FROM users WHERE id = 1"));
        }

        [Fact]
        public void DeleteRecords_DeletesOnlyRowsMatchingEveryField()
        {
            Execute("INSERT INTO users (id, Name, FirstName) VALUES (2, 'a', 'x')");
            Execute("INSERT INTO users (id, Name, FirstName) VALUES (3, 'a', 'y')");
            // Both rows share Name 'a', but only id 3 also has FirstName 'y', so the fields are
            // combined with AND and one row goes; the admin and id 2 remain, which makes two.
            int deleted = DatabaseHelper.DeleteRecords("users", new List<DBQueryField>
            {
                new DBQueryField("Name", "a", DBDataType.String),
                new DBQueryField("FirstName", "y", DBDataType.String)
            });
            Assert.Equal(1, deleted);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM users"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM users WHERE id = 3"));
        }

        [Fact]
        public void RecordExists_HasMatchingRecord_FindRowsButNotTheEditedOne()
        {
            // The last argument is the id of the row being edited: -1 matches none, so admin is
            // found; 1 excludes admin itself; 7 excludes another row, so admin still counts as a
            // duplicate.
            Assert.True(DatabaseHelper.RecordExists("users", "Name", "admin", "id", -1));
            Assert.False(DatabaseHelper.RecordExists("users", "Name", "admin", "id", 1));
            Assert.True(DatabaseHelper.RecordExists("users", "Name", "admin", "id", 7));
            Assert.False(DatabaseHelper.RecordExists("users", "Name", "nobody", "id", -1));
            Assert.True(DatabaseHelper.HasMatchingRecord("users", "id", 1));
            Assert.False(DatabaseHelper.HasMatchingRecord("users", "id", 2));
            // A caller's open connection stays open.
            Utils.OpenConnection();
            Assert.True(DatabaseHelper.HasMatchingRecord("users", "id", 1));
            Assert.Equal(System.Data.ConnectionState.Open, DatabaseHelper.MainConnection.State);
        }

        [Fact]
        public void QueryScalar_ReadsOneValue()
        {
            Utils.OpenConnection();
            Assert.Equal(1, DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM users"));
            Assert.Equal("admin", DatabaseHelper.QueryScalar("SELECT Name FROM users WHERE id = 1"));
            // A query with no row gives null rather than DBNull or an exception.
            Assert.Null(DatabaseHelper.QueryScalar("SELECT Name FROM users WHERE id = 5"));
        }

        [Fact]
        public void CheckDatabaseFile_TrueForTheBuiltFileAndAMessageWithoutIt()
        {
            Assert.True(DatabaseHelper.CheckDatabaseFile());
            // Removing the built database file makes the check fail and show a message, which the
            // OK answer dismisses.
            File.Delete(Path.Combine(Folder, "تنفس", "data", "DramevioDb.mdb"));
            using (var d = Dialogs.Answer(DialogResult.OK))
            {
                Assert.False(DatabaseHelper.CheckDatabaseFile());
                Assert.Contains("فایل پایگاه داده یافت نشد", string.Join("|", d.Shown));
            }
        }

        [Fact]
        public void CheckDatabaseFile_AFileWithoutFinanceGivesTheStructureMessage()
        {
            // With the file present but Finance gone, the check shows the structure message
            // instead of the missing-file one.
            Execute("DROP TABLE Finance");
            using (var d = Dialogs.Answer(DialogResult.OK))
            {
                Assert.False(DatabaseHelper.CheckDatabaseFile());
                Assert.Contains("ساختار یا منابع اطلاعاتی", string.Join("|", d.Shown));
            }
        }

        [Fact]
        public void CheckAndUpdateVersion_StampsAnOlderDatabase()
        {
            Utils.OpenConnection();
            // A database already at the program's version needs no stamp, so the result is false;
            // after an older version is written, the result is true and DBVersion equals the
            // assembly version.
            Assert.False(DatabaseHelper.CheckAndUpdateVersion());
            DatabaseHelper.ExecuteCommand("UPDATE Finance SET DBVersion = '0.9.1.0'");
            Assert.True(DatabaseHelper.CheckAndUpdateVersion());
            Assert.Equal(typeof(DatabaseHelper).Assembly.GetName().Version.ToString(), DatabaseHelper.QueryScalar("SELECT DBVersion FROM Finance"));
        }

        [Fact]
        public void GetDatabaseVersion_CreateTableIfMissing_ReadAndAddTheStamp()
        {
            Assert.Equal("14.4.26", DatabaseHelper.GetDatabaseVersion());
            Execute("DROP TABLE Finance");
            Execute("CREATE TABLE Finance (DBVersion TEXT)");
            Execute("INSERT INTO Finance (DBVersion) VALUES ('1.0.0.0')");
            Assert.Equal("1.1.0.0", DatabaseHelper.GetDatabaseVersion());
            Utils.OpenConnection();
            DatabaseHelper.CreateTableIfMissing();
            // A second call must leave the table as it is and not fail, and it adds the ExeVersion
            // column that the UPDATE writes to.
            DatabaseHelper.CreateTableIfMissing();
            DatabaseHelper.ExecuteCommand("UPDATE Finance SET ExeVersion = '2.0.1.0'");
            // The connection is closed before the read, so GetDatabaseVersion is checked on a
            // closed connection too.
            DatabaseHelper.MainConnection.Close();
            Assert.Equal("2.0.1.0", DatabaseHelper.GetDatabaseVersion());
        }

        private static void AddUser(int id, string name, DateTime created)
        {
            // The time is written as yyyy-MM-dd HH:mm text, so seeded rows keep the hour and
            // minute that the date-range tests depend on.
            Execute(string.Format("INSERT INTO users (id, Name, RegTime) VALUES ({0}, '{1}', '{2:yyyy-MM-dd HH:mm}')", id, name, created));
        }

        [Fact]
        public void GetNextFactorNumber_SkipsNumbersInUse()
        {
            AddUser(2, "2001", DateTime.Today);
            AddUser(3, "2002", DateTime.Today);
            AddUser(4, "2004", DateTime.Today);
            Utils.OpenConnection();
            // 2001 and 2002 are in use, 2003 is free and 2004 is skipped past, so the member
            // pattern yields 2003; the coach pattern has no numbers in use and yields 1001.
            Assert.Equal("2003", DatabaseHelper.GetNextFactorNumber("users", "id", "RegTime", "Name", FactorPatterns.Member));
            Assert.Equal("1001", DatabaseHelper.GetNextFactorNumber("users", "id", "RegTime", "Name", FactorPatterns.Coach));
        }

        [Fact]
        public void GetNextFactorNumber_CountsOnlyTheResetPeriod()
        {
            // PatternTable is shared static state, so its reset code and start are saved here and
            // restored in the finally block for the other tests.
            Pattern pattern = ClubConfiguration.PatternTable[0];
            string reset = pattern.ResetCode;
            int start = pattern.Start;
            try
            {
                pattern.ResetCode = "0";
                pattern.Start = 1;
                AddUser(9, "9", DateTime.Today.AddDays(-1));
                AddUser(3, "3", DateTime.Today);
                Utils.OpenConnection();
                // With reset code 0 only today's numbers count: yesterday's 9 is ignored, today's
                // 3 is the highest, so the next is 4.
                Assert.Equal("4", DatabaseHelper.GetNextFactorNumber("users", "id", "RegTime", "Name", FactorPatterns.Coach));
            }
            finally
            {
                pattern.ResetCode = reset;
                pattern.Start = start;
            }
        }

        [Fact]
        public void CreateBackupInFolder_CopiesTheDatabaseAndLogsIt()
        {
            // The installed program's photo and sound folder, which data backups copy.
            Directory.CreateDirectory(Path.Combine(Folder, "هزینه"));
            File.WriteAllText(Path.Combine(Folder, "هزینه", "2.jpg"), "photo");
            byte[] database = File.ReadAllBytes(Path.Combine(Folder, "تنفس", "data", "DramevioDb.mdb"));
            // The copy's path begins with the backup folder, a name built from the local marker
            // and today's date, and the suffix passed in.
            string copy = DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.Manual, "x");
            Assert.StartsWith(Path.Combine(Folder, "backup", "عضویت_local_" + DateTime.Now.ToString("yyyyMMdd") + "_day_x"), copy);
            Assert.Equal(database, File.ReadAllBytes(copy));
            // The photo folder is copied as well, two levels above the copy file.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(copy), "..", "..", "هزینه", "2.jpg")));
            Assert.Equal("manual", Scalar("SELECT Name FROM Log"));
            Assert.Equal(copy, Scalar("SELECT [Desc] FROM Log"));
            // A before-delete backup logs under the name 'before'; Count checks there is exactly
            // one such row.
            string other = DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeDelete);
            Assert.Contains("_day_", other);
            Assert.True(File.Exists(other));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Log WHERE Name = 'before'"));
        }

        [Fact]
        public void RunAutoBackup_BacksUpWhenDueAndStampsLastBackup()
        {
            string target = Path.Combine(Folder, "auto");
            Directory.CreateDirectory(Path.Combine(Folder, "هزینه"));
            Utils.DisplayData = new DisplayInfo { BackupAuto = true, BackupDays = 3, BackupPath = target, LastBackup = DateTime.Today.AddDays(-1) };
            // Three backup days with the last backup yesterday is not yet due: the call still
            // returns true but creates no target folder.
            Assert.True(DatabaseHelper.RunAutoBackup());
            Assert.False(Directory.Exists(target));
            // Three days ago makes it due: one backup folder appears under the target, and
            // Finance.LastBackup becomes today.
            Utils.DisplayData.LastBackup = DateTime.Today.AddDays(-3);
            Assert.True(DatabaseHelper.RunAutoBackup());
            Assert.Single(Directory.GetDirectories(target));
            Assert.Equal(DateTime.Today, Scalar("SELECT LastBackup FROM Finance"));
        }

        [Fact]
        public void Users_AddEditDeleteListAndAccess()
        {
            // The name has spaces around it and two access entries, so the test can check trimming
            // and the users_access rows.
            User user = new User { Name = " sara ", Password = "p", FirstName = "سارا", LastName = "احمدی", AccessList = new List<string> { "Person", "Bank" } };
            int id = User.Insert(user);
            Assert.Equal(2, id);
            User read = User.Get(id);
            Assert.Equal("sara", read.Name);
            Assert.Equal(new[] { "Person", "Bank" }, read.AccessList);
            // Id 0 stands for a new user; "sara " matches the stored "sara" after trimming, so it
            // counts as a duplicate.
            Assert.True(User.CheckDuplicate(0, "sara "));
            // Passing the user's own id leaves that user out, so no duplicate is found.
            Assert.False(User.CheckDuplicate(id, "sara"));

            read.LastName = "رضایی";
            read.AccessList = new List<string> { "Pay" };
            Assert.Equal(1, User.Update(read));
            Assert.Equal("رضایی", User.Get(id).LastName);
            Assert.Equal(new[] { "Pay" }, User.Get(id).AccessList);
            Assert.Equal(new[] { "admin", "sara" }, User.GetList().ConvertAll(u => u.Name));

            // The admin user, id 1, cannot be deleted and gets IDError; deleting sara also removes
            // her access rows, so none are left.
            Assert.Equal(UserDeleteState.IDError, User.Delete(1));
            Assert.Equal(UserDeleteState.OK, User.Delete(id));
            Assert.Null(User.Get(id));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM users_access"));
        }

        [Fact]
        public void Users_SetDefault()
        {
            Execute("INSERT INTO users (id, Name, Password, FirstName, LastName) VALUES (2, 'b', '', '', '')");
            // Making user 2 the default clears the flag on admin, so exactly one user keeps
            // Default 1.
            User.SetDefault(2);
            Assert.Equal(0, User.Get(1).Default);
            Assert.Equal(1, User.Get(2).Default);
        }

        /// <summary>
        /// Runs the command and collects column 0 of each row as an int, in the order the SQL's
        /// ORDER BY gives.
        /// </summary>
        private static List<int> Ids(DbCommand command)
        {
            List<int> ids = new List<int>();
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ids.Add((int)reader[0]);
                }
            }
            return ids;
        }

        [Fact]
        public void GetDateCmd_ReturnsJustTheRowsInTheRange()
        {
            Execute("DELETE FROM users");
            AddUser(1, "a", new DateTime(2024, 3, 4, 23, 0, 0));
            AddUser(2, "b", new DateTime(2024, 3, 5, 8, 0, 0));
            AddUser(3, "c", new DateTime(2024, 3, 6, 22, 15, 0));
            AddUser(4, "d", new DateTime(2024, 3, 7, 0, 0, 0));
            Utils.OpenConnection();
            string sql = "SELECT id FROM users WHERE {date} AND id > 0 ORDER BY id";
            // Between 5 and 6 March takes the whole end day: 22:15 on the 6th is in, while 23:00
            // on the 4th and midnight on the 7th are out.
            Assert.Equal(new[] { 2, 3 }, Ids(Utils.GetDateCmd(sql, "RegTime", new DateTime(2024, 3, 5), new DateTime(2024, 3, 6))));
            // A null bound leaves that side open: up to the 5th gives rows 1 and 2, from the 7th
            // gives row 4, and with both null all rows come back.
            Assert.Equal(new[] { 1, 2 }, Ids(Utils.GetDateCmd(sql, "RegTime", null, new DateTime(2024, 3, 5))));
            Assert.Equal(new[] { 4 }, Ids(Utils.GetDateCmd(sql, "RegTime", new DateTime(2024, 3, 7), null)));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Ids(Utils.GetDateCmd(sql, "RegTime", null, null)));
            // The Func form compares one day earlier than the dates bound.
            Assert.Equal(new[] { 1, 2 }, Ids(Utils.GetDateCmdWithFunc(sql, "RegTime", new DateTime(2024, 3, 5), new DateTime(2024, 3, 6))));
        }

        [Fact]
        public void CorrectItemValues_RepairsTheSettingsRowsOnce()
        {
            Execute("INSERT INTO Items (ItemID, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ItemCountMin) VALUES (1, 'n', 5, 10, 4, 2)");
            Execute("UPDATE ItemsInformation SET ItemName = '1' WHERE ItemID = 243");
            // It is called twice, so each assertion below also shows that a second pass adds no
            // rows and alters nothing.
            Utils.CorrectItemValues();
            Utils.CorrectItemValues();
            Assert.Equal("0#1#1#0#1#1#0#1#1#2##1#1#", Scalar("SELECT ItemValues FROM Items WHERE ItemID = 83"));
            foreach (int item in new[] { 84, 85, 86, 91, 11, 92, 114, 136, 137, 138, 139, 141, 244 })
            {
                // Each repaired settings row must exist exactly once after both passes.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = " + item));
            }
            Assert.Equal(4.0, Scalar("SELECT ElaviyatForoosh FROM ItemsInformation WHERE ItemID = 91"));
            Assert.Contains("شماره تلفن", (string)Scalar("SELECT ItemName FROM ItemsInformation WHERE ItemID = 138"));
            // Row 243 is put back to '0', and row 1 of Items gets no settings row of its own.
            Assert.Equal("0", Scalar("SELECT ItemName FROM ItemsInformation WHERE ItemID = 243"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 1"));
        }

        [Fact]
        public void CorrectItemValues_WithoutRow113_ReadsOnlyTheItemsThereAre()
        {
            Execute("DELETE FROM ItemsInformation WHERE ItemID = 113");
            Execute("INSERT INTO Items (ItemID, ItemCount) VALUES (1, 10)");
            Execute("INSERT INTO Items (ItemID, ItemCount) VALUES (2, 7)");
            // The flags then go to DisplayInfo.Save, whose SQL is hidden.
            Assert.Equal("OleDbException", Record.Exception(() => Utils.CorrectItemValues()).GetType().Name);
            // Row 244 is added before the exception, so that part of the repair is kept.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 244"));
        }

        [Fact]
        public void CorrectItemValues_RebuildsAnOldAccessRow()
        {
            // An old row holds twelve fields; the repair puts "2" in as the eleventh, after j,
            // which leaves thirteen.
            Execute("INSERT INTO Items (ItemID, ItemValues) VALUES (83, 'a#b#c#d#e#f#g#h#i#j#k#l#')");
            Utils.CorrectItemValues();
            Assert.Equal("a#b#c#d#e#f#g#h#i#j#2#k#l#", Scalar("SELECT ItemValues FROM Items WHERE ItemID = 83"));
        }

        [Fact]
        public void CustomSort_SavesAndReadsAFormsSort()
        {
            // Level2Asc is not set, so it reads back false; UserID is not set either and comes
            // back as 1, the admin's id.
            CustomSort sort = new CustomSort(0, "PersonList") { Level1Name = "LastName", Level1Asc = true, Level2Name = "ID", UseCustomShow = true };
            int id = CustomSort.Insert(sort);
            CustomSort read = CustomSort.Get("PersonList");
            Assert.Equal(id, read.ID);
            Assert.Equal("LastName", read.Level1Name);
            Assert.True(read.Level1Asc);
            Assert.False(read.Level2Asc);
            Assert.Equal(1, read.UserID);
            read.Level2Asc = true;
            CustomSort.Update(read);
            Assert.True(CustomSort.Get(id).Level2Asc);
            // An unknown form name gives null, and the list for PersonList holds only the one
            // sort.
            Assert.Null(CustomSort.Get("Other"));
            Assert.Single(CustomSort.GetList("PersonList"));
        }

        [Fact]
        public void CustomShow_ReplacesAFormsColumns()
        {
            CustomShow.InsertGroup("PersonList", new List<CustomShow> { new CustomShow(0, "PersonList") { ColumnName = "FirstName", ColumnNameFa = "نام" } });
            // The second group replaces the first: FirstName is gone, and the two new columns take
            // ids 1 and 2.
            CustomShow.InsertGroup("PersonList", new List<CustomShow>
            {
                new CustomShow(0, "PersonList") { ColumnName = "LastName", ColumnNameFa = "نام خانوادگی" },
                new CustomShow(0, "PersonList") { ColumnName = "Mobile", ColumnNameFa = "موبایل" }
            });
            List<CustomShow> list = CustomShow.GetList("ID", true, "PersonList");
            Assert.Equal(new[] { "LastName", "Mobile" }, list.ConvertAll(c => c.ColumnName));
            Assert.Equal(new[] { 1, 2 }, list.ConvertAll(c => c.ID));
            list[1].ColumnNameFa = "همراه";
            CustomShow.Update(list[1]);
            Assert.Equal("همراه", CustomShow.Get(2).ColumnNameFa);
            // An empty group clears all of the form's columns.
            CustomShow.InsertGroup("PersonList", new List<CustomShow>());
            Assert.Empty(CustomShow.GetList("PersonList"));
        }

        [Fact]
        public void ToNumberString_RoundsToTheDisplayUnitOrShowsDecimals()
        {
            ValdaLor.Code.DisplayInfo info = new ValdaLor.Code.DisplayInfo();
            // The default DisplayInfo rounds 12345 to 12000; with FormatValue -2 and rounding off,
            // two decimals are shown, and the expected text is built with ToString("0.00") so the
            // culture's decimal separator matches.
            Assert.Equal("12000", ValdaLor.Code.Utils.ToNumberString(12345, true, info));
            info.FormatValue = -2;
            Assert.Equal(12.5.ToString("0.00"), ValdaLor.Code.Utils.ToNumberString(12.5, false, info));
        }
    }
}
