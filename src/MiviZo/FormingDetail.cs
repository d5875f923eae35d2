/*
 * Holds one person's attendance record for a session (a Forming) and reads and writes such records
 * in an OleDb database. Read methods build SQL joining FormingDetail with Forming, Person and
 * Class, add filters from a SearchFilter, and turn each row into a FormingDetail. Write methods
 * turn an item into a DBQueryField list and hand it to DatabaseHelper. Most methods open the
 * shared connection with Utils.OpenConnection and close DatabaseHelper.MainConnection before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using System.Windows.Forms;
using App.Database;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// The properties pass straight through to their fD fields with no checks. Each query method
    /// fills only some of them: GetListSum leaves ID 0, Name empty and FormingInfo null, and
    /// GetPresentList fills only PersonInfo and State.
    /// </summary>
    public class FormingDetail : IEntity
    {
        #region Properties
        private int fDID;
        public int ID
        {
            get { return fDID; }
            set { fDID = value; }
        }
        private string fDName;
        public string Name
        {
            get { return fDName; }
            set { fDName = value; }
        }
        private Forming fDFormingInfo;
        public Forming FormingInfo
        {
            get { return fDFormingInfo; }
            set { fDFormingInfo = value; }
        }
        private Person fDPersonInfo;
        public Person PersonInfo
        {
            get { return fDPersonInfo; }
            set { fDPersonInfo = value; }
        }
        private Class fDClassInfo;
        public Class ClassInfo
        {
            get { return fDClassInfo; }
            set { fDClassInfo = value; }
        }
        private bool fDIsPresent;
        public bool IsPresent
        {
            get { return fDIsPresent; }
            set { fDIsPresent = value; }
        }
        private DateTime fDRegTime;
        public DateTime RegTime
        {
            get { return fDRegTime; }
            set { fDRegTime = value; }
        }
        private DateTime fDEditTime;
        public DateTime EditTime
        {
            get { return fDEditTime; }
            set { fDEditTime = value; }
        }
        private User fDUserInfo;
        public User UserInfo
        {
            get { return fDUserInfo; }
            set { fDUserInfo = value; }
        }
        /// <summary>
        /// Set only by GetListSum; it stays 0 on items from the other methods.
        /// </summary>
        private int fDSumPresent;
        public int SumPresent
        {
            get { return fDSumPresent; }
            set { fDSumPresent = value; }
        }
        /// <summary>
        /// Set only by GetPresentList, from the record's State column.
        /// </summary>
        private string fDState;
        public string State
        {
            get { return fDState; }
            set { fDState = value; }
        }
        #endregion

        public FormingDetail()
        {
        }

        public FormingDetail(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        /// <summary>
        /// Name is empty or null on items from this class's queries, so this returns that unless a
        /// caller sets Name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        #region CRUDs

        /// <summary>
        /// These overloads only wrap their arguments in a SearchFilter. A null ID adds no
        /// condition, so GetList() returns every record within the filter's default date range.
        /// </summary>
        public static List<FormingDetail> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<FormingDetail> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<FormingDetail> GetList(int? formingID, int? personID)
        {
            return GetList(new SearchFilter() { FormingID = formingID, PersonID = personID });
        }

        public static List<FormingDetail> GetList(string sort, bool asc, int? formingID, int? personID)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, FormingID = formingID, PersonID = personID });
        }

        /// <summary>
        /// A record with its session's date and class and its person's name and code. The class is
        /// the session's: FormingDetail stores none of its own.
        /// </summary>
        private const string SelectSql = "select FormingDetail.*, Forming.ClassID, Forming.Date, Person.FirstName, Person.LastName, Person.Code, Class.Name AS ClassName " +
            "from FormingDetail, Forming, Person, Class where FormingDetail.FormingID=Forming.ID and Person.ID=FormingDetail.PersonID and Forming.ClassID=Class.ID";

        public static List<FormingDetail> GetList(SearchFilter sf)
        {
            List<FormingDetail> list = new List<FormingDetail>();
            Utils.OpenConnection();

            // The {date} marker is left in the text, then passed to Utils.GetDateCmd with the
            // Forming.Date column and the filter's DateFrom and DateTo, which builds the command.
            string query = SelectSql + " AND {date}";
            // The IDs are formatted into the SQL as plain integers, and each condition is added
            // only when its value is non-null.
            query += sf.FormingID == null ? "" : string.Format(" and FormingDetail.FormingID={0}", sf.FormingID);
            query += sf.PersonID == null ? "" : string.Format(" and FormingDetail.PersonID={0}", sf.PersonID);
            query += sf.ClassID == null ? "" : string.Format(" and Forming.ClassID={0}", sf.ClassID);
            // FormingDetail.ID is the default sort column passed to AttendanceBatch.BuildOrderBy,
            // together with the filter's sort settings.
            query += AttendanceBatch.BuildOrderBy("FormingDetail.ID", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(query, "Forming.Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Read depends on the exact column set of SelectSql, so a change to that select
                // must be matched there.
                list.Add(Read(reader));
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Totals present records per person and class. The CInt of a boolean feeds Sum, so only
        /// records marked present add to a member's total; Jet's True is -1, so the total is
        /// taken as its Abs.
        /// </summary>
        public static List<FormingDetail> GetListSum(SearchFilter sf)
        {
            List<FormingDetail> list = new List<FormingDetail>();
            Utils.OpenConnection();

            string query = "select Person.ID, Person.FirstName, Person.LastName, Person.Code, Class.ID AS ClassID, Class.Name AS ClassName, Abs(Sum(CInt(IsPresent))) AS SumPresent " +
                "from FormingDetail, Forming, Person, Class where FormingDetail.FormingID=Forming.ID and Person.ID=FormingDetail.PersonID and Forming.ClassID=Class.ID AND {date}";
            query += sf.PersonID == null ? "" : string.Format(" and FormingDetail.PersonID={0}", sf.PersonID);
            query += sf.ClassID == null ? "" : string.Format(" and Forming.ClassID={0}", sf.ClassID);
            // Grouping gives one row per person per class. A person in two classes appears twice.
            // For example, three records in one class with two marked present give CInt values -1,
            // -1, 0, a Sum of -2 and a total of 2.
            query += " group by Person.ID, Person.FirstName, Person.LastName, Person.Code, Class.ID, Class.Name";
            // Sorting defaults to first and last name, with true passed as the flag.
            query += AttendanceBatch.BuildOrderBy("Person.FirstName, Person.LastName", true, sf);

            OleDbCommand cmd = Utils.GetDateCmd(query, "Forming.Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // The selected Person.ID comes back as the column ID, so it becomes PersonInfo's
                // ID. The item's own ID stays 0.
                FormingDetail item = new FormingDetail(0, "")
                {
                    PersonInfo = new Person((int)reader["ID"], reader["FirstName"].ToString(), reader["LastName"].ToString(), "", "", reader["Code"].ToString()),
                    ClassInfo = new Class((int)reader["ClassID"], reader["ClassName"].ToString()),
                    SumPresent = (int)reader["SumPresent"]
                };
                list.Add(item);
            }
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        public static List<FormingDetail> GetPresentList(int formingID)
        {
            List<FormingDetail> list = new List<FormingDetail>();
            Utils.OpenConnection();

            // OleDb binds parameters by position, not by name, and this query has a single one.
            string query = SelectSql + " and FormingID=@FormingID";

            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("@FormingID", formingID);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Only the person's name, code and State are read. The Person's ID is 0 and
                // IsPresent is left false whatever the row holds.
                FormingDetail item = new FormingDetail()
                {
                    PersonInfo = new Person(0, reader["FirstName"].ToString(), reader["LastName"].ToString(), "", "", reader["Code"].ToString()),
                    State = reader["State"].ToString()
                };
                list.Add(item);
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Returns null when no record has the given ID. If several rows came back, only the first
        /// would be read.
        /// </summary>
        public static FormingDetail Get(int id)
        {
            FormingDetail item = null;
            Utils.OpenConnection();

            string query = SelectSql + " and FormingDetail.ID=" + id.ToString();

            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                item = Read(reader);
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// The item's ID is part of the field list. DatabaseHelper.NextIdAndInsert's result is
        /// returned as is.
        /// </summary>
        public static int Insert(FormingDetail item)
        {
            List<DBQueryField> fields = GetFields(item, false);
            return DatabaseHelper.NextIdAndInsert(fields, "FormingDetail");
        }

        /// <summary>
        /// This writes item.ID exactly as given, so the caller must supply an unused ID, as
        /// InsertGroup does.
        /// </summary>
        public static void InsertPartial(FormingDetail item)
        {
            List<DBQueryField> fields = GetFields(item, false);
            DatabaseHelper.InsertRecord(fields, "FormingDetail");
        }

        /// <summary>
        /// Passes true for haveWhere. The list holds ID, FormingID, PersonID, IsPresent, EditTime
        /// and UserID, and DatabaseHelper.UpdateRecord receives all of them.
        /// </summary>
        public static int Update(FormingDetail item)
        {
            List<DBQueryField> fields = GetFields(item, true);
            return DatabaseHelper.UpdateRecord(fields, "FormingDetail");
        }

        public static DeleteStates Delete(int id)
        {
            return Delete(id, true);
        }

        /// <summary>
        /// With check false, CanDelete is skipped. Any state other than OK leaves the row in place
        /// and is returned to the caller.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates ds = DeleteStates.OK;
            if (check) ds = CanDelete(id);
            if (ds == DeleteStates.OK)
            {
                DatabaseHelper.ExecuteCommand("delete * from FormingDetail where ID=" + id.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return ds;
        }

        /// <summary>
        /// Inserts one absent record per person ID for the session. If max(ID) is 7 and people is
        /// [4, 9], records 8 and 9 are written with PersonID 4 and 9. An empty list writes nothing,
        /// and a repeated person ID writes two records.
        /// </summary>
        public static void InsertGroup(int formingID, List<int> people)
        {
            Utils.OpenConnection();
            // If the scalar is not an int, as when max runs over an empty table, the cast throws
            // and the catch keeps the starting ID at 1.
            int newId = 1;
            try
            {
                newId = (int)DatabaseHelper.QueryScalar("SELECT max(ID) FROM FormingDetail") + 1;
            }
            catch { }

            // One object is reused for every row: its ID and PersonInfo.ID are changed before each
            // InsertPartial. This works because GetFields reads the values at call time.
            FormingDetail fd = new FormingDetail(newId, "")
            {
                FormingInfo = new Forming(formingID, ""),
                PersonInfo = new Person(0, ""),
                IsPresent = false,
            };

            foreach (int i in people)
            {
                fd.PersonInfo.ID = i;
                fd.ID = newId;
                newId++;
                InsertPartial(fd);
            }
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Removes every record of the session in one statement, without calling CanDelete.
        /// </summary>
        public static void DeleteGroup(int formingID)
        {
            Utils.OpenConnection();
            DatabaseHelper.ExecuteCommand("delete * from FormingDetail where FormingID=" + formingID.ToString());
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Name is trimmed before the lookup, so a null name throws. The ID is passed along with
        /// the name to DatabaseHelper.RecordExists.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("FormingDetail", "Name", name.Trim(), "ID", id);
        }

        /// <summary>
        /// Reads a row of SelectSql, where every column name is unique: the class name comes as
        /// ClassName. FormingID and IsPresent are FormingDetail's own.
        /// </summary>
        private static FormingDetail Read(OleDbDataReader reader)
        {
            FormingDetail item = new FormingDetail((int)reader["ID"], "")
            {
                FormingInfo = new Forming((int)reader["FormingID"], "") { Date= (DateTime)reader["Date"] },
                PersonInfo = new Person ((int)reader["PersonID"], reader["FirstName"].ToString(), reader["LastName"].ToString(), "", "", reader["Code"].ToString()),
                ClassInfo = new Class((int)reader["ClassID"], reader["ClassName"].ToString()),
                IsPresent = (bool)reader["IsPresent"],
                RegTime = (DateTime)reader["RegTime"],
                EditTime = (DateTime)reader["EditTime"],
                UserInfo = new User((int)reader["UserID"], ""),
            };
            return item;
        }

        /// <summary>
        /// RegTime is not in the list and haveWhere is not read. FormingInfo, PersonInfo and
        /// User.CurrentUser must all be non-null, or building the list throws. EditTime is tagged
        /// DBDataType.Now.
        /// </summary>
        private static List<DBQueryField> GetFields(FormingDetail item, bool haveWhere)
        {
            List<DBQueryField> fields = new List<DBQueryField>() {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("FormingID", item.FormingInfo.ID, DBDataType.Integer),
                new DBQueryField("PersonID", item.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("IsPresent", item.IsPresent, DBDataType.Boolean),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer),
            };
            return fields;
        }

        /// <summary>
        /// Returns OK for any ID, so Delete with or without the check removes the row.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        #endregion

        /// <summary>
        /// Each entry pairs a sort name with the SQL column text for it and a flag. ID and
        /// FormingID both map to FormingDetail.ID.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("ID", "FormingDetail.ID", false),
            new SortItem("Name", "People.Name", true),
            new SortItem("FormingName", "Forming.Date", false),
            new SortItem("FormingID", "FormingDetail.ID", true),
            new SortItem("PersonID", "FormingDetail.PersonID", true),
        };

        /// <summary>
        /// These entries name columns of GetListSum's grouped select, such as the SumPresent alias
        /// and Class.Name.
        /// </summary>
        public static SortItem[] SortItemsSum = new SortItem[]
        {
            new SortItem("Name", "Name", true),
            new SortItem("PersonName", "Name", false),
            new SortItem("ClassName", "Class.Name", true),
            new SortItem("SumPresent", "SumPresent", true),
        };

    }
}
