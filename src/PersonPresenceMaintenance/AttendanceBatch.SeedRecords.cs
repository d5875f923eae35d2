/*
 * Runs a fixed series of 52 database commands after writing a backup. Every literal text is
 * fetched from the string table through Text, using integer keys. The backup folder name is built
 * from one looked-up value, and that same value is spliced into the first command. Next come two
 * fixed commands, then one template filled in 49 times with a row id and per-row values. The
 * connection is closed in a finally block, so it is closed whether the run completes or a step
 * throws.
 */
namespace PersonPresenceMaintenance
{
	partial class AttendanceBatch : App.Database.DatabaseHelper
	{
		/// <summary>
		/// Every text this class uses passes through here to Resources2.StringTable.Lookup. Each
		/// key passed in is a constant integer expression that reduces to a single int before the
		/// lookup.
		/// </summary>
		private static string Text(int key)
		{
			return Resources2.StringTable.Lookup(key);
		}

		/// <summary>
		/// The steps must run in this order: backup, then open the connection, then the commands
		/// one after another. There is no catch, so any exception skips the remaining commands and
		/// reaches the caller after the finally block closes the connection.
		/// </summary>
		public static void SeedRecords()
		{
// This value is used twice: trimmed into the backup folder name on the next line, and concatenated
// into the first command.
var say=Text(-1153347414 ^ -1153263422);
// The folder name is a fixed prefix followed by the value above, with its last two characters
// dropped and every occurrence of a second entry removed. For a 10-character value, Substring
// keeps characters 0 through 7 before Replace runs. A value shorter than two characters makes
// Substring throw before any backup is attempted.
var folder=Text(unchecked(-133059626 + -240835125) ^ -374009711)+say.Substring(0,say.Length-2).Replace(Text(964503126 ^ 964429024),"");
try {
// The backup is taken before the connection is opened and before any command runs. If it throws,
// nothing is executed and only the finally block runs.
CreateBackupInFolder(BackupFolderKind.BeforeUpdate,folder);
ValdaLor.Code.Utils.OpenConnection();
// This command's text depends on the earlier value placed between two entries. The two commands
// after it are single table entries passed as they are.
ExecuteCommand(Text(2044680029 ^ 2044678327) + say + Text(1978091090 ^ 1977911146));
ExecuteCommand(Text(746483386 ^ 746432192));
ExecuteCommand(Text(2044680029 ^ 2044501045));
// One template serves all 49 rows. string.Format matches arguments to placeholders by index, so
// reordering the arguments in a call changes which value lands in which placeholder.
string cas =Text(162344199 ^ 162456117);
// Each row passes an id, two looked-up texts, a flag, a third text, a second flag, then false and
// 1, which are the same in every row. string.Format renders the flags as the words True and False,
// not as 1 or 0.
ExecuteCommand(string.Format(cas, 1, Text(1686784721 - 1052356544 ^ 634604033), Text(-819155823 ^ -1240794434 ^ 2032587553), false, Text(-104945618 - 1107714996 ^ -1212443292), true, false, 1));
ExecuteCommand(string.Format(cas, 2, Text(-1271501576 << 2 ^ -790994214), Text(unchecked(-696113402 - -692575843) ^ -3506073), false, Text(1168111894 >> 6 ^ 18198266), true, false, 1));
ExecuteCommand(string.Format(cas, 3, Text(unchecked(-(576519863)) ^ -576663549), Text(-707680340 ^ -707627314), true, Text(-849624218 << 6 ^ 1458768116), true, false, 1));
ExecuteCommand(string.Format(cas, 4, Text(374314569 ^ 374097857), Text(unchecked(-810616042 - 885720818) ^ -1696370390), true, Text(503590604 ^ 591637966 ^ 1027887786), true, false, 1));
// Here both varying flags are false. Across the 49 rows the second flag is true in 34 and false in
// 15.
ExecuteCommand(string.Format(cas, 5, Text(-810616042 - 885720818 ^ -1696586260), Text(-1228062940 + 965134725 ^ -262678157), false, Text(-2113049536 ^ -2112963150), false, false, 1));
ExecuteCommand(string.Format(cas, 6, Text(1910004535 << 6 ^ 1981095876), Text(1147614120 ^ 1147647654), true, Text(1310811713 >> 5 ^ 41081124), true, false, 1));
ExecuteCommand(string.Format(cas, 7, Text(-1691478827 >> 4 ^ -105827481), Text(-716389800 + -112435898 ^ -828794224), true, Text(-(1441010648) ^ -1441245310), true, false, 1));
ExecuteCommand(string.Format(cas, 8, Text(unchecked(-814538896 + -1069752709) ^ -1884541023), Text(-1359667473 ^ -350270671 ^ 1173016784), true, Text(~1591802442 ^ -1591945263), true, false, 1));
ExecuteCommand(string.Format(cas, 9, Text(-929966925 ^ -929954103), Text(-1278185686 ^ -1278154204), true, Text(-2113049536 ^ -2113056282), true, false, 1));
ExecuteCommand(string.Format(cas, 10, Text(162344199 ^ 162463627), Text(-492062120 >> 4 ^ -30840561), false, Text(unchecked(-696113402 - -692575843) ^ -3549255), true, false, 1));
ExecuteCommand(string.Format(cas, 11, Text(~1658311210 ^ -1658061007), Text(1876124041 ^ 1875948163), false, Text(1308560634 ^ 1308418018), false, false, 1));
ExecuteCommand(string.Format(cas, 12, Text(unchecked(-380506184 - 1210569707) ^ -1591097111), Text(-1754510981 ^ -1754293717), false, Text(651865786 ^ 651787370), true, false, 1));
ExecuteCommand(string.Format(cas, 13, Text(927664226 + -768301629 ^ 159153483), Text(1406176860 + -389432893 ^ 1016699333), false, Text(~-355483394 ^ 355724753), true, false, 1));
ExecuteCommand(string.Format(cas, 14, Text(-11866580 ^ -11977290), Text(-2069325192 ^ -2069149326), false, Text(1978091090 ^ 1978123100), false, false, 1));
ExecuteCommand(string.Format(cas, 15, Text(1508667372 ^ 1508883548), Text(unchecked(-716389800 + -112435898) ^ -828715884), false, Text(-846484689 ^ -846516703), false, false, 1));
ExecuteCommand(string.Format(cas, 16, Text(-1359667473 ^ -350270671 ^ 1172932120), Text(100863754 ^ 100719616), false, Text(746483386 ^ 746515380), false, false, 1));
ExecuteCommand(string.Format(cas, 17, Text(-349265428 >> 1 ^ -174789990), Text(162344199 ^ 162463245), false, Text(-1593856187 << 2 ^ -2080491494), false, false, 1));
ExecuteCommand(string.Format(cas, 18, Text(-1359667473 ^ -350270671 ^ 1172932100), Text(-11866580 ^ -11977434), false, Text(-122215347 ^ -122183357), false, false, 1));
ExecuteCommand(string.Format(cas, 19, Text(-197545311 ^ -197500583), Text(-401431549 ^ -401510383), false, Text(unchecked(-810616042 - 885720818) ^ -1696347774), true, false, 1));
ExecuteCommand(string.Format(cas, 20, Text(-1593856187 << 2 ^ -2080544452), Text(1783396402 ^ 1783606304), true, Text(-1060325396 ^ -1060149766), true, false, 1));
ExecuteCommand(string.Format(cas, 21, Text(691493367 ^ 691309989), Text(-430918399 ^ 750405468 ^ -890689969), false, Text(unchecked(-124909366 + 2041334243) ^ 1916371069), true, false, 1));
ExecuteCommand(string.Format(cas, 22, Text(-707680340 ^ -707628068), Text(unchecked(-(576519863)) ^ -576662557), false, Text(1228991782 ^ 1229144054), true, false, 1));
ExecuteCommand(string.Format(cas, 23, Text(-2069325192 ^ -2069147934), Text(1147614120 ^ 1147462258), false, Text(1712808650 ^ 1712631834), true, false, 1));
ExecuteCommand(string.Format(cas, 24, Text(unchecked(-124909366 + 2041334243) ^ 1916372587), Text(1482816939 << 5 ^ 205284912), false, Text(-401431549 ^ -401508653), true, false, 1));
ExecuteCommand(string.Format(cas, 25, Text(unchecked(-(857769538)) ^ -857952944), Text(-85738764 ^ -85956188), false, Text(-1568227802 >> 6 ^ -24524760), true, false, 1));
ExecuteCommand(string.Format(cas, 26, Text(-(1693002687) ^ -1693122207), Text(-104945618 - 1107714996 ^ -1212442966), true, Text(1511300783 ^ 1511476223), true, false, 1));
ExecuteCommand(string.Format(cas, 27, Text(1876124041 ^ 1875948779), Text(350225000 ^ 350474594), false, Text(2039091161 ^ 2039077453), false, false, 1));
ExecuteCommand(string.Format(cas, 28, Text(158355826 ^ 158565592), Text(~-573373620 ^ 573517753), false, Text(unchecked(393959177 - -1621719892) ^ 2015823439), false, false, 1));
ExecuteCommand(string.Format(cas, 29, Text(unchecked(-716389800 + -112435898) ^ -828716462), Text(-401431549 ^ -401509883), true, Text(-610078298 ^ -610195522), true, false, 1));
ExecuteCommand(string.Format(cas, 30, Text(100863754 ^ 100718906), Text(1406176860 + -389432893 ^ 1016699401), true, Text(-380506184 - 1210569707 ^ -1591095851), true, false, 1));
ExecuteCommand(string.Format(cas, 31, Text(1308560634 ^ 1308416662), Text(-492062120 >> 4 ^ -30840657), false, Text(unchecked(-867829271 + -1308678613) ^ 2118579206), false, false, 1));
// This row passes the same key for its third text as row 29, so both get that same value; they
// differ in id and in their other texts.
ExecuteCommand(string.Format(cas, 32, Text(1996865144 ^ 1996908790), Text(-1359667473 ^ -350270671 ^ 1172931544), true, Text(-610078298 ^ -610195522), true, false, 1));
ExecuteCommand(string.Format(cas, 33, Text(unchecked(393959177 - -1621719892) ^ 2015822997), Text(-8126844 ^ -8377198), true, Text(1807523496 ^ 1807698096), true, false, 1));
ExecuteCommand(string.Format(cas, 34, Text(1797080488 ^ 1797165740), Text(1783396402 ^ 1783606072), false, Text(unchecked(-867829271 + -1308678613) ^ 2118580016), false, false, 1));
ExecuteCommand(string.Format(cas, 35, Text(~1022621565 ^ -1022369862), Text(1318971171 + -2029881534 ^ -710679089), true, Text(-814538896 + -1069752709 ^ -1884541965), true, false, 1));
ExecuteCommand(string.Format(cas, 36, Text(-1545971126 ^ -1546023626), Text(1910004535 << 6 ^ 1981095894), true, Text(-2069325192 ^ -2069148576), true, false, 1));
ExecuteCommand(string.Format(cas, 37, Text(1168111894 >> 6 ^ 18196562), Text(-1278185686 ^ -1277969376), false, Text(1978091090 ^ 1977913730), false, false, 1));
ExecuteCommand(string.Format(cas, 38, Text(-(1200136604) ^ -1200322176), Text(393959177 - -1621719892 ^ 2015821881), true, Text(-162893259 ^ -162946003), true, false, 1));
ExecuteCommand(string.Format(cas, 39, Text(-(1693002687) ^ -1693119389), Text(1318971171 + -2029881534 ^ -710703005), true, Text(-879648677 ^ -199639470 ^ 1066125329), true, false, 1));
ExecuteCommand(string.Format(cas, 40, Text(unchecked(-697939460 + 2087301265) ^ 1389109977), Text(1275228544 << 4 ^ -1071330794), true, Text(-846484689 ^ -846693065), true, false, 1));
ExecuteCommand(string.Format(cas, 41, Text(-492062120 >> 4 ^ -30842067), Text(-1359667473 ^ -350270671 ^ 1172932308), false, Text(-85738764 ^ -85954842), false, false, 1));
// The second text here uses the same key as row 2, so those two rows share that value.
ExecuteCommand(string.Format(cas, 42, Text(1579218386 << 2 ^ 2021658618), Text(-696113402 - -692575843 ^ -3506073), true, Text(-810616042 - 885720818 ^ -1696584452), true, false, 1));
ExecuteCommand(string.Format(cas, 43, Text(1876124041 ^ 1875949935), Text(503590604 ^ 591637966 ^ 1027890138), true, Text(unchecked(1318971171 + -2029881534) ^ -710702979), true, false, 1));
ExecuteCommand(string.Format(cas, 44, Text(1406176860 + -389432893 ^ 1016697109), Text(-122215347 ^ -122356471), false, Text(-(857769538) ^ -857952328), true, false, 1));
ExecuteCommand(string.Format(cas, 45, Text(-1754510981 ^ -1754296285), Text(-122215347 ^ -122357945), false, Text(374314569 ^ 374096475), false, false, 1));
ExecuteCommand(string.Format(cas, 46, Text(1797080488 ^ 1797192174), Text(503590604 ^ 591637966 ^ 1028064780), false, Text(-1545971126 ^ -1545967636), true, false, 1));
ExecuteCommand(string.Format(cas, 47, Text(1552689959 ^ 1552937565), Text(27563423 ^ 27738509), false, Text(~1658311210 ^ -1658318733), true, false, 1));
ExecuteCommand(string.Format(cas, 48, Text(-1157458670 ^ -1157542734), Text(-122215347 ^ -122356235), false, Text(-846484689 ^ -846693079), true, false, 1));
// Ids are written out in each call and run from 1 to 49 in order. A new row needs its own call
// with the next number.
ExecuteCommand(string.Format(cas, 49, Text(-1568227802 >> 6 ^ -24526034), Text(-381975925 >> 4 ^ -24092272), false, Text(162344199 ^ 162460925), false, false, 1));
} finally {
// Runs whether the try block finishes or throws, including when the backup fails before the
// connection was opened.
MainConnection.Close();
}
		}
	}
}
