/*
 * Runs fixed sequences of database commands whose texts are fetched from StringTable by integer
 * keys computed inline, so the command text lives in that table rather than here. ApplyBaseSchema
 * and ApplyExtendedSchema only run their commands in order, with no error handling.
 * RunScriptWithFallback and RunScript first make an upgrade backup in a folder named from a target
 * string, then open the connection and run their commands. Both close MainConnection in a finally
 * block. Only RunScriptWithFallback lets some of its commands fail without stopping.
 */
using App.Database;
using Resources2;

namespace PersonPresenceMaintenance
{
    internal partial class AttendanceBatch : DatabaseHelper
    {
        /// <summary>
        /// Runs each looked-up command in source order; an exception from ExecuteCommand stops the
        /// method, so earlier commands stay applied and later ones are skipped.
        /// </summary>
        public static void ApplyBaseSchema()
        {
            // Each key is a constant integer expression, and only its result selects the table
            // entry. In C#, +, -, << and >> bind tighter than ^, so a - b ^ c means (a - b) ^ c.
            // Changing either operand changes which text runs.
            ExecuteCommand(StringTable.Lookup(158355826 ^ 158580116));
            ExecuteCommand(StringTable.Lookup(-610078298 ^ -610198322));
            ExecuteCommand(StringTable.Lookup(-380506184 - 1210569707 ^ -1591085525));
            ExecuteCommand(StringTable.Lookup(-401431549 ^ -401520017));
            ExecuteCommand(StringTable.Lookup(-113834527 ^ -113972465));
            ExecuteCommand(StringTable.Lookup(-259600274 << 6 ^ 565703920));
            ExecuteCommand(StringTable.Lookup(1406176860 + -389432893 ^ 1016707101));
            ExecuteCommand(StringTable.Lookup(1721140024 - 1944029627 ^ -223016467));
            ExecuteCommand(StringTable.Lookup(-929966925 ^ -929946235));
            ExecuteCommand(StringTable.Lookup(-197545311 ^ -197508251));
            ExecuteCommand(StringTable.Lookup(834309398 + 624135758 ^ 1458432294));
            ExecuteCommand(StringTable.Lookup(1981910893 ^ -457746420 ^ -1835719271));
            ExecuteCommand(StringTable.Lookup(100863754 ^ 100727964));
            ExecuteCommand(StringTable.Lookup(-707680340 ^ -707636340));
            ExecuteCommand(StringTable.Lookup(393959177 - -1621719892 ^ 2015831803));
            ExecuteCommand(StringTable.Lookup(1876124041 ^ 1875940557));
            ExecuteCommand(StringTable.Lookup(961115649 ^ 961184735));
            ExecuteCommand(StringTable.Lookup(1508667372 ^ 1508874596));
            ExecuteCommand(StringTable.Lookup(52893516 ^ 52748378));
            ExecuteCommand(StringTable.Lookup(~1591802442 ^ -1591938531));
            ExecuteCommand(StringTable.Lookup(-327712997 >> 2 ^ -81909776));
            ExecuteCommand(StringTable.Lookup(-1720270940 << 5 ^ 785648708));
            ExecuteCommand(StringTable.Lookup(-1691478827 >> 4 ^ -105834449));
            ExecuteCommand(StringTable.Lookup(2031975690 + -1789757981 ^ 241961745));
            ExecuteCommand(StringTable.Lookup(651865786 ^ 651777080));
            ExecuteCommand(StringTable.Lookup(-455842963 ^ -455632791));
            ExecuteCommand(StringTable.Lookup(927664226 + -768301629 ^ 159143331));
            ExecuteCommand(StringTable.Lookup(~-355483394 ^ 355713817));
            ExecuteCommand(StringTable.Lookup(929713610 ^ 929673552));
            ExecuteCommand(StringTable.Lookup(-133059626 + -240835125 ^ -374002521));
        }

