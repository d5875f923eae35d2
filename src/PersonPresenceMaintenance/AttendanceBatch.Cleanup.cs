/*
 * Runs a set of one-off database maintenance routines over the MainConnection inherited from
 * DatabaseHelper. Each public routine has the same shape: it reads a version text from the string
 * table, derives a backup folder name from it, writes an upgrade backup, opens the connection,
 * runs a command that embeds the version text, runs its own commands, and closes the connection in
 * a finally block. Routines that act per row first read all rows into lists and close the reader,
 * so the follow-up commands run only after the reader is closed. RelabelCodes is called from
 * RunMaintenanceSteps and expects the connection to be open already.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace PersonPresenceMaintenance
{
    partial class AttendanceBatch : App.Database.DatabaseHelper
    {
        public static void CleanPersonClasses()
        {
            // The version text is used twice: trimmed to build the backup folder name, and whole
            // inside the first command.
            string versionText = Resources2.StringTable.Lookup((-814538896) + -1069752709 ^ -1884542995);
            // The folder name is a looked-up prefix plus the version text without its last two
            // characters, with a looked-up substring removed. A version text of n characters keeps
            // its first n-2. Substring throws if the text is shorter than two characters.
            string backupFolder = Resources2.StringTable.Lookup((-1595378260) ^ -687314642 ^ 2011422130) + versionText.Substring(0, versionText.Length - 2).Replace(Resources2.StringTable.Lookup((-1693002687) ^ -1692928265), "");
            try
            {
                // The backup is made before the connection is opened. If it throws, no command
                // runs, but the finally block still calls Close.
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                // The version text is concatenated between two looked-up fragments, so its exact
                // characters end up in the command text.
                ExecuteCommand(Resources2.StringTable.Lookup((-595408859) >> 2 ^ -148851229) + versionText + Resources2.StringTable.Lookup((-857769538) ^ -857950074));
                ExecuteCommand(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032503863));
                ExecuteCommand(Resources2.StringTable.Lookup(~-1800558093 ^ 1800506518));
            }
            finally
            {
                // Close runs whether the commands succeed or throw, so the connection is never
                // left open by this routine.
                MainConnection.Close();
            }
            // This line is reached only when the try block finished without an exception, and it
            // runs with MainConnection already closed.
            MiviZo.PersonClass.DeletePCWithoutDetail();
        }
        public static void RebuildPresenceLists()
        {
            string versionText = Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071332610);
            string backupFolder = Resources2.StringTable.Lookup((-1446505253) ^ -1446259221) + versionText.Substring(0, versionText.Length - 2).Replace(Resources2.StringTable.Lookup(27563423 ^ 27637545), "");
            try
            {
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Resources2.StringTable.Lookup((-707680340) ^ -707682234) + versionText + Resources2.StringTable.Lookup((-1691478827) >> 4 ^ -105832331));
                string query;
                List<int> personIds;
                List<int> idsToDelete;
                OleDbCommand command;
                OleDbDataReader reader;
                // Any exception from this first command is discarded, so the routine carries on
                // whether or not it succeeds.
                try { ExecuteCommand(Resources2.StringTable.Lookup((-401431549) ^ -401506541)); } catch (Exception) { };
                ExecuteCommand(Resources2.StringTable.Lookup(~-573373620 ^ 573515721));
                query = Resources2.StringTable.Lookup((-8126844) ^ -8379772);
                personIds = new List<int>();
                idsToDelete = new List<int>();
                command = new OleDbCommand(query, MainConnection);
                reader = command.ExecuteReader();
                // A row counts only when its first checked field is not null. For such rows the
                // read value goes into personIds, and the row is considered for deletion only if a
                // second field is also not null.
                while (reader.Read())
                {
                    if (reader[Resources2.StringTable.Lookup(1552689959 ^ 1552938351)] != DBNull.Value)
                    {
                        personIds.Add((int)reader[Resources2.StringTable.Lookup(1807523496 ^ 1807696096)]);
                        if (reader[Resources2.StringTable.Lookup((-1568227802) >> 6 ^ -24525666)] != DBNull.Value)
                        {
                            // The field must equal 2 or 6 for the row's id to be queued for
                            // deletion. A value of 3, for example, keeps the row. The casts throw
                            // if a field does not hold a boxed int.
                            if ((int)reader[Resources2.StringTable.Lookup(964503126 ^ 964622384)] == 2 || (int)reader[Resources2.StringTable.Lookup((-1068713136) ^ -1068538570)] == 6)
                            {
                                idsToDelete.Add((int)reader[Resources2.StringTable.Lookup(1760833562 ^ 1761078936)]);
                            }
                        }
                    }
                }
                // The reader is closed before any delete runs, so the per-id commands do not
                // overlap the open reader on the same connection.
                reader.Close();
                foreach (int item in idsToDelete)
                {
                    // The id is appended as text to the looked-up command, giving one command per
                    // queued id. An id queued twice is sent twice.
                    ExecuteCommand(Resources2.StringTable.Lookup(651865786 ^ 651784232) + item.ToString());
                }
                // Each of these last four commands has its failure swallowed, so one failing does
                // not stop the others.
                try { ExecuteCommand(Resources2.StringTable.Lookup(52893516 ^ 52742214)); } catch { };
                try { ExecuteCommand(Resources2.StringTable.Lookup(-846484689 ^ -846695351)); } catch { };
                try { ExecuteCommand(Resources2.StringTable.Lookup(1996865144 ^ 1996906940)); } catch { };
                // Both paths return, and the finally block still closes the connection after the
                // return.
                try { ExecuteCommand(Resources2.StringTable.Lookup(unchecked(2110446498+1761194998)^-423137346)); return; } catch { return; };
            }
            finally
            {
                MainConnection.Close();
            }
        }
        public static void LogPersonPresences()
        {
            string versionText = Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021668810);
            string backupFolder = Resources2.StringTable.Lookup(unchecked(-2078371942+773581978)^-1304838908) + versionText.Substring(0, versionText.Length - 2).Replace(Resources2.StringTable.Lookup((-1153347414) ^ -1153404388), "");
            try
            {
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Resources2.StringTable.Lookup((-595408859) >> 2 ^ -148851229) + versionText + Resources2.StringTable.Lookup(unchecked(-(1200136604))^-1200316580));
                ExecuteCommand(Resources2.StringTable.Lookup((-1271501576) << 2 ^ -790998156));
                ExecuteCommand(Resources2.StringTable.Lookup(1360857649 ^ 1360980799));
                ExecuteCommand(Resources2.StringTable.Lookup((-8126844) ^ -8380436));
                List<MiviZo.PersonPresence> presences = new List<MiviZo.PersonPresence>();
                OleDbCommand command = new OleDbCommand(Resources2.StringTable.Lookup(1205282887 << 6 ^ -171315198), MainConnection);
                OleDbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        // A row whose fields cannot be cast to int, such as one holding DBNull,
                        // throws here. The empty catch drops just that row and reading continues.
                        MiviZo.PersonPresence presence = new MiviZo.PersonPresence((int)reader[Resources2.StringTable.Lookup(unchecked(-2078371942+773581978)^-1304846798)], "") { PersonClassID = (int)reader[Resources2.StringTable.Lookup(unchecked(-104945618-1107714996)^-1212442062)], PresenceType = (int)reader[Resources2.StringTable.Lookup(unchecked(-133059626+-240835125)^-374000757)], TypeID = (int)reader[Resources2.StringTable.Lookup(1327501961 ^ 1327755471)] };
                        presences.Add(presence);
                    }
                    catch { }
                }
                // Every presence is collected before the reader closes, so the per-presence
                // commands below never run while it is open.
                reader.Close();
                foreach (MiviZo.PersonPresence presence in presences)
                {
                    // One command per collected presence, built from its PersonClassID and TypeID
                    // in that order between looked-up fragments.
                    ExecuteCommand(Resources2.StringTable.Lookup(1327501961 ^ 1327755487) + presence.PersonClassID.ToString() + Resources2.StringTable.Lookup(1978091090 ^ 1977918704) + presence.TypeID.ToString());
                }
                // This final command runs once, after all per-presence commands have succeeded.
                ExecuteCommand(Resources2.StringTable.Lookup(unchecked(393959177-(-1621719892))^2015834267));
            }
            finally
            {
                MainConnection.Close();
            }
        }
        public static void RunMaintenanceSteps()
        {
            string versionText = Resources2.StringTable.Lookup(~-573373620 ^ 573513655);
            string backupFolder = Resources2.StringTable.Lookup(1783396402 ^ 1783609602) + versionText.Substring(0, versionText.Length - 2).Replace(Resources2.StringTable.Lookup((-1446505253) ^ -1446431123), "");
            try
            {
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Resources2.StringTable.Lookup(1308560634 ^ 1308560144) + versionText + Resources2.StringTable.Lookup((-1266819133) << 1 ^ 1761115838));
                ExecuteCommand(Resources2.StringTable.Lookup(unchecked(2031975690+-1789757981)^241963515));
                ExecuteCommand(Resources2.StringTable.Lookup(unchecked(834309398+624135758)^1458436106));
                ExecuteCommand(Resources2.StringTable.Lookup((-1271501576) << 2 ^ -790998956));
                // The next two commands are each allowed to fail silently. The command after them
                // still runs.
                try
                {
                    ExecuteCommand(Resources2.StringTable.Lookup(unchecked(-814538896+-1069752709)^-1884546687));
                }
                catch { }
                try
                {
                    ExecuteCommand(Resources2.StringTable.Lookup(unchecked(-(1693002687))^-1693110037));
                }
                catch { }
                ExecuteCommand(Resources2.StringTable.Lookup(unchecked(-810616042-885720818)^-1696591660));
                // RelabelCodes is called inside the try block so it uses the connection opened
                // above, and the finally block closes it afterwards.
                RelabelCodes(8);
            }
            finally
            {
                MainConnection.Close();
            }
        }
        /// <summary>
        /// All rows are read first, turning three fields into ints through ToString and int.Parse.
        /// A null field gives an empty string, which int.Parse rejects with a FormatException that
        /// ends the routine. Each record then gets one command according to its Total.
        /// </summary>
        private static void RelabelCodes(int maxPrefix)
        {
            List<CodeRecord> records = new List<CodeRecord>();
            string query = Resources2.StringTable.Lookup(1760833562 ^ 1761072464);
            OleDbCommand command = new OleDbCommand(query, MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                CodeRecord record = new CodeRecord();
                record.FirstIndex = int.Parse(reader[Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981098082)].ToString());
                record.SecondIndex = int.Parse(reader[Resources2.StringTable.Lookup(1978091090 ^ 1977918436)].ToString());
                record.Total = int.Parse(reader[Resources2.StringTable.Lookup((-1691478827) >> 4 ^ -105839477)].ToString());
                records.Add(record);
            }
            reader.Close();
            foreach (CodeRecord record in records)
            {
                // Totals below 10, negatives included, get no label. A single command keyed by
                // FirstIndex is sent and the record is skipped.
                if (record.Total < 10)
                {
                    ExecuteCommand(Resources2.StringTable.Lookup((-1292197393) ^ -1292286927) + record.FirstIndex.ToString());
                    continue;
                }
                if (record.Total < 100)
                {
                    // Two-digit totals are split after the first digit. For example, 47 becomes
                    // "4", the looked-up separator, then "7".
                    record.Label = record.Total.ToString().Substring(0, 1) + Resources2.StringTable.Lookup(unchecked((-696113402) - (-692575843))^-3483943) + record.Total.ToString().Substring(1, 1);
                }
                else
                    if (int.Parse(record.Total.ToString().Substring(0, 2)) > maxPrefix)
                    {
                        // For totals of 100 or more, the first two digits are compared with
                        // maxPrefix. With maxPrefix 8, every such total has a prefix of at least
                        // 10, so this branch is always taken. For example, 123 gives "1", the
                        // separator, then "23". Digits after the third are dropped, so 1234 also
                        // gives "1", the separator, "23".
                        record.Label = record.Total.ToString().Substring(0, 1) + Resources2.StringTable.Lookup(1810673738 ^ 1810654202) + record.Total.ToString().Substring(1, 2);
                    }
                    else
                    {
                        // This branch is reached only when the two-digit prefix is at most
                        // maxPrefix. With maxPrefix 15, for example, 123 gives "12", the
                        // separator, then "3".
                        record.Label = record.Total.ToString().Substring(0, 2) + Resources2.StringTable.Lookup((-381975925) >> 4 ^ -23893096) + record.Total.ToString().Substring(2, 1);
                    }
                // The label and FirstIndex are inserted between looked-up fragments, sending one
                // command per record with a total of 10 or more.
                ExecuteCommand(Resources2.StringTable.Lookup((-113834527) ^ -113974317) + record.Label + Resources2.StringTable.Lookup(unchecked(2031975690+-1789757981)^241964183) + record.FirstIndex.ToString());
            }
        }
        public static void ExecuteImportSteps()
        {
            string versionText = Resources2.StringTable.Lookup(1978091090 ^ 1977917686);
            string backupFolder = Resources2.StringTable.Lookup((-1261680216) ^ -1261467496) + versionText.Substring(0, versionText.Length - 2).Replace(Resources2.StringTable.Lookup(1810673738 ^ 1810731772), "");
            try
            {
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18249742) + versionText + Resources2.StringTable.Lookup(1209383756 ^ 1209432692));
                // These commands run strictly in order with no catch. The first failure skips the
                // rest and both schema calls, leaving only the finally block to run.
                ExecuteCommand(Resources2.StringTable.Lookup(950988412 ^ 950864074));
                ExecuteCommand(Resources2.StringTable.Lookup(1511300783 ^ 1511487935));
                ExecuteCommand(Resources2.StringTable.Lookup((-401431549) ^ -401521765));
                ExecuteCommand(Resources2.StringTable.Lookup((-929966925) ^ -929942715));
                ExecuteCommand(Resources2.StringTable.Lookup(-1720270940 << 5 ^ 785652956));
                ExecuteCommand(Resources2.StringTable.Lookup(47368935 << 5 ^ 1515893828));
                ExecuteCommand(Resources2.StringTable.Lookup(1360857649 ^ 1360978749));
                ExecuteCommand(Resources2.StringTable.Lookup(unchecked(-124909366+2041334243)^1916386265));
                ExecuteCommand(Resources2.StringTable.Lookup(285853393 ^ 285880185));
                ExecuteCommand(Resources2.StringTable.Lookup(906454158 ^ 906268334));
                ExecuteCommand(Resources2.StringTable.Lookup(1250356520 ^ 1250232180));
                ExecuteCommand(Resources2.StringTable.Lookup(unchecked((-696113402) - (-692575843))^-3543135));
                ExecuteCommand(Resources2.StringTable.Lookup((-1568227802) >> 6 ^ -24514554));
                ExecuteCommand(Resources2.StringTable.Lookup(158355826 ^ 158579246));
                ExecuteCommand(Resources2.StringTable.Lookup((-85738764) ^ -85962464));
                ExecuteCommand(Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835713743));
                // Called while MainConnection is still open, with the base schema applied before
                // the extended one.
                ApplyBaseSchema();
                ApplyExtendedSchema();
            }
            finally
            {
                MainConnection.Close();
            }
        }
    }
}
