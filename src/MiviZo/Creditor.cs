/*
 * Loads, inserts, updates, soft-deletes and imports creditor (debt) records stored in the Creditor
 * table, each tied to a row in Person and optionally to a PersonGroup. The read methods build
 * OleDb SQL joining those tables and turn each row into an object through GetObj, while the write
 * methods describe the columns with Fields and hand them to DatabaseHelper. Most methods open the
 * connection with Utils.OpenConnection and close DatabaseHelper.MainConnection before returning;
 * InsertPartial does neither, so InsertGroup and ExcelSaveMDB open it around their loops. Bulk
 * paths number new rows themselves, starting at MAX(ID)+1. ImportExcel shows a wizard that calls
 * ExcelSaveMDB back with the parsed sheet rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using App.Database;
using App.Config;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// Creditor entity
    /// </summary>
    public class Creditor : IEntity
    {
        /// <summary>
        /// Each entry pairs a column or query alias with its Persian display label. PersonGroupName
        /// is the alias that GetList produces for the group name.
        /// </summary>
        public static SortItem[] SortItems =
        {
            new SortItem("PersonName", "نام", false),
            new SortItem("ID", "شماره", false),
            new SortItem("Date", "تاریخ", true),
            new SortItem("PersonGroupName", "گروه", true),
            new SortItem("MembershipCode", "کد هنرجویی", false),
            new SortItem("FatherName", "نام پدر", true),
            new SortItem("Father", "مشخصات پدر", false),
            new SortItem("Sex", "جنسیت", false),
            new SortItem("Name", "نام", false),
            new SortItem("ShSh", "شماره شناسنامه", false),
            new SortItem("Mobile", "تلفن همراه", false),
            new SortItem("Tel", "تلفن", false),
            new SortItem("Fax", "فکس", false),
            new SortItem("Email", "پست الکترونیک", false),
            new SortItem("PostalCode", "کد پستی", false),
            new SortItem("Address", "آدرس", false),
            new SortItem("PersonDescription", "توضیحات 2", false),
            new SortItem("CustomerCode", "کد", true),
            new SortItem("Price", "بدهی", true)
        };

        /// <summary>
        /// A two-entry sort list: group name, then name.
        /// </summary>
        public static SortItem[] SortItemsPersonSum =
        {
            new SortItem("PersonGroupName", "گروه", true), 
            new SortItem("Name", "نام", true), 
        };

        #region IEntity Members

        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region Properties

        private DateTime _date;
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        private PersonGroup _personGroupInfo;
        public PersonGroup PersonGroupInfo
        {
            get { return _personGroupInfo; }
            set { _personGroupInfo = value; }
        }
        private Person _personInfo;
        public Person PersonInfo
        {
            get { return _personInfo; }
            set { _personInfo = value; }
        }
        private double _price;
        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }
        private string _desc;
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private DateTime _regTime;
        public DateTime RegTime
        {
            get { return _regTime; }
            set { _regTime = value; }
        }
        private DateTime _editTime;
        public DateTime EditTime
        {
            get { return _editTime; }
            set { _editTime = value; }
        }
        private User _userInfo;
        public User UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }
        private bool _deleted;
        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        #endregion

        #region Constructor

        public Creditor()
        {
        }

        public Creditor(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        #endregion

        #region ToString Override

        public override string ToString()
        {
            return this.Name;
        }

        #endregion

        #region Public Methods

        public static List<Creditor> GetList()
        {
            return GetList(new SearchFilter());
        }
        public static List<Creditor> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }
        public static List<Creditor> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }
        /// <summary>
        /// Only creditors with an existing Person row are returned, because of the inner join. The
        /// left join still keeps people who have no group. Rows whose Creditor or Person record is
        /// flagged Deleted are left out.
        /// </summary>
        public static List<Creditor> GetList(SearchFilter sf)
        {
            List<Creditor> items = new List<Creditor>();

            Utils.OpenConnection();
            string Sql = "SELECT Creditor.*, Person.GroupID AS PersonGroupID, PersonGroup.Name AS PersonGroupName, Person.FirstName, Person.LastName, Person.Mobile, Person.NationalCode, Person.Code, " +
                "Person.Sex, Person.Father, Person.ShSh, Person.Tel, Person.Fax, Person.Email, Person.PostalCode, Person.Address FROM (Creditor INNER JOIN Person ON Creditor.PersonID = Person.ID) LEFT JOIN PersonGroup ON Person.GroupID = PersonGroup.ID WHERE {date}";
            // The optional filters follow the date range in the WHERE clause.
            Sql += !sf.PersonID.HasValue ? "" : string.Format(" AND PersonID = {0}", sf.PersonID);
            // The filters are concatenated after the {date} placeholder, so the date condition
            // always comes first in the WHERE clause.
            Sql += !sf.PersonGroupID.HasValue ? "" : string.Format(" AND Person.GroupID = {0}", sf.PersonGroupID);
            Sql += " AND Creditor.Deleted=False AND Person.Deleted=False";
            // BuildOrderBy is given Date and false as well as the filter, and its result is
            // appended as the ordering clause.
            Sql += AttendanceBatch.BuildOrderBy("Date", false, sf);
            // The SQL still holds its {date} placeholder here. Utils.GetDateCmd receives it along
            // with the Date column and the optional range, and builds the command that is
            // executed.
            OleDbCommand cmd = Utils.GetDateCmd(Sql, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                items.Add(GetObj(dr));
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return items;
        }
        /// <summary>
        /// Unlike GetList, this query does not test Deleted, so a soft-deleted creditor is still
        /// returned. The result is null when no row has the given ID.
        /// </summary>
        public static Creditor Get(int id)
        {
            Creditor item = null;

            Utils.OpenConnection();
            string Sql = string.Format("SELECT {0}.*, Person.GroupID AS PersonGroupID, PersonGroup.Name AS PersonGroupName, Person.FirstName, Person.LastName, Person.Mobile, Person.NationalCode, Person.Code, " +
                "Person.Sex, Person.Father, Person.ShSh, Person.Tel, Person.Fax, Person.Email, Person.PostalCode, Person.Address FROM (Creditor INNER JOIN Person ON Creditor.PersonID = Person.ID) LEFT JOIN PersonGroup ON Person.GroupID = PersonGroup.ID WHERE {0}.{1} = {2}", "Creditor", "ID", id);
            OleDbCommand cmd = new OleDbCommand(Sql, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                item = GetObj(dr);
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return item;
        }
        /// <summary>
        /// Returns whatever DatabaseHelper.NextIdAndInsert reports for the Creditor table.
        /// </summary>
        public static int Insert(Creditor item)
        {
            return DatabaseHelper.NextIdAndInsert(Fields(item, false), "Creditor");
        }
        /// <summary>
        /// Inserts using the ID already set on the item and leaves the connection as it is. Callers
        /// therefore set the ID and open the connection themselves.
        /// </summary>
        public static void InsertPartial(Creditor item)
        {
            DatabaseHelper.InsertRecord(Fields(item, false), "Creditor");
        }
        /// <summary>
        /// A single Creditor object is reused for every person: only PersonInfo and ID change on
        /// each pass. Afterwards the caller's object holds the last person and the last ID.
        /// </summary>
        public static void InsertGroup(List<Person> people, Creditor Creditor)
        {
            Utils.OpenConnection();
            int id = 1;
            // On an empty table MAX(ID) yields no integer, so the cast throws and id stays 1. If
            // MAX is 41 and there are three people, the IDs used are 42, 43 and 44.
            try { id = (int)DatabaseHelper.QueryScalar("SELECT MAX(ID) FROM Creditor") + 1; }
            catch { }
            foreach (Person p in people)
            {
                Creditor.PersonInfo = p;
                Creditor.ID = id;
                id++;
                InsertPartial(Creditor);
            }
            DatabaseHelper.MainConnection.Close();
        }
        /// <summary>
        /// Fields ignores its edit flag, so an update sends the same columns as an insert, ID
        /// included.
        /// </summary>
        public static int Update(Creditor item)
        {
            return DatabaseHelper.UpdateRecord(Fields(item, true), "Creditor");
        }
        public static void UpdatePartial(Creditor item)
        {
            DatabaseHelper.UpdateRecordCore(Fields(item, true), "Creditor");
        }
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// Deletion is soft: the row stays and Deleted is set to True. The check runs CanDelete,
        /// which as shown always returns OK, so the flag is set in either case.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates state = DeleteStates.OK;
            if (check)
                state = CanDelete(id);

            if (state == DeleteStates.OK)
                DatabaseHelper.ExecuteCommand(string.Format("UPDATE {0} SET Deleted = True WHERE {0}.{1} = {2}", "Creditor", "ID", id));

            DatabaseHelper.MainConnection.Close();
            return state;
        }
        /// <summary>
        /// The name is trimmed before the lookup, so a null name throws here.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("Creditor", "", name.Trim(), "Name", id);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Name stays empty; the display data lives in PersonInfo. Each direct cast throws if its
        /// column holds DBNull, and PersonGroupID is null for a person with no group. Description
        /// comes from Creditor.*, because no Person description is selected, so both Desc values
        /// receive the creditor's text. UserInfo carries only the user ID.
        /// </summary>
        private static Creditor GetObj(OleDbDataReader dr)
        {
            Creditor item = new Creditor((int)dr["ID"], "")
            {
                PersonGroupInfo = new PersonGroup((int)dr["PersonGroupID"], dr["PersonGroupName"].ToString()),
                PersonInfo = new Person((int)dr["PersonID"], dr["FirstName"].ToString(), dr["LastName"].ToString(), dr["Mobile"].ToString(), dr["NationalCode"].ToString(), dr["Code"].ToString())
                {
                    Sex = dr["Sex"].ToString(),
                    Father = dr["Father"].ToString(),
                    ShSh = dr["ShSh"].ToString(),
                    Tel = dr["Tel"].ToString(),
                    Mobile = dr["Mobile"].ToString(),
                    Fax = dr["Fax"].ToString(),
                    Email = dr["Email"].ToString(),
                                PostalCode = dr["PostalCode"].ToString(),
                                Address = dr["Address"].ToString(),
                                Desc = dr["Description"].ToString()
                            },
                            Date = (DateTime)dr["Date"],
                            Price = (double)dr["Price"],
                            Desc = dr["Description"].ToString(),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
            return item;
        }
        /// <summary>
        /// RegTime and Deleted are never written. EditTime is stamped with the current time and
        /// UserID with the logged-in user, on inserts as well as updates. Only PersonInfo.ID is
        /// read from the person.
        /// </summary>
        private static List<DBQueryField> Fields(Creditor item, bool edit)
        {
            List<DBQueryField> Fields = new List<DBQueryField>
                            {
                                new DBQueryField("ID", item.ID, DBDataType.Integer),
                                                new DBQueryField("PersonID", item.PersonInfo.ID, DBDataType.Integer),
                                                new DBQueryField("Date", item.Date, DBDataType.Date),
                                                new DBQueryField("Price", item.Price, DBDataType.Double),
                                                new DBQueryField("Description", item.Desc, DBDataType.String),
                                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
                                                                };

            return Fields;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Check whether the selected Creditor can be deleted or not.
        /// </summary>
        /// <param name="id">id of Creditor that deleted</param>
        public static DeleteStates CanDelete(int id)
        {

            return DeleteStates.OK;
        }
        /// <summary>
        /// The sheet's key column is MembershipCode for the Club, Fitness and Academy products and
        /// CodePCPOS otherwise. ExcelSaveMDB matches that value against Person.Code in either case.
        /// </summary>
        public static void ImportExcel()
        {
            string Key = "CodePCPOS";
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness || ClubConfiguration.SelectedSoftware == Constants.Softwares.Academy)
            { Key = "MembershipCode"; }

            // A 3×4 string table handed to ExcelData. Its first row names the four fields,
            // starting with the chosen key.
            string[,] Templates1 = {
								   { Key, "MemberCode", "Name", "PersonDescription" },
								   { "شماره سوابق (کد کسر از حقوق)", "کد ملی", "نام,نام و نام خانوادگی", "توضیحات 2 " },
								   { "3XXXXXXXX,D2XXXXXXX", "X*X,XXXX XXXXX", "ردیف چپ 2", "" }
			                   };
            ExcelData ed = new ExcelData(Templates1, ExcelSaveMDB);
            // The order of these fields sets the indexes that ExcelSaveMDB reads: 0 is the key, 1
            // the date (default today), 2 the price and 3 the description. Reordering them would
            // break the casts there.
            ed.Fields.Add(new ExcelField(Key, false, "", null, ExcelDataType.String, ""));
            ed.Fields.Add(new ExcelField("Date", false, "تاریخ", null, ExcelDataType.Date, DateTime.Today));
            ed.Fields.Add(new ExcelField("Price", false, "بدهی", null, ExcelDataType.Double, ""));
            ed.Fields.Add(new ExcelField("Desc", true, "توضیحات", null, ExcelDataType.String, ""));
            ExcelImportWizardForm form = new ExcelImportWizardForm(ed, false);
            form.ShowDialog();
        }
        /// <summary>
        /// Rows not marked IsValid are skipped and left as they are. Each valid row gets its own
        /// try, so a bad row is marked Fail and the rest still import. The checkFirst flag is
        /// unused and the method always returns true.
        /// </summary>
        private static bool ExcelSaveMDB(List<ExcelRow> rows, bool checkFirst)
        {
            // All people are loaded up front, so each row is matched in memory rather than by a
            // query.
            List<Person> people = Person.GetList();

            Utils.OpenConnection();
            int NextID = 1;
            // Same MAX(ID)+1 numbering as InsertGroup, falling back to 1 when the table is empty.
            try { NextID = (int)DatabaseHelper.QueryScalar("SELECT MAX(ID) FROM Creditor") + 1; }
            catch { }

            foreach (ExcelRow r in rows.Where(t => t.IsValid))
                try
                {
                    string Code = r.Values[0].ToString().Trim();
                    // The sheet value is trimmed but Person.Code is not. The comparison is exact,
                    // and the first matching person wins if codes repeat.
                    int personIndex = people.FindIndex(p => p.Code == Code);
                    if (personIndex == -1)
                    //برای جلو گیری از ورود بدهی بدون شخص
                    {
                        r.AddResult = AddDBResult.Fail;
                        r.Desc = "کد وارد شده موجود نیست";
                        continue;
                    }
                    // The person is built with only its ID, because Fields reads nothing else from
                    // it. The casts throw when a cell holds an unexpected type, and the catch
                    // below turns that into a Fail.
                    Creditor Creditor = new Creditor(0, "")
                    {
                        PersonInfo = new Person(people[personIndex].ID, ""),
                        Date = (DateTime)r.Values[1],
                        Price = (double)r.Values[2],
                        Desc = r.Values[3].ToString(),
                        ID = NextID
                    };
                    InsertPartial(Creditor);
                    // NextID advances only after a successful insert, so failed rows leave no gaps
                    // in the numbering.
                    NextID++;
                    r.AddResult = AddDBResult.Insert;
                }
                catch
                {
                    r.AddResult = AddDBResult.Fail;
                    r.Desc = "مقادیر وارد شده اشتباه است";
                }

            DatabaseHelper.MainConnection.Close();
            return true;
        }
        #endregion
    }
}
