/*
 * Represents one person record and the static database queries that load such records. The
 * constructors fill in the fields and build a display name; one of them adds a code, national code
 * or mobile number in parentheses, chosen by the configured software. The selector methods build
 * SQL text by appending conditions to a base query. Each one runs the query on
 * DatabaseHelper.MainConnection after calling Utils.OpenConnection and closes that connection
 * before returning. Row-to-object mapping goes through FromDataReader, except in the payment sum
 * list, which builds bare persons that carry only an id and a summed price.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using ValdaLor.Classes;
using ValdaLor.Forms;
using ValdaLor.Code;
using System.Data.Common;
using App.Config;
using App.Database;
using PersonPresenceMaintenance;

namespace MiviZo
{
    public partial class Person: IEntity
    {
        #region PublicProperties

        private int id;
        private string name;
        private PersonGroup groupInfo;
        private string sex;
        private string firstName;
        private string lastName;
        private string fullName;
        private string father;
        private string mobile;
        private string tel;
        private string fax;
        private string email;
        private string postalCode;
        private string address;
        private string nationalCode;
        private string shSh;
        private string marital;
        private Nullable<DateTime> birthday;
        private string type;
        private string fileNo;
        private double preDebt;
        private string insurance;
        private string blood;
        private string desc;
        private string code;
        private string rfid;
        private Nullable<DateTime> clubRegDate;
        private Nullable<DateTime> validate;
        private bool status;
        private DateTime regTime;
        private DateTime editTime;
        private User userInfo;
        private bool deleted;
        private double sumPrice;
        private bool present;
        private static ExcelData Person_ExcelData;
        private static string exportTitle;
        /// <summary>
        /// The join is wrapped in a derived table so appended WHERE and ORDER BY text can name
        /// GroupName like any Person column; GetList(SearchFilter) compares its query text to this
        /// exact string to tell whether a condition has been added yet.
        /// </summary>
        private const string ListQuery = "SELECT * FROM (SELECT Person.*, PersonGroup.Name AS GroupName FROM Person LEFT JOIN PersonGroup ON Person.GroupID = PersonGroup.ID) AS Persons2";

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public PersonGroup GroupInfo
        {
            get { return groupInfo; }
            set { groupInfo = value; }
        }

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        public string Father
        {
            get { return father; }
            set { father = value; }
        }

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string NationalCode
        {
            get { return nationalCode; }
            set { nationalCode = value; }
        }

        public string ShSh
        {
            get { return shSh; }
            set { shSh = value; }
        }

        public string Marital
        {
            get { return marital; }
            set { marital = value; }
        }

        public Nullable<DateTime> Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string FileNo
        {
            get { return fileNo; }
            set { fileNo = value; }
        }

        public double PreDebt
        {
            get { return preDebt; }
            set { preDebt = value; }
        }

        public string Insurance
        {
            get { return insurance; }
            set { insurance = value; }
        }

        public string Blood
        {
            get { return blood; }
            set { blood = value; }
        }

        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string RFID
        {
            get { return rfid; }
            set { rfid = value; }
        }

        public Nullable<DateTime> ClubRegDate
        {
            get { return clubRegDate; }
            set { clubRegDate = value; }
        }

        public Nullable<DateTime> Validate
        {
            get { return validate; }
            set { validate = value; }
        }

        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        public DateTime RegTime
        {
            get { return regTime; }
            set { regTime = value; }
        }

        public DateTime EditTime
        {
            get { return editTime; }
            set { editTime = value; }
        }

        public User UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        public double SumPrice
        {
            get { return sumPrice; }
            set { sumPrice = value; }
        }

        public bool Present
        {
            get { return present; }
            set { present = value; }
        }



        #endregion



        #region Constructors

        public Person()
        {

        }

        /// <summary>
        /// Copies the single name into FullName, Name and FirstName; LastName, Code, Mobile and the
        /// other fields keep their defaults.
        /// </summary>
        public Person(int id, string name)
        {
            ID = id;
            FullName = Name = name;
            FirstName = name;
        }

        public Person(int id, string fName, string lName)
            : this(id, fName, lName, "", "", "")
        {
        }


        /// <summary>
        /// Every string argument is trimmed, so none may be null or a NullReferenceException is
        /// thrown. Name joins first and last with a space and trims again, so first "x" with an
        /// empty last gives "x", not "x ".
        /// </summary>
        public Person(int id, string fName, string lName, string mobile, string nCode, string personCode)
        {
            ID = id;
            FirstName = fName.Trim();
            LastName = lName.Trim();
            Mobile = mobile.Trim();
            NationalCode = nCode.Trim();
            Code = personCode.Trim();
            FullName = Name = (FirstName + " " + LastName).Trim();

            // Chooses which identifier, if any, is appended to FullName; for example, under Club
            // with first "x", last "y" and code " 12 ", Code becomes "12" and FullName "x y(12)",
            // while Name stays "x y".
            switch (ClubConfiguration.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                    if (Code.Trim() != string.Empty)
                        FullName += "(" + Code.Trim() + ")";
                    break;
                case Constants.Softwares.Queue:
                    if (NationalCode != string.Empty)
                        FullName += "(" + NationalCode + ")";
                    break;
                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    if (Mobile != string.Empty)
                        FullName += "(" + Mobile + ")";
                    break;
                case Constants.Softwares.GameClub:
                    if (Mobile != string.Empty)
                        FullName += "(" + Mobile + ")";
                    break;
                case Constants.Softwares.Shift:
                    if (Code.Trim() != string.Empty)
                        FullName += "(" + Code.Trim() + ")";
                    break;
                case Constants.Softwares.Bourse:
                case Constants.Softwares.Factor:
                case Constants.Softwares.Finance:
                case Constants.Softwares.Coin:
                case Constants.Softwares.Guard:
                case Constants.Softwares.AS:
                case Constants.Softwares.Password:
                case Constants.Softwares.Diskette:
                // For the listed softwares and any unlisted value, FullName is left equal to Name.
                default:
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A person built with the parameterless constructor has a null FullName, so this yields an
        /// empty string instead of null.
        /// </summary>
        public override string ToString()
        {
            return FullName == null ? "" : FullName;
        }

        #endregion

        #region Selector

        public static List<Person> GetList()
        {
            return GetList(new SearchFilter());
        }


        public static List<Person> GetList(string type)
        {
            return GetList(new SearchFilter() { Type = type });
        }

        /// <summary>
        /// A null group id, type or status leaves that condition out of the query entirely.
        /// </summary>
        public static List<Person> GetList(int? groupID, string type, bool? status)
        {
            return GetList(new SearchFilter()
            {
                PersonGroupID = groupID,
                Type = type,
                Status = status
            });
        }

        /// <summary>
        /// The prompt text is turned into a condition by GetPersonTypeQueryFilter, so tenants
        /// include people of type OwnerRenter as well as Renter.
        /// </summary>
        public static List<Person> GetTenants()
        {
            return GetList(Prompts._Person_Type_Renter);
        }

        public static List<Person> GetOwners()
        {
            return GetList(Prompts._Person_Type_Owner);
        }

        public static List<Person> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc
            });
        }

        /// <summary>
        /// Unlike the other sorted overload, this one also keeps only rows with Status true.
        /// </summary>
        public static List<Person> GetList(string sort, bool asc, int? groupID)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
                PersonGroupID = groupID,
                Status = true,
            });
        }

        /// <summary>
        /// Builds the query in a fixed order: group, then type, then status, then ordering. The
        /// first condition added opens with WHERE and each later one with AND, so changing that
        /// order means changing the connector checks too.
        /// </summary>
        public static List<Person> GetList(SearchFilter sf)
        {
            List<Person> pList = new List<Person>();
            Utils.OpenConnection();
            string Select_Query = ListQuery;
            // The group id is an int, so it is concatenated without quoting.
            if (sf.PersonGroupID != null)
                Select_Query += " WHERE GroupID=" + sf.PersonGroupID.ToString();

            if (!string.IsNullOrEmpty(sf.Type))
            {
                string str=GetPersonTypeQueryFilter(sf.Type);
                // An empty type condition (null, empty or the "all" prompt) adds nothing;
                // otherwise it starts with WHERE when no group condition was added and with AND
                // when one was.
                Select_Query += str == "" ? "" : sf.PersonGroupID == null ? " WHERE " : " AND ";
                Select_Query += str;
            }

            if (sf.Status != null)
            {
                // If neither earlier step appended text, the query still equals ListQuery and
                // needs WHERE; e.g. group null and type "all" give "... WHERE Status=True", since
                // a bool prints as True or False.
                Select_Query += Select_Query == ListQuery ? " WHERE " : " AND ";
                Select_Query += "Status=" + sf.Status.ToString();
            }

            // The ordering clause must come after every condition; it is produced from "ID", true
            // and the filter's sort settings.
            Select_Query += AttendanceBatch.BuildOrderBy(
                "ID",
            true, sf);

            // The command runs on the shared main connection, so the open call at the top must
            // come first; the reader is closed before that connection is closed below.
            OleDbCommand cmd1 = new OleDbCommand(Select_Query, DatabaseHelper.MainConnection);
            OleDbDataReader reader1 = cmd1.ExecuteReader();

            // One Person per row, converted by FromDataReader, in the order the query returns
            // them.
            while (reader1.Read())
            {
                pList.Add(FromDataReader(reader1));
            }

            reader1.Close();

            DatabaseHelper.MainConnection.Close();
            return pList;
        }


        /// <summary>
        /// Maps a type prompt to a condition on the Type column: the owner and renter prompts each
        /// also match OwnerRenter, the human and corporation prompts match one stored enum name,
        /// and any other text is matched literally. Quotes are doubled, so O'x becomes Type='O''x'.
        /// </summary>
        public static string GetPersonTypeQueryFilter(string type)
        {
            // An empty string here means "no type condition", and GetList(SearchFilter) relies on
            // that to skip its WHERE/AND connector.
            if (string.IsNullOrEmpty(type) || type == Prompts._Person_Type_All)
                return "";


            string val = "";

            if (type == Prompts._Person_Type_Owner)
            {
                val += "(";
                val += "Type='" + Constants.EPersonType.Owner.ToString() + "' OR ";
                val += "Type='" + Constants.EPersonType.OwnerRenter.ToString() + "'";
                val += ")";
            }
            else if (type == Prompts._Person_Type_Renter)
            {
                val += "(";
                val += "Type='" + Constants.EPersonType.Renter.ToString() + "' OR ";
                val += "Type='" + Constants.EPersonType.OwnerRenter.ToString() + "'";
                val += ")";
            }
            else if (type == Prompts._Person_Type_Humen)
            {
                val += "Type='" + Constants.EPersonType.General.ToString() + "'";
            }
            else if (type == Prompts._Person_Type_Corporation)
            {
                val += "Type='" + Constants.EPersonType.Corporation.ToString() + "'";
            }
            else
            {
                val += "Type='" + type.Replace("'", "''") + "'";
            }

            return val;
        }


        #endregion

        #region More

        #region AccountsSum

        /// <summary>
        /// Returns persons who have no PersonClasses row for the given class. Starting with "WHERE
        /// True" lets every later condition begin with AND, whichever ones are present.
        /// </summary>
        public static List<Person> GetListExcludeClass(int classID, string type)
        {
            List<Person> pList = new List<Person>();
            Utils.OpenConnection();
            string Select_Query = ListQuery + " WHERE True";
            // The "all" prompt skips the type condition; any other value is matched literally with
            // quotes doubled, and a null type becomes Type=''.
            Select_Query += type == Prompts._Person_Type_All ? "" :
               " AND Type='" + (type ?? "").Replace("'", "''") + "'";
            // classID is an int, so it is concatenated directly into the subquery.
            Select_Query += " AND ID NOT IN (SELECT MemberID FROM PersonClasses WHERE ClassID=" + classID.ToString() + ")";
            Select_Query = Select_Query ?? "";

            // The rows are read over the main connection opened at the top and converted with
            // FromDataReader, and that connection is closed after the loop.
            OleDbCommand cmd1 = new OleDbCommand(Select_Query, DatabaseHelper.MainConnection);
            OleDbDataReader reader1 = cmd1.ExecuteReader();


            while (reader1.Read())
            {
                pList.Add(FromDataReader(reader1));
            }

            DatabaseHelper.MainConnection.Close();

            return pList;
        }

        /// <summary>
        /// Sums Price per PayGetParentID and returns one Person per group. Its ID and name are both
        /// the parent id, and its SumPrice is the total. A filter on one person and PayGetTypeID=2
        /// narrow the rows; the grouping text goes through BuildOrderBy with the filter's sort.
        /// </summary>
        public static List<Person> GetPaySumList(SearchFilter sf)
        {
            List<Person> pList = new List<Person>();
            Utils.OpenConnection();
            String Select_Query = "SELECT PayGetParentID AS PID,SUM(Price) AS SumP";

            Select_Query += !sf.PersonID.HasValue ? "" :
            string.Format(" AND PayGetParentID={0}", sf.PersonID);

            Select_Query += " AND PayGetTypeID=2";

            Select_Query += AttendanceBatch.BuildOrderBy(
            "GROUP BY PayGetParentID", true, sf);

            // Utils.GetDateCmd builds the command from this text, the SortDate column name and the
            // filter's DateFrom and DateTo values.
            OleDbCommand cmd1 = Utils.GetDateCmd(
                    Select_Query, "SortDate", sf.DateFrom, sf.DateTo);

            OleDbDataReader reader1 = cmd1.ExecuteReader();

            while (reader1.Read())
            {
                // The values are unboxed directly: PID must come back as an int and SumP as a
                // double, or the cast throws InvalidCastException; a null sum arrives as DBNull
                // and throws too.
                pList.Add(new Person(
                (int)reader1["PID"], reader1["PID"].ToString())
                { SumPrice = (double)(reader1["SumP"]) });
            }

            // The main connection is closed once every row has been read, so callers get a fully
            // filled list.
            DatabaseHelper.MainConnection.Close();
            return pList;
        }
        #endregion

        #endregion
    }

}
