/*
 * Runs a filtered, sorted database query and maps each result row into a DebtorCreditor that holds
 * a person's identity, contact fields and a set of double totals. Every public GetList overload
 * ends up in GetList(SearchFilter, List<int>). That method picks one of three sets of query
 * fragments from ClubConfiguration.SelectedSoftware, then adds person, group, type and
 * balance-state conditions. It reads each row through ReadDebtor. All SQL text comes from
 * StringTable lookups, so the pieces only fit together in the order the method joins them.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using MiviZo;
using App.Config;
using App.Database;
using PersonPresenceMaintenance;
using Resources2;
namespace MiviZo
{
    /// <summary>
    /// Plain data holder whose values are filled only by ReadDebtor when built from a query. The
    /// two constructors leave every total at zero and every string at null until they are set.
    /// </summary>
    public class DebtorCreditor : IEntity
    {
        #region Properties

        private int id;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string groupName;

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }        
        
        private string personCode;

        public string PersonCode
        {
            get { return personCode; }
            set { personCode = value; }
        }

        private string personType;

        public string PersonType
        {
            get { return personType; }
            set { personType = value; }
        }

        private string firstName;

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        private string lastName;

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        private string sex;

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        private string tel;

        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }

        private string mobile;

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        private string fax;

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        private string email;

        public string Email
        {
            get { return email; }
            set { email = value; }
        }        
        
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        
        private string desc;

        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        private double preDebt;

        public double PreDebt
        {
            get { return preDebt; }
            set { preDebt = value; }
        }
        
        private double sumDebtor;

        public double SumDebtor
        {
            get { return sumDebtor; }
            set { sumDebtor = value; }
        }

        private double sumCreditor;

        public double SumCreditor
        {
            get { return sumCreditor; }
            set { sumCreditor = value; }
        }

        private double sumPay;

        public double SumPay
        {
            get { return sumPay; }
            set { sumPay = value; }
        }

        private double sumReceive;

        public double SumReceive
        {
            get { return sumReceive; }
            set { sumReceive = value; }
        }

        private double sumCharge;

        public double SumCharge
        {
            get { return sumCharge; }
            set { sumCharge = value; }
        }

        private double sumClass;

        public double SumClass
        {
            get { return sumClass; }
            set { sumClass = value; }
        }

        private double sumService;

        public double SumService
        {
            get { return sumService; }
            set { sumService = value; }
        }

        private double sumFactor;

        public double SumFactor
        {
            get { return sumFactor; }
            set { sumFactor = value; }
        }

        private string state;

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        private double sumAll;

        public double SumAll
        {
            get { return sumAll; }
            set { sumAll = value; }
        }
        #endregion

        #region Constructos
        
        public DebtorCreditor()
        { }

        /// <summary>
        /// Sets only ID and Name, leaving all other fields at their defaults.
        /// </summary>
        public DebtorCreditor(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }
        #endregion

        #region Methods       
        
        /// <summary>
        /// Nine query fragments, three for each software family, resolved once when the type is
        /// first used. GetList picks one family's ID field, its plain fragment and its date-bounded
        /// fragment together, so the three of a family must stay consistent with each other.
        /// </summary>
        private static string clubDebtorID = StringTable.Lookup(477038);
        private static string clubDebtorFactors = StringTable.Lookup(480946);
        private static string clubDebtorFactorsFromDate = StringTable.Lookup(481310);

        private static string gameClubDebtorID = StringTable.Lookup(483520);
        private static string gameClubDebtorFactors = StringTable.Lookup(485226);
        private static string gameClubDebtorFactorsFromDate = StringTable.Lookup(485650);

        private static string chargeDebtorID = StringTable.Lookup(487092);
        private static string chargeDebtorFactors = StringTable.Lookup(490932);
        private static string chargeDebtorFactorsFromDate = StringTable.Lookup(491356);

        /// <summary>
        /// State 0 leaves factorBalanceOperator empty, so this returns every row with no balance
        /// condition, no person, group or type filter and no dates.
        /// </summary>
        public static List<DebtorCreditor> GetList()
        {            
            return GetList(new SearchFilter() { DebtorCreditorState = 0});
        }

        /// <summary>
        /// A null personID adds no person condition; state is used directly as an index into the
        /// values array of GetList.
        /// </summary>
        public static List<DebtorCreditor> GetList(int? personID, int state)
        {
            return GetList(new SearchFilter() { PersonID = personID, DebtorCreditorState = state});
        }

        /// <summary>
        /// Turns the optional single PersonID into the list form. An empty list means "no person
        /// condition" downstream, not "no rows".
        /// </summary>
        public static List<DebtorCreditor> GetList(SearchFilter sf)
        {            
            List<int> persons = new List<int>();
            if (sf.PersonID.HasValue)
            {
                persons.Add(sf.PersonID.Value);
            }
            return GetList(sf, persons);

        }

        /// <summary>
        /// Builds the whole statement from fragments. The filter clause goes inside fromStmt, and
        /// the balance condition and ORDER BY are appended after it. The method then opens the
        /// connection, runs the reader and collects one object per row.
        /// </summary>
        public static List<DebtorCreditor> GetList(SearchFilter sf, List<int> persons)
        {
            List<DebtorCreditor> list = new List<DebtorCreditor>();

            // These stay empty strings if SelectedSoftware matches none of the three branches, and
            // the query is then assembled without those fragments.
            String debtorFactorsField = "";
            String debtorFromDebtorFactorsField = "";
            String debtorIDField = "";
            Constants.Softwares software = ClubConfiguration.SelectedSoftware;
            if (software == Constants.Softwares.Club || software == Constants.Softwares.Academy || software == Constants.Softwares.Fitness)
            {
                debtorFactorsField = clubDebtorFactors;
                debtorFromDebtorFactorsField = clubDebtorFactorsFromDate;
                debtorIDField = clubDebtorID;
            }
            else if (software == Constants.Softwares.GameClub)
            {
                debtorFactorsField = gameClubDebtorFactors;
                debtorFromDebtorFactorsField = gameClubDebtorFactorsFromDate;
                debtorIDField = gameClubDebtorID;
            }
            else if (software == Constants.Softwares.Charge || software == Constants.Softwares.Apartment || software == Constants.Softwares.Building)
            {
                debtorFactorsField = chargeDebtorFactors;
                debtorFromDebtorFactorsField = chargeDebtorFactorsFromDate;
                debtorIDField = chargeDebtorID;
            }

            // Example: persons [5, 9] gives prefix + fragment(5) + fragment(9). The next step then
            // cuts the last four characters and appends the closing lookup, so only the trailing
            // piece of the final fragment is dropped. With no persons, s stays empty.
            String s = persons.Count == 0 ? "" : StringTable.Lookup(473350);
            foreach (int person in persons)
            {
                s += string.Format(StringTable.Lookup(473370), person);
            }
            // The per-person fragment must therefore end in exactly four characters that are safe
            // to remove. Changing the string behind 473370 would change what gets cut.
            s = persons.Count == 0 ? "" : s.Substring(0, s.Length - 4) + StringTable.Lookup(28726);
            // The connector depends on whether an earlier condition exists: 307084 opens the
            // clause when s is still empty, and 307126 joins onto an existing one. The same choice
            // is repeated for the person type below.
            if (sf.PersonGroupID.HasValue)
            {
                s += s == "" ? StringTable.Lookup(307084) : StringTable.Lookup(307126);
                s += StringTable.Lookup(473432) + sf.PersonGroupID.ToString();
            }

            // Skipped when PersonType is null, empty or equal to the lookup 473500. Otherwise
            // Person.GetPersonTypeQueryFilter supplies the condition text.
            if (!string.IsNullOrEmpty(sf.PersonType) && sf.PersonType != StringTable.Lookup(473500))
            {
                s += s == "" ? StringTable.Lookup(307084) : StringTable.Lookup(307126);
                s += Person.GetPersonTypeQueryFilter(sf.PersonType);
            }
            // Indexed by DebtorCreditorState. 0 maps to the empty slot and 1 to 3 to lookups; any
            // other value throws IndexOutOfRangeException on the next line.
            string[] values = { "", StringTable.Lookup(473522), StringTable.Lookup(473534), StringTable.Lookup(473546) };
            // Example: state 2 gives Lookup(473558) + values[2]; state 0 gives an empty string, so
            // no balance condition is added.
            string factorBalanceOperator = sf.DebtorCreditorState == 0 ? "" : StringTable.Lookup(473558) + values[sf.DebtorCreditorState];
            string selectStmt = "";
            // A DateFrom value switches to the date-bounded fragment. That fragment needs the
            // extra parameter added after the command is built below.
            if (sf.DateFrom.HasValue)
            {
                selectStmt = debtorFromDebtorFactorsField;
            }
            else
            {
                selectStmt = debtorFactorsField;
            }
            // The filter clause s sits inside this inner statement, wrapped by debtorIDField and
            // the chosen selectStmt.
            string fromStmt = StringTable.Lookup(473594) + 
                                debtorIDField +
                                StringTable.Lookup(475190) +
                                selectStmt +
                                StringTable.Lookup(475284) +
                                s +
                                StringTable.Lookup(475760);
            string query = StringTable.Lookup(244148) + fromStmt + StringTable.Lookup(476352);
            query += factorBalanceOperator;
            // The default sort key passed here is the same column key that heads SortItems;
            // BuildOrderBy also receives sf.
            query += AttendanceBatch.BuildOrderBy(StringTable.Lookup(476360), true, sf);
            Utils.OpenConnection();
            // GetDateCmd gets both DateFrom and DateTo along with the lookup 414706.
            OleDbCommand cmdSelect = Utils.GetDateCmd(query, StringTable.Lookup(414706), sf.DateFrom, sf.DateTo);

            if (sf.DateFrom.HasValue)
            {
                // Added after whatever GetDateCmd attached. OleDb binds parameters by position, so
                // this one must match the order of placeholders in the query text. Only the date
                // part of DateFrom is passed.
                cmdSelect.Parameters.AddWithValue(StringTable.Lookup(476400), sf.DateFrom.Value.Date);
            }
            // Rows are read in the order the query returns them, so the list keeps the ORDER BY
            // sort.
            OleDbDataReader reader = cmdSelect.ExecuteReader();
            while (reader.Read())
            {
                list.Add(ReadDebtor(reader));
            }
            reader.Close();
            // Runs after the reader is closed; the reader must be finished before the connection
            // it uses is shut.
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Maps one row by column lookups. ID and the sums use direct casts, which throw
        /// InvalidCastException unless the column holds exactly a boxed int or double, DBNull
        /// included. PreDebt instead goes through ToString and double.Parse, so it accepts any
        /// value whose text parses as a number under the current culture. String fields use
        /// ToString, so a DBNull column becomes an empty string.
        /// </summary>
        private static DebtorCreditor ReadDebtor(OleDbDataReader reader)
        {

            DebtorCreditor debtor = new DebtorCreditor()
            {
                ID = (int)reader[StringTable.Lookup(242730)],
                GroupName = reader[StringTable.Lookup(410158)].ToString(),
                PersonCode = reader[StringTable.Lookup(410232)].ToString(),
                PersonType = reader[StringTable.Lookup(476416)].ToString(),
                Name = reader[StringTable.Lookup(476440)].ToString(),
                FirstName = reader[StringTable.Lookup(242750)].ToString(),
                LastName = reader[StringTable.Lookup(242784)].ToString(),
                Sex = reader[StringTable.Lookup(242666)].ToString(),
                Tel = reader[StringTable.Lookup(410316)].ToString(),
                Mobile = reader[StringTable.Lookup(242816)].ToString(),
                Fax = reader[StringTable.Lookup(410338)].ToString(),
                Email = reader[StringTable.Lookup(410360)].ToString(),
                Address = reader[StringTable.Lookup(410422)].ToString(),
                Desc = reader[StringTable.Lookup(410452)].ToString(),
                PreDebt = double.Parse(reader[StringTable.Lookup(476464)].ToString()),
                SumPay = (double)reader[StringTable.Lookup(476476)],
                SumReceive = (double)reader[StringTable.Lookup(476492)],
                SumDebtor = (double)reader[StringTable.Lookup(476508)],
                SumCreditor = (double)reader[StringTable.Lookup(476524)],
                SumCharge = (double)reader[StringTable.Lookup(476542)],
                SumClass = (double)reader[StringTable.Lookup(476560)],
                SumService=(double)reader[StringTable.Lookup(476576)],
                SumFactor = (double)reader[StringTable.Lookup(476592)],
                State =reader[StringTable.Lookup(414906)].ToString(),
                SumAll = (double)reader[StringTable.Lookup(476608)]
            };

            return debtor;
        }
        #endregion

        #region SortItems

        /// <summary>
        /// Twenty sortable columns, each pairing a column lookup with a display lookup and a flag.
        /// Most keys are the same column lookups ReadDebtor reads, so renaming a column means
        /// changing both places. 476916 is not read by ReadDebtor, and the SumCharge and SumFactor
        /// columns have no entry here. The first entry is the default key GetList hands to
        /// BuildOrderBy.
        /// </summary>
        public static SortItem[] SortItems = {
            new SortItem (StringTable.Lookup(476360), StringTable.Lookup(476628),       false),
            new SortItem (StringTable.Lookup(410158),      StringTable.Lookup(244698),            false),
            new SortItem (StringTable.Lookup(410232),            StringTable.Lookup(252228),         false),
            new SortItem (StringTable.Lookup(476440),              StringTable.Lookup(251398),         true),
            new SortItem (StringTable.Lookup(242666),      StringTable.Lookup(316234),         false),
            new SortItem (StringTable.Lookup(410316),                 StringTable.Lookup(15740),      false),
            new SortItem (StringTable.Lookup(242816),             StringTable.Lookup(375528),    false),
            new SortItem (StringTable.Lookup(410338),             StringTable.Lookup(411354),     false),
            new SortItem (StringTable.Lookup(410360),                StringTable.Lookup(411364),     false),
            new SortItem (StringTable.Lookup(410422),              StringTable.Lookup(15658),     false),
            new SortItem (StringTable.Lookup(410452),                 StringTable.Lookup(317416),false),             
            new SortItem (StringTable.Lookup(476464),                  StringTable.Lookup(476644),     true),
            new SortItem (StringTable.Lookup(476492),               StringTable.Lookup(476680),           true),
            new SortItem (StringTable.Lookup(476476),             StringTable.Lookup(476716),     true),
            new SortItem (StringTable.Lookup(476508),               StringTable.Lookup(476752),     true),
            new SortItem (StringTable.Lookup(476524),                   StringTable.Lookup(476790),     true),
            new SortItem (StringTable.Lookup(476560),                  StringTable.Lookup(476832), true),
            new SortItem (StringTable.Lookup(476576),                  StringTable.Lookup(476876), true),
            new SortItem (StringTable.Lookup(476916),                  StringTable.Lookup(317402), true),
            new SortItem (StringTable.Lookup(476608),                  StringTable.Lookup(411404), true)
            };
        
        #endregion
    }
}
