/*
 * Loads, saves and deletes debtor records in an OLE DB Debtor table, where each record belongs to
 * a person and to the user who last saved it. Reads join Debtor with Person, PersonGroup and
 * users, and LoadFromReaderSum turns each row into a Debtor with nested Person and PersonGroup
 * objects. Writes go through getList, which turns an object into field descriptors for
 * DatabaseHelper. Most database methods open the shared DatabaseHelper.MainConnection through
 * Utils.OpenConnection and close it when they finish. Group and Excel inserts number records
 * themselves from the table's current maximum ID, then call InsertPartial once per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Forms;
using App.Database;
using App.Config;
using PersonPresenceMaintenance;

namespace MiviZo
{
    public class Debtor : IEntity
    {
        #region Properties

        /// <summary>
        /// Insert hands the ID to DatabaseHelper.NextIdAndInsert, while InsertGroup and the Excel
        /// import set it to consecutive values starting at MAX(ID)+1.
        /// </summary>
        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Column used by GetList for the date range filter and passed as the default ordering
        /// column.
        /// </summary>
        public DateTime Date { get; set; }

        public PersonGroup PersonGroupInfo { get; set; }
        public Person PersonInfo { get; set; }

        public double Price { get; set; }

        public string Desc { get; set; }

        public DateTime RegTime { get; set; }

        public DateTime EditTime { get; set; }

        public User UserInfo { get; set; }

        /// <summary>
        /// Filled from the row when reading, but getList does not write it, so inserts and updates
        /// never change it.
        /// </summary>
        public bool Deleted { get; set; }

        #endregion

        #region Methods

        public Debtor()
        { }

        public Debtor(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }


        public static List<Debtor> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Debtor> GetList(string sort, Boolean asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Debtor> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// Builds the joined query, passes it to Utils.GetDateCmd with the filter's date bounds,
        /// and maps every returned row through LoadFromReaderSum.
        /// </summary>
        public static List<Debtor> GetList(SearchFilter sf)
        {
            List<Debtor> l = new List<Debtor>();
            Utils.OpenConnection();
            string s = "";
            // Optional person and group conditions are collected first, then appended after the
            // {date} placeholder, so each must start with AND to follow "WHERE 1=1 AND {date}".
            s += sf.PersonID == null ? "" : string.Format("AND A.PersonID={0} ", sf.PersonID);
            s += sf.PersonGroupID == null ? "" : string.Format("AND P.GroupID={0} ", sf.PersonGroupID);

            // Reassigning s wraps the collected conditions inside the full statement; the aliases
            // given here (PersonCode, PersonGroupName and the rest) are the names
            // LoadFromReaderSum reads.
            s = " SELECT A.*, P.Code AS PersonCode, P.FirstName AS PersonFirstName, P.LastName AS PersonLastName, P.NationalCode AS PersonNationalCode, P.GroupID AS PersonPersonGroupID, " +
                "P.Sex AS PersonSex, P.Father AS PersonFather, P.ShSh AS PersonShSh, P.Tel AS PersonTel, P.Mobile AS PersonMobile, P.Fax AS PersonFax, " +
                "P.Email AS PersonEmail, P.PostalCode AS PersonPostalCode, P.Address AS PersonAddress, P.[Desc] AS PersonDesc, " +
                "U.Name AS UserName, G.Name AS PersonGroupName FROM ((Debtor AS A " +
                "INNER JOIN [Person] AS P ON P.ID = A.PersonID) " +
                "INNER JOIN PersonGroup AS G ON G.ID=P.GroupID) " +
                "INNER JOIN users AS U ON A.UserID = U.[ID] WHERE 1=1 AND {date} " + s +
                AttendanceBatch.BuildOrderBy("Date", false, sf);
            // The {date} placeholder is left for Utils.GetDateCmd, which receives the statement,
            // the Date column name and the two nullable bounds from the filter.
            OleDbCommand cmd = Utils.GetDateCmd(s, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) l.Add(LoadFromReaderSum(dr));
            dr.Close();
            // Closing the shared connection here means any caller that relied on an already open
            // connection finds it closed afterwards.
            DatabaseHelper.MainConnection.Close();
            return l;
        }

        /// <summary>
        /// Returns null when no row matches; otherwise the first matching row is mapped with the
        /// same reader logic as GetList.
        /// </summary>
        public static Debtor Get(int id)
        {
            Debtor ret = null;
            Utils.OpenConnection();
            // Table, key column and id are formatted into the text, so id 7 gives "WHERE A.ID=7".
            string sql = String.Format("SELECT A.*, P.Code AS PersonCode, P.FirstName AS PersonFirstName, P.LastName AS PersonLastName, P.NationalCode AS PersonNationalCode, P.GroupID AS PersonPersonGroupID, P.Sex AS PersonSex, " +
                "P.Father AS PersonFather, P.ShSh AS PersonShSh, P.Tel AS PersonTel, P.Mobile AS PersonMobile, P.Fax AS PersonFax, P.Email AS PersonEmail, P.PostalCode AS PersonPostalCode, " +
                "P.Address AS PersonAddress, P.[Desc] AS PersonDesc, U.Name AS UserName, G.Name AS PersonGroupName FROM (({0} AS A " +
                "INNER JOIN [Person] AS P ON P.ID = A.PersonID) " +
                "INNER JOIN PersonGroup AS G ON G.ID=P.GroupID) " +
                "INNER JOIN users AS U ON A.UserID = U.[ID] " +
                "WHERE A.{1}={2} ", "Debtor", "ID", id);

            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read()) ret = LoadFromReaderSum(dr);
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return ret;
        }

        //یک رکورد از سند بد هکار را به بانک اضافه می کند
        /// <returns>Returns Inserted Debtor.ID</returns>
        public static int Insert(Debtor item)
        {
            return DatabaseHelper.NextIdAndInsert(getList(item, false), "Debtor");
        }

        //یک رکورد از سند بد هکار را به بانک اضافه می کند
        public static void InsertPartial(Debtor item)
        {
            DatabaseHelper.InsertRecord(getList(item, false), "Debtor");
        }

        /// <summary>
        /// Reuses the single debtor object for every person, changing only PersonInfo and ID before
        /// each insert. For example, with MAX(ID)=41 and three people, the rows get IDs 42, 43 and
        /// 44.
        /// </summary>
        public static void InsertGroup(List<Person> people, Debtor debtor)
        {
            Utils.OpenConnection();
            int lastid = 1;
            try
            {
                // If the scalar query or the int cast throws, the exception is swallowed and
                // numbering starts at 1.
                lastid = ((int)DatabaseHelper.QueryScalar("SELECT MAX([ID]) FROM Debtor")) + 1;
            }
            catch { }
            
            foreach (Person person in people)
            {
                debtor.PersonInfo = person;
                debtor.ID = lastid;
                lastid++;
                InsertPartial(debtor);
            }
            DatabaseHelper.MainConnection.Close();
        }

        public static int Update(Debtor item)
        {
            return DatabaseHelper.UpdateRecord(getList(item, true), "Debtor");
        }

        public static void UpdatePartial(Debtor item)
        {
            DatabaseHelper.UpdateRecordCore(getList(item, true), "Debtor");
        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// With check true, CanDelete decides first. That method currently returns OK for any id,
        /// so the delete always runs.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates result = DeleteStates.OK;
            if (check) result = CanDelete(id);
            if (result == DeleteStates.OK)
            {
                DatabaseHelper.ExecuteCommand(String.Format("DELETE FROM {0} WHERE [{1}]={2}",
                    "Debtor", "ID", id));
            }
            DatabaseHelper.MainConnection.Close();
            return result;
        }

        public static bool CheckDuplicate(int id, string name)
        {
            // Calls Trim on the name, so a null name throws before the lookup.
            return DatabaseHelper.RecordExists("Debtor", "", name.Trim(), "ID", id);
        }

        /// <summary>
        /// Needs every alias selected by GetList and Get. The direct casts on ID, Date, Price,
        /// Deleted and the time columns throw if any of those columns is null. Name stays empty,
        /// and the user gets only its ID.
        /// </summary>
        private static Debtor LoadFromReaderSum(OleDbDataReader dr)
        {
            Debtor item = new Debtor((int)dr["ID"], "") { PersonGroupInfo = new PersonGroup((int)dr["PersonPersonGroupID"], dr["PersonGroupName"].ToString()),
                PersonInfo = new Person(((int)dr["PersonID"]), dr["PersonFirstName"].ToString(), dr["PersonLastName"].ToString(), dr["PersonMobile"].ToString(),
                    dr["PersonNationalCode"].ToString(), dr["PersonCode"].ToString())
                {
                    Sex = dr["PersonSex"].ToString(), Father = dr["PersonFather"].ToString(), ShSh = dr["PersonShSh"].ToString(),
                    Tel = dr["PersonTel"].ToString(), Mobile = dr["PersonMobile"].ToString(), Fax = dr["PersonFax"].ToString(), Email = dr["PersonEmail"].ToString(),
                    PostalCode = dr["PersonPostalCode"].ToString(), Address = dr["PersonAddress"].ToString(), Desc = dr["PersonDesc"].ToString()
                },
                Date = (DateTime)dr["Date"], Price = (double)dr["Price"], Desc = dr["Desc"].ToString(), Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"], EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
                };
            return item;
        }

        /// <summary>
        /// The edit flag does not change the result. Every save stamps EditTime with the current
        /// time and UserID with User.CurrentUser, and RegTime is not part of the field list.
        /// </summary>
        private static List<DBQueryField> getList(Debtor a, Boolean edit)
        {
            List<DBQueryField> data = new List<DBQueryField>()
            {
                new DBQueryField("ID", a.ID, DBDataType.Integer),
                new DBQueryField("PersonID", a.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", a.Date, DBDataType.Date),
                new DBQueryField("Price", a.Price, DBDataType.Double),
                new DBQueryField("Desc", a.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
            return data;
        }

        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        //نمایش فرم اضافه کردن اطلاعات از فایل اکسل
        public static void ImportExcel()
        {
            string moredata = "کد";
            string[,] names = new string[,] { { moredata, "تاریخ", "تعداد جلسه", "توضیحات" }, 
                { "Code", "Date", "Count", "" }, { "String", "Date", "Double", "" } };
            ExcelData data = new ExcelData(names, FunctionImportData);
            data.Fields.Add(new ExcelField(moredata, false, "", null, ExcelDataType.String , ""));
            data.Fields.Add(new ExcelField("تاریخ", false, "Date", null, ExcelDataType.Date, DateTime.Today));
            data.Fields.Add(new ExcelField("تعداد جلسه", false, "Double", null, ExcelDataType.Double, ""));
            data.Fields.Add(new ExcelField("توضیحات", true, "", null, ExcelDataType.String, ""));
            ExcelImportWizardForm frm = new ExcelImportWizardForm(data, false);
            // The form receives FunctionImportData as the callback that does the actual inserting.
            frm.ShowDialog();
        }

        /// <summary>
        /// Takes each valid row, finds the person whose Code equals the trimmed first cell, and
        /// inserts a debtor with the row's date, amount and description. It marks each row Insert
        /// or Fail and always returns true.
        /// </summary>
        private static bool FunctionImportData(List<ExcelRow> list, bool check)
        {

            // The people are loaded once before the loop, so each code lookup is an in-memory
            // search.
            List<Person> persons = Person.GetList();
            Utils.OpenConnection();
            int lastid = 1;
            try
            {
                // Numbering works as in InsertGroup: MAX(ID)+1, or 1 if the query or cast fails.
                lastid = ((int)DatabaseHelper.QueryScalar("SELECT MAX([ID]) FROM Debtor")) + 1;
            }
            catch { }
            foreach (ExcelRow row in list.Where(t => t.IsValid))
            {
                try
                {
                    string code = row.Values[0].ToString().Trim();
                    int Num = persons.FindIndex(p => p.Code == code);
                    // An unknown code marks the row as failed and keeps the same lastid, so the
                    // next good row takes that number.
                    if (Num == -1)
                    {
                        row.AddResult = AddDBResult.Fail;
                        row.Desc = "کد وجود ندارد.";
                        continue;
                    }
                    // Values[1] and Values[2] are unboxed directly as DateTime and double, so a
                    // cell of another type goes to the catch block and the row is marked Fail.
                    Debtor item = new Debtor(0,"") { PersonInfo = new Person(persons[Num].ID, ""), Date = (DateTime)row.Values[1], Price = (double)row.Values[2],
                        Desc = row.Values[3].ToString(), ID = lastid};
                    InsertPartial(item);
                    // The counter advances only after a successful insert, so IDs stay consecutive
                    // across inserted rows.
                    lastid++;
                    row.AddResult = AddDBResult.Insert;
                }
                catch
                {
                    row.AddResult = AddDBResult.Fail;
                    row.Desc = "خطا در عملیات";
                }
            }
            DatabaseHelper.MainConnection.Close();
            return true;
        }

        /// <summary>
        /// Sort choices for debtor lists. The first argument names a column alias from GetList's
        /// query or an aggregate such as Sum(Price), and the second is the label shown to the user.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] { 
            new SortItem("PersonCode", "کد پرسنلی", false), 
            new SortItem("ID", "شماره", false), 
            new SortItem("Date", "تاریخ بدهی", true), 
            new SortItem("PersonGroupName", "گروه پرسنلی", true), 
            new SortItem("PersonPersonGroupID", "کد گروه پرسنلی", false), 
            new SortItem("Sum(Price)", "مجموع تعداد جلسه", true), 
            new SortItem("PersonFather", "نام پدر", false), 
            new SortItem("PersonSex", "جنسیت", false),
            new SortItem("PersonChild", "پرسنلی وابسته", false), 
            new SortItem("PersonShSh", "شماره شناسنامه", false), 
            new SortItem("PersonMobile", "تلفن همراه", false), 
            new SortItem("PersonTel", "تلفن", false), 
            new SortItem("PersonFax", "دورنگار", false), 
            new SortItem("PersonEmail", "پست الکترونیک", false), 
            new SortItem("PersonPostalCode", "کد پستی", false), 
            new SortItem("PersonAddress", "نشانی", false), 
            new SortItem("PersonDesc", "توضیحات پرسنلی", false),
            new SortItem("Desc", "توضیحات", true), 
            new SortItem("Price", "تعداد جلسه", true)
        };

        /// <summary>
        /// Sort choices for per-person totals, keyed on the Sum(Price) aggregate and the Tel
        /// column.
        /// </summary>
        public static SortItem[] SortItemsPersonSum = new SortItem[]
        {
            new SortItem("Sum(Price)", "مجموع تعداد جلسه", true), 
            new SortItem("Tel", "تلفن", true), 
        };

        #endregion
    }
}
