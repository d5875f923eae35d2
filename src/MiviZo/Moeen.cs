/*
 * Builds a list of dated rows, each with a running Remain balance and a three-way State, for one
 * id and/or group from an OleDb database. When the type initializes, the static SQL fragments are
 * joined into a list query and a balance query for each kind of software. GetList picks one pair
 * by ClubConfiguration.SelectedSoftware, wraps each in a format string, and fills the caller's
 * preDebt object with an opening balance. The reader loop then adds each row's amounts onto that
 * balance, so preDebt must be settled first. GetList opens the connection through Utils and closes
 * the reader and the main connection itself.
 */
namespace MiviZo
{
    using App.Config;
    using App.Database;
    using MiviZo.Properties;
    using ValdaLor.Classes;
    using ValdaLor.Code;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;

    /// <summary>
    /// Each instance is either one row read by GetList or the preDebt holder whose Remain and State
    /// carry the opening balance.
    /// </summary>
    public class Moeen : IEntity
    {
        private int id;
        private string name;
        private string docNo;
        private string desc;
        private string extraDesc;
        private double debtor;
        private string state;
        private double remain;
        private DateTime date;
        private double creditor;
        /// <summary>
        /// Eight sort options, each built from two strings looked up in the resource string table,
        /// all with the flag set to true.
        /// </summary>
        public static SortItem[] SortItems = unchecked(new SortItem[] { new SortItem(Resources2.StringTable.Lookup(-1737614412 ^ -1737924948), Resources2.StringTable.Lookup(~1792198824 ^ -1792089775), true), new SortItem(Resources2.StringTable.Lookup(-104945618 - 1107714996 ^ -1212278904), Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30840657), true), new SortItem(Resources2.StringTable.Lookup(2110446498 + 1761194998 ^ -423437356), Resources2.StringTable.Lookup(-401431549 ^ -401280935), true), new SortItem(Resources2.StringTable.Lookup(1308560634 ^ 1308186864), Resources2.StringTable.Lookup(964503126 ^ 964391462), true), new SortItem(Resources2.StringTable.Lookup(950988412 ^ 950581844), Resources2.StringTable.Lookup(-197545311 ^ -197138725), true), new SortItem(Resources2.StringTable.Lookup(-2113049536 ^ -2113193860), Resources2.StringTable.Lookup(-1157458670 ^ -1157316214), true), new SortItem(Resources2.StringTable.Lookup(-1275435421 ^ -1275317543), Resources2.StringTable.Lookup(834309398 + 624135758 ^ 1458065324), true), new SortItem(Resources2.StringTable.Lookup(691493367 ^ 691080481), Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1173094712), true) });
        /// <summary>
        /// These fragments feed the composed *Sql fields below. Static initializers run in textual
        /// order, so each part must stay declared above the field that joins it. Otherwise it is
        /// still null at that point and adds nothing to the query.
        /// </summary>
        private static string listPart1 = Resources2.StringTable.Lookup(-455842963 ^ -455326233);
        private static string balancePart1 = Resources2.StringTable.Lookup(27563423 ^ 28097969);
        private static string listPart2 = Resources2.StringTable.Lookup(285853393 ^ 285339147);
        private static string balancePart2 = Resources2.StringTable.Lookup(162344199 ^ 161810333);
        private static string listPart3 = Resources2.StringTable.Lookup(929713610 ^ 929195658);
        private static string balancePart3 = Resources2.StringTable.Lookup(106917611 ^ 106381827);
        private static string listPart4 = Resources2.StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -4052767);
        private static string balancePart4 = Resources2.StringTable.Lookup(-113834527 ^ -113300767);
        private static string clubListPart6 = Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791569286);
        private static string clubBalancePart6 = Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981742334);
        private static string clubListPart5 = Resources2.StringTable.Lookup(158355826 ^ 158883970);
        private static string clubBalancePart5 = Resources2.StringTable.Lookup(2044680029 ^ 2044158919);
        private static string gameClubListPart3 = Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174102808);
        private static string gameClubBalancePart3 = Resources2.StringTable.Lookup(162344199 ^ 161815231);
        /// <summary>
        /// The club list query is list parts 1 to 4 followed by the club-specific parts 5 and 6,
        /// with a looked-up separator string between each pair.
        /// </summary>
        private static string clubListSql = (((((((((listPart1 + Resources2.StringTable.Lookup(651865786 ^ 651761482)) + listPart2) + Resources2.StringTable.Lookup(1712808650 ^ 1712642874)) + listPart3) + Resources2.StringTable.Lookup(~1658311210 ^ -1658088411)) + listPart4) + Resources2.StringTable.Lookup(-610078298 ^ -610187178)) + clubListPart5) + Resources2.StringTable.Lookup(1712808650 ^ 1712642874)) + clubListPart6;
        private static string chargeListPart5 = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239978325);
        private static string chargeBalancePart5 = Resources2.StringTable.Lookup(964503126 ^ 963975192);
        private static string chargeListPart6 = Resources2.StringTable.Lookup(-1111394284 ^ -1110886180);
        private static string chargeBalancePart6 = Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981713230);
        /// <summary>
        /// Same shape as the club queries, but the balance parts 1 to 4 end with the
        /// charge-specific balance parts 5 and 6.
        /// </summary>
        private static string chargeBalanceSql = unchecked(((((((((((balancePart1 + Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791016944)) + balancePart2) + Resources2.StringTable.Lookup(-1785684659 + -486603352 ^ 2022447877)) + balancePart3) + Resources2.StringTable.Lookup(1686784721 - 1052356544 ^ 634594017)) + balancePart4) + Resources2.StringTable.Lookup(1511300783 ^ 1511466847)) + chargeBalancePart5) + Resources2.StringTable.Lookup(-1111394284 ^ -1111309852)) + chargeBalancePart6));
        private static string clubBalanceSql = (((((((((balancePart1 + Resources2.StringTable.Lookup(-846484689 ^ -846720289)) + balancePart2) + Resources2.StringTable.Lookup(-610078298 ^ -610187178)) + balancePart3) + Resources2.StringTable.Lookup(-1261680216 ^ -1261440936)) + balancePart4) + Resources2.StringTable.Lookup(52893516 ^ 52735676)) + clubBalancePart5) + Resources2.StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016721903)) + clubBalancePart6;
        /// <summary>
        /// The game-club queries join only parts 3 and 4 with the game-club part 3, so they are
        /// shorter than the club and charge ones.
        /// </summary>
        private static string gameClubListSql = (((listPart3 + Resources2.StringTable.Lookup(-1545971126 ^ -1546001478)) + listPart4) + Resources2.StringTable.Lookup(-428451128 ^ -428481736)) + gameClubListPart3;
        private static string chargeListSql = (((((((((listPart1 + Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24534264)) + listPart2) + Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392336279)) + listPart3) + Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021682872)) + listPart4) + Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890680403)) + chargeListPart5) + Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30866859)) + chargeListPart6;
        private static string gameClubBalanceSql = (((balancePart3 + Resources2.StringTable.Lookup(950988412 ^ 950884236)) + balancePart4) + Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148698119)) + gameClubBalancePart3;
        /// <summary>
        /// Used as format strings in GetList, with the chosen balance or list SQL as the single
        /// argument.
        /// </summary>
        private static string balanceQueryFormat = Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710539189);
        private static string listQueryFormat = Resources2.StringTable.Lookup(-846484689 ^ -847016057);
        public int ID
        {
            get => 
                this.id;
            set => 
                this.id = value;
        }
        public string Name
        {
            get => 
                this.name;
            set => 
                this.name = value;
        }
        public DateTime Date
        {
            get => 
                this.date;
            set => 
                this.date = value;
        }
        public string DocNo
        {
            get => 
                this.docNo;
            set => 
                this.docNo = value;
        }
        public string Desc
        {
            get => 
                this.desc;
            set => 
                this.desc = value;
        }
        public string ExtraDesc
        {
            get => 
                this.extraDesc;
            set => 
                this.extraDesc = value;
        }
        public double Creditor
        {
            get => 
                this.creditor;
            set => 
                this.creditor = value;
        }
        public double Debtor
        {
            get => 
                this.debtor;
            set => 
                this.debtor = value;
        }
        public string State
        {
            get => 
                this.state;
            set => 
                this.state = value;
        }
        public double Remain
        {
            get => 
                this.remain;
            set => 
                this.remain = value;
        }
        public Moeen()
        {
        }

        /// <summary>
        /// Assigns through the properties, which only store the values.
        /// </summary>
        public Moeen(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        /// <summary>
        /// preDebt is changed in place, never replaced, and must be non-null on every path because
        /// its Remain seeds the running total. from and to are passed to the date command; from
        /// also bounds the opening-balance query when id is given. The result keeps the reader's
        /// row order.
        /// </summary>
        public static List<Moeen> GetList(int? id, int? groupID, ref Moeen preDebt, DateTime? from, DateTime? to)
        {
            List<Moeen> list = new List<Moeen>();
            string str = "";
            string str2 = "";
            Constants.Softwares software = ClubConfiguration.SelectedSoftware;
            // Club, Academy and Fitness use the club pair. GameClub and the
            // Charge/Apartment/Building group each have their own pair. Any other software leaves
            // both strings empty, so only the format text itself is run.
            if ((software != Constants.Softwares.Club) && ((software != Constants.Softwares.Academy) && (software != Constants.Softwares.Fitness)))
            {
                if (software == Constants.Softwares.GameClub)
                {
                    str = gameClubBalanceSql;
                    str2 = gameClubListSql;
                }
                else if (((software == Constants.Softwares.Charge) || (software == Constants.Softwares.Apartment)) || (software == Constants.Softwares.Building))
                {
                    str = chargeBalanceSql;
                    str2 = chargeListSql;
                }
            }
            else
            {
                // The opening balance is reset only in this branch. For other software with no id,
                // the caller's existing Remain seeds the running total unchanged.
                preDebt.Remain = 0.0;
                str = clubBalanceSql;
                str2 = clubListSql;
            }
            str2 = string.Format(listQueryFormat, str2);
            str = string.Format(balanceQueryFormat, str);
            Utils.OpenConnection();
            // The opening balance is computed only for a single id. Without one, the list is only
            // filtered by group and dates.
            if (id.HasValue)
            {
                // Interim state. It is always overwritten by the classification below.
                preDebt.State = Resources2.StringTable.Lookup(-1693002687 ^ -1693001183);
                Moeen local = preDebt;
                string outStr = Resources2.StringTable.Lookup(158355826 ^ 158888628);
                int? nullable = id;
                // The negated scalar overwrites Remain, including the reset above. The unboxing
                // cast needs the query to return a boxed double; any other result type or DBNull
                // throws.
                local.Remain = -(double) DatabaseHelper.QueryScalar(outStr + nullable.ToString());
                // With a start date, the balance query is limited to this id and the from
                // parameter, and its result is added. For example, a scalar of 300 gives Remain
                // -300, and a balance result of 120 then makes it -180.
                if (from.HasValue)
                {
                    str = ((str + Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1388830375)) + id.Value) + Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148335013);
                    OleDbCommand command = new OleDbCommand(str, DatabaseHelper.MainConnection);
                    string parameterName = Resources2.StringTable.Lookup(-576519863 ^ -576368127);
                    DateTime? nullable2 = from;
                    // Only the date part is bound, so a from value of 14:30 binds midnight of that
                    // day.
                    DateTime date = nullable2.Value.Date;
                    command.Parameters.AddWithValue(parameterName, date);
                    preDebt.Remain += (double) command.ExecuteScalar();
                }
                // Any magnitude under 1.0 counts as the first state whatever its sign, e.g. -0.6.
                // Otherwise the sign picks between the other two states.
                if (Math.Abs(preDebt.Remain) < 1.0)
                {
                    preDebt.State = Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148849559);
                }
                else if (preDebt.Remain < 0.0)
                {
                    preDebt.State = Resources2.StringTable.Lookup(~1658311210 ^ -1657897287);
                }
                else
                {
                    preDebt.State = Resources2.StringTable.Lookup(1996865144 ^ 1996746016);
                }
            }
            // The group and id filters are each added only when their value is present; when null
            // they add an empty string, and both can apply together. The values are int, so they
            // are appended as plain digits.
            str2 = ((str2 + Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18478386)) + (!groupID.HasValue ? "" : ((Resources2.StringTable.Lookup(1327501961 ^ 1327922629) + groupID.Value) + Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071401034)))) + (!id.HasValue ? "" : ((Resources2.StringTable.Lookup(-1737614412 ^ -1737984826) + id.Value) + Resources2.StringTable.Lookup(-1693002687 ^ -1693287433)));
            str2 = str2 + Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158829145);
            // The finished list query goes to Utils.GetDateCmd together with a looked-up name and
            // the from/to bounds. That call produces the command actually run.
            OleDbCommand dateCmd = Utils.GetDateCmd(str2, Resources2.StringTable.Lookup(-1441010648 ^ -1440890918), from, to);
            OleDbDataReader reader = dateCmd.ExecuteReader();
            // The running total starts at the opening balance, so each row's Remain includes
            // everything before the first listed row.
            double num = preDebt.Remain;
            while (reader.Read())
            {
                Moeen item = new Moeen {
                    ID = (int) reader[Resources2.StringTable.Lookup(1209383756 ^ 1209405286)],
                    Name = reader[Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118280460)].ToString(),
                    Date = (DateTime) reader[Resources2.StringTable.Lookup(84131511 ^ 84274501)],
                    DocNo = reader[Resources2.StringTable.Lookup(1876124041 ^ 1876243849)].ToString(),
                    Desc = reader[Resources2.StringTable.Lookup(-428451128 ^ -428863806)].ToString(),
                    ExtraDesc = reader[Resources2.StringTable.Lookup(1681624609 ^ 1681775161)].ToString(),
                    Creditor = (double) reader[Resources2.StringTable.Lookup(1978091090 ^ 1977684602)],
                    Debtor = (double) reader[Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82080774)],
                    State = Resources2.StringTable.Lookup(-707680340 ^ -707679796)
                };
                // Adds the first looked-up column and subtracts the second. For example, num -180
                // with values 200 and 50 becomes -30. Both columns must hold doubles or the casts
                // throw.
                num += ((double) reader[Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976191942)]) - ((double) reader[Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032140819)]);
                item.Remain = num;
                // The same three-way split as the opening balance, applied to the running total
                // after this row.
                if (Math.Abs(num) < 1.0)
                {
                    item.State = Resources2.StringTable.Lookup(-1693002687 ^ -1693001183);
                }
                else if (num < 0.0)
                {
                    item.State = Resources2.StringTable.Lookup(52893516 ^ 52511776);
                }
                else
                {
                    item.State = Resources2.StringTable.Lookup(1310811713 >> 5 ^ 41375850);
                }
                list.Add(item);
            }
            // The reader is closed before the connection it reads from.
            reader.Close();
            // Closes DatabaseHelper.MainConnection, which the balance command above also ran on.
            // The caller gets back only the filled list and the changed preDebt.
            DatabaseHelper.MainConnection.Close();
            return list;
        }
    }
}
