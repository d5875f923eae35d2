/*
 * Builds a list of account rows from the database, each carrying debit and credit amounts and a
 * running remaining balance with a label chosen by the sign of that balance. GetList picks one of
 * three pairs of prebuilt command texts according to ClubConfiguration.SelectedSoftware, or none,
 * and wraps each in a format template. Before reading rows it can compute an opening balance into
 * the caller's preDebt object. That opening balance seeds the running total that every row adds
 * to, so each row's Remain depends on the order the reader returns rows. The command texts are
 * assembled once in static fields from looked-up fragments.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Classes.Constants;

using App.Config;
using App.Database;
using Resources2;

namespace MiviZo
{
    /// <summary>
    /// Holds one result row. ID and the descriptive fields come from the reader, Creditor and
    /// Debtor hold the amounts, and Remain and State are computed by GetList.
    /// </summary>
    public class MoeenHesab : IEntity
    {
        #region Properties
        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string DocNo { get; set; }
        public string Desc { get; set; }
        public string ExtraDesc { get; set; }
        public double Creditor { get; set; }
        public double Debtor { get; set; }
        public string State { get; set; }
        /// <summary>
        /// Running balance through this row, not this row's own amount; GetList sets it
        /// cumulatively, starting from the opening balance.
        /// </summary>
        public double Remain { get; set; }
        #endregion Properties

        #region Methods

        public MoeenHesab() { }
        /// <summary>
        /// Fills only ID and Name. The amounts stay 0, Date stays DateTime.MinValue and the other
        /// strings stay null.
        /// </summary>
        public MoeenHesab(int id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// preDebt is read to start the running total whatever id is, so the caller must pass a
        /// non-null object; it is written to only when id has a value. computepreDebt only has an
        /// effect together with an id. A null id also leaves the row query without its id filter.
        /// </summary>
        public static List<MoeenHesab> GetList(int? id,bool computepreDebt, ref MoeenHesab preDebt, DateTime? from, DateTime? to)
        {
            List<MoeenHesab> l = new List<MoeenHesab>();
            string purchase = "";
            string Manueal = "";
            // Queue, Factor, AS and any other value leave both texts empty, so the templates below
            // get an empty string inserted.
            switch (ClubConfiguration.SelectedSoftware)
            {
                case ValdaLor.Classes.Constants.Softwares.Club:
                case ValdaLor.Classes.Constants.Softwares.Academy:
                case ValdaLor.Classes.Constants.Softwares.Fitness:
                    purchase = Com_purchase;
                    Manueal = Com_manueal;
                    break;
                case ValdaLor.Classes.Constants.Softwares.GameClub:
                    purchase = Com_purchaseGame;
                    Manueal = Com_manuealGame;
                    break;
                case ValdaLor.Classes.Constants.Softwares.Charge:
                case ValdaLor.Classes.Constants.Softwares.Apartment:
                case ValdaLor.Classes.Constants.Softwares.Building:
                    purchase = Com_purchaseCharge;
                    Manueal = Com_manuealCharge;
                    break;
                case ValdaLor.Classes.Constants.Softwares.Queue:
                    break;
                case ValdaLor.Classes.Constants.Softwares.Factor:
                    break;
                case ValdaLor.Classes.Constants.Softwares.AS:
                    break;
                default:
                    break;
            }

            // string.Format puts the chosen text into each template's format item; the two results
            // are the base texts used below.
            Manueal=string.Format(Com_manuealField, Manueal);
            purchase = string.Format(Com_purchaseField, purchase);

            // The close at the end is on DatabaseHelper.MainConnection, which the pre-balance
            // command below also uses directly.
            Utils.OpenConnection();

            if (id != null)
            {
                // Default label, kept when the balance is exactly zero or when computepreDebt is
                // false.
                preDebt.State = StringTable.Lookup(-576519863 ^ -576516311);
                if (computepreDebt)
                {
                    // Opening balance comes from a scalar query formatted with the id. The
                    // (double) unboxing needs a double result, so a null or DBNull result throws
                    // instead of giving zero.
                    preDebt.Remain = (double)DatabaseHelper.QueryScalar(string.Format(StringTable.Lookup(-1754510981 ^ -1754653699), id));
                    //محاسبه باقی مانده
                    if (from != null)
                    {
                        // Only when there is a start date is the purchase text extended with an id
                        // filter and run, and its total is added to the opening balance. Without
                        // from, the opening balance is just the first query's result.
                        purchase += string.Format(StringTable.Lookup(-1737614412 ^ -1737995956), id.Value);
                        OleDbCommand preSts = new OleDbCommand(purchase,DatabaseHelper.MainConnection);
                        // OleDb binds parameters by position, not by name, so this single value
                        // fills the first placeholder in the purchase text; only the date part of
                        // from is passed.
                        preSts.Parameters.AddWithValue(StringTable.Lookup(-113834527 ^ -114207063), from.Value.Date);
                        preDebt.Remain +=(double)preSts.ExecuteScalar();
                    }
                    // The sign picks the label. For example, Remain 250 takes the positive label,
                    // -40 the negative one, and 0 keeps the default set above.
                    if (preDebt.Remain > 0)
                    {
                        preDebt.State = StringTable.Lookup(-113834527 ^ -114207047);
                    }
                    else if (preDebt.Remain < 0)
                    {
                        preDebt.State = StringTable.Lookup(1508667372 ^ 1508523136);
                    }

                }
            }

            // The row query uses only the manual text; the purchase text feeds the opening balance
            // alone. With id null no id filter is appended, so rows are not limited to one id.
            string com = Manueal;
            com += StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -374308131);
            com += id == null ? "" : string.Format(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976192098), id.Value);
            com += StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -223302983);

            // from and to go to Utils.GetDateCmd together with com and a looked-up string, and the
            // returned command is run as a reader.
            OleDbCommand cmd = Utils.GetDateCmd(com, StringTable.Lookup(1482816939 << 5 ^ 205121170), from, to);

            OleDbDataReader r = cmd.ExecuteReader();

            // The running total starts at preDebt.Remain, which is whatever the caller left there
            // when no opening balance was computed.
            double _rem = preDebt.Remain;
            while (r.Read())
            {

                // Each column is cast directly, so a DBNull in ID, Date or either amount column
                // throws InvalidCastException.
                MoeenHesab i = new MoeenHesab()
                {
                    ID = (int)r[StringTable.Lookup(-879648677 ^ -199639470 ^ 1066264565)],
                    Name = r[StringTable.Lookup(-1278185686 ^ -1277788996)].ToString(),
                    Date = (DateTime)r[StringTable.Lookup(-1060325396 ^ -1060445154)],
                    DocNo = r[StringTable.Lookup(-11866580 ^ -11748820)].ToString(),
                    Desc = r[StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022307583)].ToString(),
                    ExtraDesc = r[StringTable.Lookup(1876124041 ^ 1876243857)].ToString(),
                    Creditor = (double)r[StringTable.Lookup(-428451128 ^ -428863776)],
                    Debtor = (double)r[StringTable.Lookup(-750728884 ^ 1004412117 ^ -392658523)],
                    State = StringTable.Lookup(27563423 ^ 27565055)
                };

                // Each row adds the difference of two numeric columns to the total. For example,
                // an opening balance of 100 with a row difference of +50 gives Remain 150 and the
                // positive label; a following row of -200 gives -50 and the negative label.
                _rem += (double)r[StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423437392)] - (double)r[StringTable.Lookup(1807523496 ^ 1807403668)];
                i.Remain = _rem;
                if (_rem > 0)
                {
                    i.State = StringTable.Lookup(~1658311210 ^ -1657897331);
                }
                else if (_rem < 0)
                {
                    i.State = StringTable.Lookup(-197545311 ^ -197140019);
                }
                l.Add(i);
            }

            // The reader is closed before the connection it reads from.
            r.Close();
            DatabaseHelper.MainConnection.Close();

            return l;
        }

        /// <summary>
        /// Eight entries, each built from two looked-up strings and true; GetList does not read
        /// them.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem(StringTable.Lookup(1250356520 ^ 1249967806),StringTable.Lookup(52893516 ^ 52741466),true),
            new SortItem(StringTable.Lookup((2031975690 + -1789757981) ^ 241803551),StringTable.Lookup(-8126844 ^ -8376946),true),
            new SortItem(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976191906),StringTable.Lookup((1721140024 - 1944029627) ^ -223302361),true),
            new SortItem(StringTable.Lookup(-1446505253 ^ -1446100783),StringTable.Lookup(1228991782 ^ 1229371734),true),
            new SortItem(StringTable.Lookup(-1693002687 ^ -1693417367),StringTable.Lookup(1396360715 ^ 1396478577),true),
            new SortItem(StringTable.Lookup(858704041 ^ 858299541),StringTable.Lookup(~1792198824 ^ -1792318513),true),
            new SortItem(StringTable.Lookup(-879648677 ^ -199639470 ^ 1066289843),StringTable.Lookup(1681624609 ^ 1681775337),true),
            new SortItem(StringTable.Lookup(106917611 ^ 106510909),StringTable.Lookup(~1658311210 ^ -1657898701),true),
        };

        #endregion Methods

        #region Fields
        /// <summary>
        /// Templates and fragments for the command texts. Static initializers run in textual order,
        /// so these must stay above the Concat fields below. If they were moved after them, they
        /// would still be null when read, and string.Concat would silently treat them as empty.
        /// </summary>
        private static string Com_manuealField = StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032141093);
        private static string Com_purchaseField = StringTable.Lookup(1250356520 ^ 1249950470);
        private static string Com_manuealHead = StringTable.Lookup(1996865144 ^ 1996745040);
        private static string Com_purchaseHead = StringTable.Lookup(691493367 ^ 691077131);
        private static string Com_manuealSource = StringTable.Lookup(1996865144 ^ 1996743890);
        private static string Com_purchaseSource = StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976189612);
        private static string Com_manuealGamePart = StringTable.Lookup(896373834 ^ 896256384);
        private static string Com_purchaseGamePart = StringTable.Lookup(350225000 ^ 350642722);
        private static string Com_manuealClubPart = StringTable.Lookup(~-1800558093 ^ 1800681214);
        private static string Com_purchaseClubPart = StringTable.Lookup(-1278185686 ^ -1277817752);
        private static string Com_manuealChargePart1 = StringTable.Lookup(~1658311210 ^ -1657909735);
        private static string Com_purchaseChargePart1 = StringTable.Lookup(1250356520 ^ 1249938292);
        private static string Com_manuealChargePart2 = StringTable.Lookup(-1060325396 ^ -1060450056);
        private static string Com_purchaseChargePart2 = StringTable.Lookup((-1568227802 >> 6) ^ -24349806);
        private static string Com_manuealFilter = StringTable.Lookup(-1737614412 ^ -1737985458);
        private static string Com_purchaseFilter = StringTable.Lookup(503590604 ^ 591637966 ^ 1027729604);
        private static string Com_manuealTail = StringTable.Lookup(106917611 ^ 106496635);
        private static string Com_purchaseTail = StringTable.Lookup(-113834527 ^ -114201667);
        /// <summary>
        /// Text for Club, Academy and Fitness: head, source, club part, filter and tail fragments
        /// joined with looked-up separators.
        /// </summary>
        private static string Com_manueal = string.Concat(new string[]
        {
            Com_manuealHead, StringTable.Lookup(-929966925 ^ -929927869),
            Com_manuealSource, StringTable.Lookup(1981910893 ^ -457746420 ^ -1835700591),
            Com_manuealClubPart, StringTable.Lookup((594742422 - 1196792252) ^ -601961686),
            Com_manuealFilter, StringTable.Lookup(-707680340 ^ -707649956),
            Com_manuealTail
        });
        /// <summary>
        /// Purchase counterpart of Com_manueal, built the same way from the purchase fragments.
        /// </summary>
        private static string Com_purchase = string.Concat(new string[]
        {
            Com_purchaseHead, StringTable.Lookup((47368935 << 5) ^ 1515906320),
            Com_purchaseSource, StringTable.Lookup(896373834 ^ 896413114),
            Com_purchaseClubPart, StringTable.Lookup(2044680029 ^ 2044522157),
            Com_purchaseFilter, StringTable.Lookup(1760833562 ^ 1761053162),
            Com_purchaseTail
        });
        /// <summary>
        /// The game variant inserts the game part before the club part and is otherwise laid out
        /// like Com_manueal.
        /// </summary>
        private static string Com_manuealGame = string.Concat(new string[]
        {
            Com_manuealHead, StringTable.Lookup(2044680029 ^ 2044522157),
            Com_manuealSource, StringTable.Lookup(1396360715 ^ 1396277243),
            Com_manuealGamePart, StringTable.Lookup((1275228544 << 4) ^ -1071341072),
            Com_manuealClubPart, StringTable.Lookup(1308560634 ^ 1308407050),
            Com_manuealFilter, StringTable.Lookup(691493367 ^ 691331079),
            Com_manuealTail
        });
        private static string Com_purchaseGame = string.Concat(new string[]
        {
            Com_purchaseHead, StringTable.Lookup(-1545971126 ^ -1546001478),
            Com_purchaseSource, StringTable.Lookup(1810673738 ^ 1810827706),
            Com_purchaseGamePart, StringTable.Lookup(-1292197393 ^ -1292298209),
            Com_purchaseClubPart, StringTable.Lookup((-1593856187 << 2) ^ -2080570140),
            Com_purchaseFilter, StringTable.Lookup(1712808650 ^ 1712642874),
            Com_purchaseTail
        });
        /// <summary>
        /// The variant for Charge, Apartment and Building puts the two charge parts where the other
        /// variants have the club part.
        /// </summary>
        private static string Com_manuealCharge = string.Concat(new string[]
        {
            Com_manuealHead, StringTable.Lookup(-455842963 ^ -455615843),
            Com_manuealSource, StringTable.Lookup((-696113402 - -692575843) ^ -3556199),
            Com_manuealChargePart1, StringTable.Lookup(1712808650 ^ 1712642874),
            Com_manuealChargePart2, StringTable.Lookup((927664226 + -768301629) ^ 159127509),
            Com_manuealFilter, StringTable.Lookup((2031975690 + -1789757981) ^ 241978141),
            Com_manuealTail
        });
        private static string Com_purchaseCharge = string.Concat(new string[]
        {
            Com_purchaseHead, StringTable.Lookup(350225000 ^ 350469016),
            Com_purchaseSource, StringTable.Lookup(746483386 ^ 746444618),
            Com_purchaseChargePart1, StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032529375),
            Com_purchaseChargePart2, StringTable.Lookup(-1068713136 ^ -1068563808),
            Com_purchaseFilter, StringTable.Lookup(-1060325396 ^ -1060172260),
            Com_purchaseTail
        });
        #endregion Fields
    }
}