        /// <summary>
        /// Works like ApplyBaseSchema, stopping at the first failing command. Neither method calls
        /// the other, so the caller decides whether and in what order both run.
        /// </summary>
        public static void ApplyExtendedSchema()
        {
            ExecuteCommand(StringTable.Lookup(1318971171 + -2029881534 ^ -710695955));
            ExecuteCommand(StringTable.Lookup(-1275435421 ^ -1275488193));
            // The sum overflows int, and overflow in a constant expression is a compile error
            // unless it is wrapped in unchecked, which lets the value wrap around.
            ExecuteCommand(StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005802654));
            ExecuteCommand(StringTable.Lookup(~1658311210 ^ -1658049057));
            ExecuteCommand(StringTable.Lookup(1250356520 ^ 1250094488));
            ExecuteCommand(StringTable.Lookup(-401431549 ^ -401169047));
            ExecuteCommand(StringTable.Lookup(~1591802442 ^ -1592064027));
            ExecuteCommand(StringTable.Lookup(896373834 ^ 896112468));
            ExecuteCommand(StringTable.Lookup(100863754 ^ 101124938));
            ExecuteCommand(StringTable.Lookup(350225000 ^ 350488406));
            ExecuteCommand(StringTable.Lookup(-122215347 ^ -122477997));
            ExecuteCommand(StringTable.Lookup(-113834527 ^ -114097359));
            ExecuteCommand(StringTable.Lookup(-716389800 + -112435898 ^ -828565378));
            ExecuteCommand(StringTable.Lookup(~1658311210 ^ -1658051309));
            ExecuteCommand(StringTable.Lookup(-8126844 ^ -7866570));
            ExecuteCommand(StringTable.Lookup(950988412 ^ 950723812));
            ExecuteCommand(StringTable.Lookup(~1022621565 ^ -1022884920));
            ExecuteCommand(StringTable.Lookup(906454158 ^ 906194794));
            ExecuteCommand(StringTable.Lookup(896373834 ^ 896112688));
            ExecuteCommand(StringTable.Lookup(-696113402 - -692575843 ^ -3274737));
            ExecuteCommand(StringTable.Lookup(-492062120 >> 4 ^ -30493095));
            ExecuteCommand(StringTable.Lookup(350225000 ^ 350489784));
            ExecuteCommand(StringTable.Lookup(906454158 ^ 906193862));
            ExecuteCommand(StringTable.Lookup(-8126844 ^ -7868094));
            ExecuteCommand(StringTable.Lookup(2031975690 + -1789757981 ^ 241951443));
            ExecuteCommand(StringTable.Lookup(-1068713136 ^ -1068979298));
            ExecuteCommand(StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118201704));
            ExecuteCommand(StringTable.Lookup(-122215347 ^ -122472885));
            ExecuteCommand(StringTable.Lookup(-1060325396 ^ -1060592236));
            ExecuteCommand(StringTable.Lookup(858704041 ^ 858446743));
            ExecuteCommand(StringTable.Lookup(-1545971126 ^ -1545713238));
            ExecuteCommand(StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423584772));
            ExecuteCommand(StringTable.Lookup(-595408859 >> 2 ^ -148592881));
            ExecuteCommand(StringTable.Lookup(-929966925 ^ -929709815));
            ExecuteCommand(StringTable.Lookup(350225000 ^ 350491692));
            ExecuteCommand(StringTable.Lookup(-849624218 << 6 ^ 1458884436));
            ExecuteCommand(StringTable.Lookup(-349265428 >> 1 ^ -174897240));
            ExecuteCommand(StringTable.Lookup(-183091928 >> 3 ^ -22618203));
            ExecuteCommand(StringTable.Lookup(1327501961 ^ 1327762167));
            ExecuteCommand(StringTable.Lookup(1783396402 ^ 1783128260));
            ExecuteCommand(StringTable.Lookup(2031975690 + -1789757981 ^ 241953643));
            ExecuteCommand(StringTable.Lookup(-1196863316 >> 6 ^ -18432836));
        }

        /// <summary>
        /// Makes a backup, opens the connection and runs a fixed series of commands. The first six
        /// commands must succeed. The last three steps each sit in their own empty catch, so their
        /// failures are ignored.
        /// </summary>
        public static void RunScriptWithFallback()
        {
            string target = StringTable.Lookup(858704041 ^ 858444511);
            // Drops the last two characters of target, removes every occurrence of a looked-up
            // fragment and adds a looked-up prefix. A 7-character target keeps its first 5
            // characters before the removal. Substring throws ArgumentOutOfRangeException if
            // target is shorter than 2 characters.
            string backupFolder = StringTable.Lookup(746483386 ^ 746434442) + target.Substring(0, target.Length - 2).Replace(StringTable.Lookup(-750728884 ^ 1004412117 ^ -392169681), "");
            try
            {
                // The backup is made before the connection opens. If the backup throws, no command
                // runs, but the finally block still calls Close.
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                // The command text is a looked-up prefix, then target unchanged, then a looked-up
                // suffix.
                ExecuteCommand(StringTable.Lookup(1924645028 << 4 ^ 729550250) + target + StringTable.Lookup(-1720270940 << 5 ^ 785659320));
                ExecuteCommand(StringTable.Lookup(-428451128 ^ -428720064));
                ExecuteCommand(StringTable.Lookup(1147614120 ^ 1147349182));
                ExecuteCommand(StringTable.Lookup(-11866580 ^ -11602622));
                ExecuteCommand(StringTable.Lookup(374314569 ^ 374050177));
                ExecuteCommand(StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005532054));
                // An exception from this command is ignored and the next step still runs.
                try
                {
                    ExecuteCommand(StringTable.Lookup(2044680029 ^ 2044414857));
                }
                catch
                {
                }
                // Like the step above, this runs whether or not the previous command failed.
                try
                {
                    ExecuteCommand(StringTable.Lookup(1797080488 ^ 1796823192));
                }
                catch
                {
                }
                try
                {
                    // If the query returns a non-string, the cast throws InvalidCastException. If
                    // it returns null, the cast gives null and the Replace below throws
                    // NullReferenceException. The catch ignores both, and this step is skipped.
                    string scalar = (string)QueryScalar(StringTable.Lookup(-549711858 ^ -549974622));
                    // String.Replace swaps every occurrence, not just the first.
                    scalar = scalar.Replace(StringTable.Lookup(-381975925 >> 4 ^ -23615944), StringTable.Lookup(-380506184 - 1210569707 ^ -1590819331));
                    // The changed query result is placed between a looked-up prefix and suffix and
                    // run as a single command.
                    ExecuteCommand(StringTable.Lookup(-1228062940 + 965134725 ^ -262926525) + scalar + StringTable.Lookup(-1292197393 ^ -1291927647));
                }
                catch
                {
                }
                // This runs only if every step above finished or was caught. The finally block
                // then calls Close again.
                MainConnection.Close();
            }
            finally
            {
                // Runs on success and on failure, including when the connection was never opened
                // here.
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Has the same shape as RunScriptWithFallback but with its own target and commands. No
        /// step is guarded, so any failure skips the rest, while the backup already made stays in
        /// place.
        /// </summary>
        public static void RunScript()
        {
            string target = StringTable.Lookup(~-1800558093 ^ 1800816756);
            // Builds the folder the same way as in RunScriptWithFallback from a different target
            // and prefix, so target must again have at least 2 characters.
            string backupFolder = StringTable.Lookup(1876124041 ^ 1875943609) + target.Substring(0, target.Length - 2).Replace(StringTable.Lookup(-750728884 ^ 1004412117 ^ -392169681), "");
            try
            {
                // The backup comes first, so a backup failure stops the method before any command
                // runs.
                CreateBackupInFolder(BackupFolderKind.Upgrade, backupFolder);
                ValdaLor.Code.Utils.OpenConnection();
                // Only this command includes the target, placed between a looked-up prefix and
                // suffix. The commands after it are fixed texts.
                ExecuteCommand(StringTable.Lookup(158355826 ^ 158357144) + target + StringTable.Lookup(858704041 ^ 858589585));
                ExecuteCommand(StringTable.Lookup(-810616042 - 885720818 ^ -1696077138));
                ExecuteCommand(StringTable.Lookup(1511300783 ^ 1511046751));
                ExecuteCommand(StringTable.Lookup(691493367 ^ 691239849));
                ExecuteCommand(StringTable.Lookup(-576519863 ^ -576249301));
                ExecuteCommand(StringTable.Lookup(1783396402 ^ 1783127156));
                ExecuteCommand(StringTable.Lookup(-849624218 << 6 ^ 1458896170));
                ExecuteCommand(StringTable.Lookup(1807523496 ^ 1807268444));
                ExecuteCommand(StringTable.Lookup(1327501961 ^ 1327773673));
                ExecuteCommand(StringTable.Lookup(1360857649 ^ 1360602091));
                ExecuteCommand(StringTable.Lookup(-430918399 ^ 750405468 ^ -890316687));
                MainConnection.Close();
            }
            finally
            {
                // Runs even if the backup, the connection or any command throws, so the connection
                // is closed on every path out of the method.
                MainConnection.Close();
            }
        }
    }
}
