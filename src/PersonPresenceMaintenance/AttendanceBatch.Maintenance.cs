/*
 * Brings an attendance database schema up to date and builds pieces of SQL text for it.
 * RunVersionUpgrades reads the stored database version once and calls each upgrade step whose
 * threshold that version is below. The two steps shown here, ResetDatabase and UpdateCardCounters,
 * follow the same pattern: back up, open the main connection, run one or more command batches, and
 * close the connection in a finally block. BuildStatement and BuildOrderBy only return strings and
 * touch no database.
 */
using MiviZo;
namespace PersonPresenceMaintenance
{
    internal partial class AttendanceBatch : App.Database.DatabaseHelper
    {
        /// <summary>
        /// Returns a T-SQL snippet that inserts or updates one name/value row in [_props], and does
        /// nothing when that table does not exist. A null name or value becomes an empty string.
        /// </summary>
        private static string BuildStatement(string propertyName, string propertyValue)
        {
            // Doubling single quotes keeps each value inside its SQL string literal, so a name
            // like O'Brien is emitted as 'O''Brien'.
            string name = (propertyName ?? "").Replace("'", "''");
            string value = (propertyValue ?? "").Replace("'", "''");
            // The leading newline and the trailing "; " let several returned snippets be joined
            // into one batch.
            return "\r\nif exists (select * from dbo.sysobjects where id = object_id(N'[_props]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                    "\r\n  if not exists(select * from [_props] where prop_name = '" + name + "')" +
                    "\r\n    insert into [_props] values ('" + name + "', '" + value + "')" +
                    "\r\n  else" +
                    "\r\n    update [_props] set prop_value = '" + value + "' where prop_name = '" + name + "'; ";
        }
        /// <summary>
        /// Builds an ORDER BY clause. The caller's column and direction apply only when the filter
        /// has no Sort1 of its own.
        /// </summary>
        public static string BuildOrderBy(string filter
            , bool sort1_asc, SearchFilter f)
        {
            string res = " order by ";

            // sortings ================================
            string sort1 = f.Sort1 == null ? filter : f.Sort1;
            // With Sort1 = "name", SortAsc1 = true, Sort2 = "date" and SortAsc2 = false, the
            // result is " order by name asc, date desc". With Sort1 null, it is " order by " +
            // filter plus the direction from sort1_asc, and Sort2 is ignored.
            bool sort1_asc_val = f.Sort1 == null ? sort1_asc : f.SortAsc1;
            res += sort1 + (sort1_asc_val ? " asc" : " desc");
            // A second key is added only when Sort1 is set, Sort2 is not null and Sort2 differs
            // from Sort1, so the same column is never listed twice.
            if (f.Sort1 != null && f.Sort1 != f.Sort2)
            {
                res += f.Sort2 == null ? "" :
                        ", " + f.Sort2 + (f.SortAsc2 ? " asc" : " desc");
            }
            return res;
        }
        /// <summary>
        /// Each step is gated against the same version string, read once, and the steps run in the
        /// order written, not sorted by threshold. For example, a stored version below every
        /// threshold runs all nineteen steps, and RunCreateScript (2.1.5) runs after RunDropScript
        /// (5.1.15).
        /// </summary>
        public static void RunVersionUpgrades()
        {
            // The version is not read again after a step runs, so a step that changes it does not
            // affect later checks in this call.
            string version = App.Database.DatabaseHelper.GetDatabaseVersion();
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "5.1.9"))
            {
                RunUpdateScript();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "5.1.14"))
            {
                RunUpgradeScript();

            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "5.1.15"))
            {
                RunDropScript();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "2.1.5"))
            {
                RunCreateScript();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "3.9.1"))
            {
                RunSetupSequence();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "4.0.7"))
            {
                VerifyPersonPresence();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "4.0.10.5"))
            {
                RunDailyUpdate();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "5.8.0"))
            {
                SyncPresence();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "6.1.0"))
            {
                RunScript();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "6.1.7"))
            {
                RunScriptWithFallback();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "6.8.0"))
            {
                ExecuteImportSteps();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "7.0.0"))
            {
                RunMaintenanceSteps();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "7.2.0"))
            {
                LogPersonPresences();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "4.7.7"))
            {
                RebuildPresenceLists();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "10.0.0"))
            {
                CleanPersonClasses();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "10.3.25"))
            {
                SeedRecords();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "12.4.3"))
            {
                UpdateCardCounters();
            }
            if (App.Database.DatabaseHelper.IsVersionBelow(version, "14.0.0"))
            {
                ResetDatabase();
            }
        }
        /// <summary>
        /// Adds the userdata_folder table, which nests through its own user_folder column, and
        /// links userdata rows to a folder.
        /// </summary>
        public static void ResetDatabase()
        {
            string v = "14.4.26";
            // "14.4.26" minus its last two characters is "14.4.", and with the dots removed the
            // backup name becomes "update_144".
            string backupName = "update_" + v.Substring(0, v.Length - 2).Replace(".", "");
            try
            {
                // The backup happens inside the try block, so the finally block still closes
                // MainConnection if the backup or the connection open throws.
                App.Database.DatabaseHelper.CreateBackupInFolder(App.Database.DatabaseHelper.BackupFolderKind.BeforeUpdate, backupName);
                ValdaLor.Code.Utils.OpenConnection();
                // Each part of the batch checks sysobjects or syscolumns first, so parts that
                // already exist are skipped. Setting dangling user_folder values to null before
                // adding the self-referencing key keeps the ALTER from failing on existing rows.
                App.Database.DatabaseHelper.ExecuteCommand("update " + v + "\r\n" +
                "if not exists(select * from dbo.sysobjects where id = object_id(N'[userdata_folder]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                "  begin" +
                "    CREATE TABLE [userdata_folder] (" +
                "      [id] [int] NOT NULL identity," +
                "      [name] [varchar] (100) NOT NULL ," +
                "      [for_classic] [tinyint] NOT NULL ," +
                "      [for_walking] [tinyint] NOT NULL ," +
                "      [company] [int] NOT NULL," +
                "      [user_folder] [int] NULL" +
                "    ) ON [PRIMARY]" +
                "    ALTER TABLE [userdata_folder] WITH NOCHECK ADD" +
                "      CONSTRAINT [PK_userdata_folder] PRIMARY KEY  NONCLUSTERED ([id]) ON [PRIMARY]," +
                "      CONSTRAINT [CK_userdata_folder_for_classic] CHECK ([for_classic] = 0 or [for_classic] = 1)," +
                "      CONSTRAINT [CK_userdata_folder_for_walking] CHECK ([for_walking] = 0 or [for_walking] = 1)" +
                "    ALTER TABLE [userdata_folder] ADD " +
                "      CONSTRAINT [FK_userdata_folder_companies_company] FOREIGN KEY ([company]) REFERENCES [companies] ([id])  ON DELETE CASCADE" +
                "    CREATE  INDEX [IX_userdata_folder_company] ON [userdata_folder]([company]) ON [PRIMARY]" +
                "  end" +
                "\r\n" +
                "update userdata_folder set user_folder = null where user_folder not in (select id from userdata_folder)" +
                "\r\n" +
                "if not exists(select * from dbo.sysobjects where id = object_id(N'[FK_userdata_folder_userdata_folder_user_folder]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1)" +
                "  ALTER TABLE [userdata_folder] ADD " +
                "    CONSTRAINT [FK_userdata_folder_userdata_folder_user_folder] FOREIGN KEY ([user_folder]) REFERENCES [userdata_folder] ([id])" +
                "\r\n" +
                "if not exists(select * from dbo.syscolumns where id = object_id(N'[userdata]') and name='folder')" +
                "  ALTER TABLE [userdata] ADD [folder] [int] NULL");
                // The folder column is added in its own command, as in UpdateCardCounters: the
                // statements below name it, and SQL Server resolves column names when it compiles
                // a batch. (The folder table's key to itself, above, takes no cascade: SQL Server
                // refuses one there as a cycle.)
                App.Database.DatabaseHelper.ExecuteCommand("" +
                "update userdata set folder = null where folder not in (select id from userdata_folder)" +
                "\r\n" +
                "if not exists(select * from dbo.sysobjects where id = object_id(N'[FK_userdata_userdata_folder_folder]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1)" +
                "  ALTER TABLE [userdata] ADD " +
                "    CONSTRAINT [FK_userdata_userdata_folder_folder] FOREIGN KEY ([folder]) REFERENCES [userdata_folder] ([id])  ON DELETE CASCADE");
            }
            finally
            {
                // The connection is closed whether the batches succeed or fail.
                App.Database.DatabaseHelper.MainConnection.Close();
            }
        }
        /// <summary>
        /// Adds three card position columns to companies, resets card position data, and recreates
        /// card_zone_counters.
        /// </summary>
        public static void UpdateCardCounters()
        {
            string v = "12.4.30.2";
            string backupName = "update_" + v.Substring(0, v.Length - 2).Replace(".", "");
            try
            {
                App.Database.DatabaseHelper.CreateBackupInFolder(App.Database.DatabaseHelper.BackupFolderKind.BeforeUpdate, backupName);
                ValdaLor.Code.Utils.OpenConnection();
                // These ALTERs carry no existence check, unlike the ones in ResetDatabase.
                App.Database.DatabaseHelper.ExecuteCommand("update " + v + "\r\n" +
                " alter table companies add card_pos_step int" +
                " alter table companies add card_pos_idx int" +
                " alter table companies add card_pos_step_raskadr int" +
                "");
                // This runs as a separate command because it names the columns added just above,
                // for the reason given in ResetDatabase. card_pos_step is not given a value here,
                // and every row of card_pos is deleted.
                App.Database.DatabaseHelper.ExecuteCommand("" +
                    "update companies set card_pos_idx=0, card_pos_step_raskadr=30\r\n" +
                    "delete from card_pos" +
                    "");
                // Dropping card_zone_counters when it exists and then creating it again leaves the
                // table empty after every run. Each row references card, companies and zones, and
                // sp_bindefault binds the existing default object def_curr_datetime to the
                // datetime column.
                App.Database.DatabaseHelper.ExecuteCommand("" +
                    "if exists (select * from dbo.sysobjects where id = object_id(N'[card_zone_counters]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)" +
                    "drop table [card_zone_counters];" +
                    "" +
                    "create table card_zone_counters (" +
                        "id int identity primary key," +
                        "card int not null references card (id)," +
                        "company int not null references companies (id)," +
                        "zone int not null references zones (id)," +
                        "counter int," +
                        "datetime datetime not null" +
                    ");" +
                    "exec sp_bindefault 'def_curr_datetime', 'card_zone_counters.[datetime]';" +
                    "");
            }
            finally
            {
                // The connection is closed whether the three batches succeed or fail.
                App.Database.DatabaseHelper.MainConnection.Close();
            }
        }
    }
}
