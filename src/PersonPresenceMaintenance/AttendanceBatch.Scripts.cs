/*
 * Runs fixed sequences of commands through DatabaseHelper.ExecuteCommand, with every command text
 * or piece of text coming from StringTable.Lookup under a constant integer key. WriteBanner and
 * WriteSeparators only issue their lists in order. The four Run methods share one pattern. Each
 * looks up a name and derives a backup connection string from it, then backs up into the MySql
 * backup folder and opens the shared connection. It then runs a command wrapped around the name,
 * followed by further fixed commands, and closes DatabaseHelper.MainConnection in a finally block.
 */
using System;
using App.Database;
using ValdaLor.Code;
using Resources2;

namespace PersonPresenceMaintenance
{
	internal partial class AttendanceBatch : DatabaseHelper
	{
		/// <summary>
		/// Issues its lookups one after another, each as a separate ExecuteCommand call in the
		/// order shown. Nothing here catches exceptions, so one failing call stops every call after
		/// it.
		/// </summary>
		public static void WriteBanner()
		{
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(1250356520 ^ 1250066622));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1545971126 ^ -1545717886));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1266819133 << 1 ^ 1761595780));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1060325396 ^ -1060578856));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884580989));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-849624218 << 6 ^ 1458878224));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(1760833562 ^ 1760583386));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -223176821));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(651865786 ^ 652132746));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(~-573373620 ^ 573084653));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-492062120 >> 4 ^ -30485449));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-595408859 >> 2 ^ -148578879));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1720270940 << 5 ^ 785619826));
		}
		/// <summary>
		/// Same shape as WriteBanner, with its own longer list of keys. This method neither opens
		/// nor closes a connection itself.
		/// </summary>
		public static void WriteSeparators()
		{
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005504438));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(1147614120 ^ 1147355944));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1266819133 << 1 ^ 1761595234));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005504234));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859044059));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(100863754 ^ 101154058));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1275435421 ^ -1275194363));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(27563423 ^ 27322193));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(285853393 ^ 286111203));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(1482816939 << 5 ^ 205244142));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828543900));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-259600274 << 6 ^ 565211100));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-2113049536 ^ -2113333114));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-183091928 >> 3 ^ -22629745));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(950988412 ^ 950705136));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1691478827 >> 4 ^ -105474885));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1153347414 ^ -1153095946));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1545971126 ^ -1545720694));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859045461));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(1360857649 ^ 1360625085));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-113834527 ^ -114068981));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1275435421 ^ -1275191757));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(1327501961 ^ 1327786535));
			DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1446505253 ^ -1446220329));
		}
		public static void RunCreateScript()
		{
			// The looked-up name is used twice: in full as the middle of the first command, and
			// trimmed as the tail of the backup connection string.
			string dbName = StringTable.Lookup(84131511 ^ 84395997);
			// Drops the last two characters of the name, then removes every occurrence of a second
			// looked-up text, before appending the result to the prefix. For example, a
			// 10-character name keeps its first 8 characters. A name shorter than two characters
			// makes Substring throw ArgumentOutOfRangeException before the try block is entered.
			string sqlConn = StringTable.Lookup(unchecked(-(-585647274)) ^ 585860506) +
				dbName.Substring(0, dbName.Length - 2)
					.Replace(StringTable.Lookup(950988412 ^ 951045322), "");

			// The try starts before the backup, so the close in finally runs even when the backup
			// or OpenConnection throws.
			try
			{
				// The backup is taken before the connection is opened and before any command runs.
				DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.MySql, sqlConn);
				Utils.OpenConnection();

				// Builds the first command by placing the name between two looked-up pieces. The
				// commands after it run on the same open connection in the order written.
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-183091928 >> 3 ^ -22888369) +
					dbName + StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011422138));

				DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489487991));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1726218022 ^ -1726448950));
			}
			finally
			{
				// Closing in finally ends the shared connection whether the commands succeed or
				// throw. Exceptions still reach the caller because there is no catch.
				DatabaseHelper.MainConnection.Close();
			}
		}
		/// <summary>
		/// Same steps as RunCreateScript with its own keys: name, trimmed backup connection string,
		/// backup, open, one wrapped command, then one further fixed command.
		/// </summary>
		public static void RunDropScript()
		{
			string dbName = StringTable.Lookup(374314569 ^ 374074563);
			string sqlConn = StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005803164) +
				dbName.Substring(0, dbName.Length - 2)
					.Replace(StringTable.Lookup(-1359667473 ^ -350270671 ^ 1173059432), "");

			try
			{
				DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.MySql, sqlConn);
				Utils.OpenConnection();
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884292607) +
					dbName + StringTable.Lookup(1275228544 << 4 ^ -1071326920));

				DatabaseHelper.ExecuteCommand(StringTable.Lookup(2039091161 ^ 2039379269));
			}
			finally
			{

				DatabaseHelper.MainConnection.Close();
			}
		}
		/// <summary>
		/// Same pattern, with nine fixed commands after the wrapped one. No transaction is used, so
		/// a failure partway leaves the earlier commands already executed; only the close is
		/// guaranteed.
		/// </summary>
		public static void RunUpgradeScript()
		{
			string dbName = StringTable.Lookup(1797080488 ^ 1796816562);
			string sqlConn = StringTable.Lookup(-197545311 ^ -197495919) +
				dbName.Substring(0, dbName.Length - 2)
					.Replace(StringTable.Lookup(~-573373620 ^ 573431301), "");

			try
			{
				DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.MySql, sqlConn);
				Utils.OpenConnection();

				DatabaseHelper.ExecuteCommand(StringTable.Lookup(~-1800558093 ^ 1800557030) +
					dbName + StringTable.Lookup(1996865144 ^ 1996914496));

				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1754510981 ^ -1754779049));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-455842963 ^ -456124183));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212399702));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(1250356520 ^ 1250070660));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(929713610 ^ 929968778));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(1168111894 >> 6 ^ 18022184));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1292197393 ^ -1291967949));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-197545311 ^ -197314779));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1726218022 ^ -1726446026));
			}
			finally
			{
				DatabaseHelper.MainConnection.Close();
			}
		}
		/// <summary>
		/// Same pattern, with three fixed commands after the wrapped one.
		/// </summary>
		public static void RunUpdateScript()
		{
			string dbName = StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710617577);
			string sqlConn = StringTable.Lookup(1996865144 ^ 1996914504) +
				dbName.Substring(0, dbName.Length - 2)
					.Replace(StringTable.Lookup(~1792198824 ^ -1792272927), "");

			try
			{
				DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.MySql, sqlConn);
				Utils.OpenConnection();

				DatabaseHelper.ExecuteCommand(StringTable.Lookup(1712808650 ^ 1712809248) +
					dbName + StringTable.Lookup(929713610 ^ 929664242));

				DatabaseHelper.ExecuteCommand(StringTable.Lookup(-1593856187 << 2 ^ -2080754288));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(1168111894 >> 6 ^ 18020002));
				DatabaseHelper.ExecuteCommand(StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710617865));
			}
			finally
			{
				DatabaseHelper.MainConnection.Close();
			}
		}
		/// <summary>
		/// Holds one row's values as public mutable fields. ExpiresOn and ReviewedOn are nullable,
		/// so a row can lack those dates. CreatedOn always holds a value, DateTime.MinValue if
		/// never assigned.
		/// </summary>
		class RecordRow
		{
			public int ItemId;
			public string ItemName;
			public double Weight;
			public DateTime? ExpiresOn;
			public int Units;
			public int Priority;
			public int Slots;
			public double Ratio;
			public DateTime? ReviewedOn;
			public DateTime CreatedOn;
		}
		/// <summary>
		/// Groups two integer indexes with a total and a label; the integers default to 0 and Label
		/// to null until set.
		/// </summary>
		class CodeRecord
		{
			public int FirstIndex;
			public int SecondIndex;
			public int Total;
			public string Label;
		}
	}
}
