/*
 * Runs two maintenance passes over the application database through the DatabaseHelper base class.
 * Each public entry point builds a backup file name from a looked-up string, backs up the
 * database, opens the shared MainConnection, runs a series of looked-up commands, and closes that
 * connection in a finally block whether or not a step throws. VerifyPersonPresence then loads
 * presence rows into memory and, for each one, compares the default ID found for its type with the
 * one found for its person class. It issues a command keyed by the row's ID when a lookup fails or
 * the two IDs differ. RunSetupSequence instead calls ApplySchemaScripts, ApplyDataFixes,
 * WriteBanner and WriteSeparators in that order on the same open connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using MiviZo;

namespace PersonPresenceMaintenance {
    internal partial class AttendanceBatch : App.Database.DatabaseHelper {
        /// <summary>
        /// Backs up the database, runs a fixed preamble of commands, then checks every loaded
        /// presence row against two default-ID lookups. Rows are processed one at a time with no
        /// transaction around them, so a failure partway through leaves earlier per-row commands
        /// applied.
        /// </summary>
        public static void VerifyPersonPresence() {
            // This one looked-up value feeds both the backup file name and the first command, so
            // both stay tied to the same string.
            string str = Resources2.StringTable.Lookup(1250356520 ^ 1250076472);

            // The file name is a looked-up prefix plus str with its last two characters dropped
            // and a looked-up substring removed. For example, a 10-character str contributes its
            // first 8 characters before the removal. A str shorter than 2 characters makes
            // Substring throw here, before the try, so no backup is taken and no connection is
            // opened.
            string FileName = Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835723183) + str.Substring(0, str.Length - 2).Replace(Resources2.StringTable.Lookup(-85738764 ^ -85813182), "");
            try {
                // The backup is taken before the connection is opened and inside the try, so if
                // the backup fails the finally block still runs Close on MainConnection.
                App.Database.DatabaseHelper.CreateBackupInFolder(App.Database.DatabaseHelper.BackupFolderKind.Db, FileName);
                // Opens the shared MainConnection that every later ExecuteCommand, reader and
                // QueryScalar call in this method relies on.
                ValdaLor.Code.Utils.OpenConnection();
                // str is spliced verbatim between two looked-up fragments to form this command.
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-2069325192 ^ -2069324398) + str + Resources2.StringTable.Lookup(-549711858 ^ -549465802));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(27563423 ^ 27320253));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(929713610 ^ 929957718));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1168111894>> 6 ^ 17970418));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(350225000 ^ 350505464));

                // All rows are buffered into this list first, so the reader can be closed before
                // the per-row queries start using the same connection.
                List<PersonPresence> personPresences = new List<PersonPresence>();
                string sql = Resources2.StringTable.Lookup(-122215347 ^ -122460089);
                OleDbCommand cmd = new OleDbCommand(sql, App.Database.DatabaseHelper.MainConnection);
                // The reader runs on MainConnection and must be closed before the loop below
                // issues further commands on that connection.
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    // Each column value is cast straight to int, so a null or non-integer value
                    // throws InvalidCastException here. Nothing in this method catches that
                    // exception, so it ends the pass after the finally block closes the
                    // connection.
                    PersonPresence pp = new PersonPresence((int)reader[Resources2.StringTable.Lookup(-1593856187<<2 ^ -2080547054)],"") {
                        TypeID = (int)reader[Resources2.StringTable.Lookup(964503126 ^ 964609040)],
                        PersonClassID = (Int32)reader[Resources2.StringTable.Lookup(1579218386<<2 ^ 2021656832)]
                    };
                    personPresences.Add(pp);
                }
                // Closing the reader here frees MainConnection for the QueryScalar calls in the
                // loop.
                reader.Close();

                // Each row gets two lookups. If either lookup fails in the filtered way, the row's
                // ID is sent to one shared command and the rest of its checks are skipped.
                foreach (PersonPresence pp in personPresences) {
                    Int32 typeDefaultID = 0;
                    try {
                        // A lookup that finds nothing or a value that will not cast to int means
                        // the visit's type has no default, so the catch deletes the visit and skips
                        // the class check. A database error is not caught and ends the pass.
                        typeDefaultID = (int)App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(-1691478827>>4 ^ -105468661) + pp.TypeID.ToString());
                    } catch (Exception ex) when (!(ex is OleDbException) && !(ex is InvalidOperationException)) {
                        // This is the same looked-up command as the one in the second catch block,
                        // and its scalar result is discarded.
                        App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(-1292197393 ^ -1291915957) + pp.ID.ToString());
                        continue;
                    }

                    Int32 personClassDefaultID = 0;
                    try {
                        // Same pattern as the type lookup, keyed by PersonClassID. Unboxing a null
                        // result or a non-int value raises an exception that the filter below
                        // accepts, while OleDbException and InvalidOperationException still
                        // propagate and stop the whole pass.
                        personClassDefaultID = (int)App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(964503126 ^ 964258630) + pp.PersonClassID.ToString());
                    } catch (Exception ex) when (!(ex is OleDbException) && !(ex is InvalidOperationException)) {
                        App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(-1292197393 ^ -1291915957) + pp.ID.ToString());
                        continue;
                    }
                    // Both lookups succeeded at this point. For example, a type default of 3 and a
                    // class default of 3 leave the row untouched, while 3 and 5 trigger the
                    // command below. That command uses a different looked-up string from the one
                    // in the catch blocks.
                    if (typeDefaultID != personClassDefaultID) {
                        App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -223169063) + pp.ID.ToString());
                    }
                }
            } finally {
                // Runs on every exit path, including exceptions from the backup, the reader or any
                // command, so the shared connection is never left open by this method.
                App.Database.DatabaseHelper.MainConnection.Close();
            }
        }

        /// <summary>
        /// Same backup-then-open prologue as VerifyPersonPresence, followed by seven preamble
        /// commands, four sub-steps and one closing command, all on the one connection opened here.
        /// </summary>
        public static void RunSetupSequence() {
            string str = Resources2.StringTable.Lookup(162344199 ^ 162095245);
            // The backup name is built the same way as in VerifyPersonPresence from this method's
            // own looked-up value, and it carries the same risk of Substring throwing when that
            // value is shorter than 2 characters.
            string FileName = Resources2.StringTable.Lookup(-849624218<<6 ^ 1458772144) + str.Substring(0, str.Length - 2).Replace(Resources2.StringTable.Lookup(-191023619^-1115841486^1239518073), "");

            try {
                App.Database.DatabaseHelper.CreateBackupInFolder(App.Database.DatabaseHelper.BackupFolderKind.Db, FileName);
                ValdaLor.Code.Utils.OpenConnection();
                // As in VerifyPersonPresence, str is placed between two looked-up fragments.
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-595408859>> 2 ^ -148851229) + str + Resources2.StringTable.Lookup(1406176860 + -389432893 ^ 1016695079));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884573577));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-8126844 ^ -7883928));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-549711858 ^ -549953984));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-11866580 ^ -11624210));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1205282887<<6 ^ -171024750));
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(350225000 ^ 350506406));

                // ApplySchemaScripts and ApplyDataFixes never open or close MainConnection
                // themselves, so they rely on the connection opened above. Schema scripts run
                // before data fixes.
                ApplySchemaScripts();
                ApplyDataFixes();
                WriteBanner();
                WriteSeparators();

                // Runs only if every earlier step succeeded, because any exception skips straight
                // to the finally block.
                App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(374314569 ^ 374064685));
            } finally {
                App.Database.DatabaseHelper.MainConnection.Close();
            }
        }

        /// <summary>
        /// Issues 59 looked-up commands in a fixed order with no branching. The first command that
        /// throws stops the rest, and nothing here wraps the commands in a transaction, so the
        /// earlier ones stay applied. The caller must have already opened MainConnection.
        /// </summary>
        public static void ApplySchemaScripts() {
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1360857649 ^ 1360616341));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1200136604 ^ -1200419730));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1228062940 + 965134725 ^ -263169315));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1797080488 ^ 1796806522));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1205282887<<6 ^ -171031936));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1068713136 ^ -1068963590));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1446505253 ^ -1446231809));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(393959177 + 1621719892 ^ 2015397591));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1511300783 ^ 1511050159));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(896373834 ^ 896123172));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-122215347 ^ -122457699));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-549711858 ^ -549960160));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-716389800 + -112435898 ^ -828552942));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1153347414 ^ -1153104320));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(~-1800558093 ^ 1800798528));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(162344199 ^ 162101933));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1552689959 ^ 1552446243));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1308560634 ^ 1308316804));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1228062940 + 965134725 ^ -263172019));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-85738764 ^ -85466218));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-929966925 ^ -929723009));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1924645028<<4 ^ 729305206));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392523991));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1278185686 ^ -1277938636));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1209383756 ^ 1209131056));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1810673738 ^ 1810426812));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1726218022 ^ -1726456658));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1552689959 ^ 1552447425));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1810673738 ^ 1810427170));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-716389800 + -112435898 ^ -828554632));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(~1658311210 ^ -1658031199));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1754510981 ^ -1754785899));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1275228544<<4 ^ -1071429768));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1783396402 ^ 1783113672));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(162344199 ^ 162090359));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-113834527 ^ -114072317));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1681624609 ^ 1681911669));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1754510981 ^ -1754781507));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1681624609 ^ 1681910785));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027858804));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1726218022 ^ -1726455278));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-380506184 + -1210569707 ^ -1590789897));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1686784721 - 1052356544 ^ 634714249));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027860236));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1228062940 + 965134725 ^ -263164711));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(2044680029 ^ 2044408719));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1406176860 + -389432893 ^ 1016999259));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032284549));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(~-1800558093 ^ 1800810508));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1292197393 ^ -1291925575));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859041747));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(~1792198824 ^ -1792454229));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1308560634 ^ 1308322724));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-2069325192 ^ -2069037618));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-929966925 ^ -929710939));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1308560634 ^ 1308320906));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1275228544<<4 ^ -1071419190));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-401431549 ^ -401158865));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1552689959 ^ 1552433839));
        }

        /// <summary>
        /// Issues 11 looked-up commands in a fixed order on the caller's open connection. Like
        /// ApplySchemaScripts, a failure stops the remaining commands, and the commands that
        /// already ran are not undone.
        /// </summary>
        public static void ApplyDataFixes() {
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(100863754 ^ 101148374));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1396360715 ^ 1396616229));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1200136604 ^ -1200409376));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976071480));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1511300783 ^ 1511060883));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(691493367 ^ 691221085));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(2039091161 ^ 2039374883));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(964503126 ^ 964250132));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1681624609 ^ 1681908399));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(585647274 ^ 585902192));
            App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-2078371942 + 773581978 ^ -1304555258));
        }
    }
}
