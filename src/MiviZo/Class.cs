/*
 * Loads, saves and deletes sports-class rows through OleDb and maps each row onto a Class object.
 * The GetList overloads only build a SearchFilter and pass it to GetList(SearchFilter), which
 * joins Class with Sports and Person, leaves out rows marked deleted or having a FinishDate, and
 * turns each row into an object through Read; Get does the same for one ID. Insert, InsertPartial
 * and Update all take their column list from GetFields, while Delete, DeleteCascade and
 * ChangeStatus run SQL text directly. Most methods call Utils.OpenConnection and close
 * DatabaseHelper.MainConnection at the end, whereas Get closes it only if it opened it.
 * SendGroupSMS builds one message per enrolled member from a configured template and hands them to
 * a sending form.
 */
using System;
using System.Collections.Generic;
using ValdaLor.Code;
using System.Data.OleDb;
using App.Database;
using App.Config;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// کلاس ورزشی
    /// </summary>
    public class Class : ValdaLor.Classes.IEntity
    {
        #region Variables & Properties

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private Sport _SportInfo;
        public Sport SportInfo
        {
            get { return _SportInfo; }
            set { _SportInfo = value; }
        }

        private Person _CoachInfo;
        public Person CoachInfo
        {
            get { return _CoachInfo; }
            set { _CoachInfo = value; }
        }

        /// <summary>
        /// Read fills this from the Person row's LastName, which the queries alias as CoachName.
        /// GetFields does not include it, so it is never written back to the Class table.
        /// </summary>
        public string CoachName { get; set; }

        private string _Salon;
        public string Salon
        {
            get { return _Salon; }
            set { _Salon = value; }
        }

        private string _Schedule;
        public string Schedule
        {
            get { return _Schedule; }
            set { _Schedule = value; }
        }

        private double _FixedFee;
        public double FixedFee
        {
            get { return _FixedFee; }
            set { _FixedFee = value; }
        }

        private string _CreditType;
        public string CreditType
        {
            get { return _CreditType; }
            set { _CreditType = value; }
        }

        private double _Sessions;
        public double Sessions
        {
            get { return _Sessions; }
            set { _Sessions = value; }
        }


        private string _Sex;
        public string Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        private DateTime _StartDate;
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        /// <summary>
        /// Null means the class has no finish date. GetList(SearchFilter) returns only classes
        /// whose FinishDate is null, while Get and GetList_240 do not filter on it.
        /// </summary>
        private DateTime? _FinishDate;
        public DateTime? FinishDate
        {
            get { return _FinishDate; }
            set { _FinishDate = value; }
        }

        private string _Desc;
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        private bool _FullTime;
        public bool FullTime
        {
            get { return _FullTime; }
            set { _FullTime = value; }
        }

        /// <summary>
        /// Kept in the Type column. GetTypeText gives a label for 1, 2 and 3 and an empty string
        /// for any other value.
        /// </summary>
        private int _ClassType;
        public int ClassType
        {
            get { return _ClassType; }
            set { _ClassType = value; }
        }

        private int _MaxCapacity;
        public int MaxCapacity
        {
            get { return _MaxCapacity; }
            set { _MaxCapacity = value; }
        }

        /// <summary>
        /// GetFields does not include this, so Insert and Update never write it; ChangeStatus flips
        /// it in the database. Every GetList overload except GetList(int?, bool?) asks for Status
        /// true only.
        /// </summary>
        private bool _Status;
        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private DateTime _RegTime;
        public DateTime RegTime
        {
            get { return _RegTime; }
            set { _RegTime = value; }
        }

        private DateTime _EditTime;
        public DateTime EditTime
        {
            get { return _EditTime; }
            set { _EditTime = value; }
        }

        /// <summary>
        /// Read fills this with only the RegUserID and an empty name.
        /// </summary>
        private ValdaLor.Classes.User _UserInfo;
        public ValdaLor.Classes.User UserInfo
        {
            get { return _UserInfo; }
            set { _UserInfo = value; }
        }

        /// <summary>
        /// Rows with this flag set are left out of GetList, Get and GetList_240. Delete and
        /// DeleteCascade remove rows outright instead of setting it.
        /// </summary>
        private bool _Deleted;
        public bool Deleted
        {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        /// <summary>
        /// Read and Read_240 turn a null MemberCount or FormingCount into 0 and otherwise parse the
        /// value's text as an int. Neither count is written by GetFields.
        /// </summary>
        private int _MemberCount;
        public int MemberCount
        {
            get { return _MemberCount; }
            set { _MemberCount = value; }
        }

        private int _FormingCount;
        public int FormingCount
        {
            get { return _FormingCount; }
            set { _FormingCount = value; }
        }

        #endregion

        #region Constructors

        public Class() { }
        public Class(int id, string name)
        {
            ID = id; Name = name;
        }

        /// <summary>
        /// Anything that shows the object as text shows the class name, or null when Name was never
        /// set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Methods

        /// <summary>
        /// دریافت همه کلاس های ورزشی
        /// </summary>
        public static List<Class> GetList()
        {
            // Only Status is set, so sport, date range and sort are left out and BuildOrderBy
            // receives a filter with no sort column.
            return GetList(new SearchFilter() { Status = true });
        }

        /// <summary>
        /// دریافت همه کلاس های ثبت شده در یک بازه زمانی
        /// </summary>
        public static List<Class> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, Status = true });
        }

        /// <summary>
        /// دریافت همه کلاس ها با مرتب سازی
        /// </summary>
        public static List<Class> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, Status = true });
        }

        /// <summary>
        /// دریافت همه کلاس های یک ورزش
        /// </summary>
        public static List<Class> GetList(int? sportID)
        {
            return GetList(new SearchFilter() { SportID = sportID, Status = true });
        }

        /// <summary>
        /// دریافت همه کلاس های یک ورزش با شرایط
        /// </summary>
        public static List<Class> GetList(int? sportID, bool? status)
        {
            // A null status drops the status condition, so active and inactive classes both come
            // back; a null sportID drops the sport condition.
            return GetList(new SearchFilter() { SportID = sportID, Status = status });
        }

        /// <summary>
        /// دریافت همه کلاس های ثبت شده در یک بازه زمانی با مرتب سازی
        /// </summary>
        public static List<Class> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to, Status = true });
        }

        /// <summary>
        /// دریافت همه کلاس های ثبت شده با مرتب سازی و جستجو در یک بازه زمانی
        /// </summary>
        public static List<Class> GetList(SearchFilter sf)
        {
            List<Class> list = new List<Class>();
            Utils.OpenConnection();

            // "WHERE True" lets each optional condition below start with AND whether or not
            // another condition precedes it. The inner join on Person leaves out any class whose
            // CoachID has no matching person.
            string query = "SELECT C.*, S.Name AS SportName, P.LastName AS CoachName, P.Sex FROM (Class C INNER JOIN Sports S ON C.SportID = S.ID) INNER JOIN Person P ON C.CoachID = P.ID WHERE True";
            // A bool formats as True or False, so Status = true appends " AND C.Status = True "; a
            // null Status adds nothing.
            query += !sf.Status.HasValue ? "" : string.Format(" AND {0}Status = {1} ", "C.", sf.Status);
            query += !sf.SportID.HasValue ? "" : string.Format(" AND SportID = {0} ", sf.SportID);
            query += " AND C.Deleted = 0 "; // در نتایج جستجو کلاس های حذف شده نمایش داده نشوند
            // The {date} marker stays in the text for Utils.GetDateCmd, which is given the
            // C.RegTime column and the filter's DateFrom and DateTo.
            query += " AND FinishDate IS NULL AND {date} ";
            // BuildOrderBy receives C.Name as its first argument together with the filter, and its
            // result is appended after all WHERE conditions.
            query += AttendanceBatch.BuildOrderBy("C.Name", false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(query, "C.RegTime", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(Read(dr));
            }
            // The reader is closed before the connection it runs on.
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// دریافت اطلاعات یک کلاس
        /// </summary>
        public static Class Get(int id)
        {
            Class a = null;
            // OpenIfClosed reports whether it opened the connection, and CloseIfOpened closes it
            // only in that case, so Get can run while a caller already holds the connection open.
            bool opendb = ControlHelpers.OpenIfClosed();
            // Unlike GetList, no Status or FinishDate check is made, so an inactive or finished
            // class is still returned; the result stays null when no row matches or the row is
            // marked deleted.
            string query = "SELECT C.*, S.Name AS SportName, P.LastName AS CoachName, P.Sex FROM (Class C INNER JOIN Sports S ON C.SportID = S.ID) INNER JOIN Person P ON C.CoachID = P.ID WHERE C.ID=" + id.ToString() + " AND C.Deleted = 0";
            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                a = Read(dr);
            dr.Close();
            ControlHelpers.CloseIfOpened(opendb);
            return a;
        }

        /// <summary>
        /// دریافت نام نوع کلاس
        /// </summary>
        public static string GetTypeText(int type)
        {
            // For example 2 gives the second label, while 0 or 4 give an empty string.
            return type == 1 ? "روزانه"
                : type == 2 ? "هفتگی"
                : type == 3 ? "ماهیانه"
                : "";
        }

        /// <summary>
        /// افزودن کلاس ورزشی
        /// </summary>
        public static int Insert(Class item)
        {
            // GetFields passes item.ID along with the other fields, and the value returned by
            // NextIdAndInsert is handed back to the caller.
            return DatabaseHelper.NextIdAndInsert(GetFields(item, false), "Class");
        }

        /// <summary>
        /// افزودن کلاس ورزشی با تنظیم خاص برای کارهای سنگین و تکراری
        /// </summary>
        public static void InsertPartial(Class item)
        {
            // Unlike Insert, this goes straight to InsertRecord, with the ID field taken as it is
            // set on item, and returns nothing.
            DatabaseHelper.InsertRecord(GetFields(item, false), "Class");
        }

        /// <summary>
        /// ویرایش کلاس ورزشی
        /// </summary>
        public static int Update(Class item)
        {
            // The same field list as for inserts is used, so an edit also sets RegTime to the
            // current time and RegUserID to the current user.
            return DatabaseHelper.UpdateRecord(GetFields(item, true), "Class");
        }

        /// <summary>
        /// حذف کلاس ورزشی
        /// </summary>
        public static void Delete(int id)
        {
            // Passing false skips CanDelete, so the row is removed unconditionally.
            Delete(id, false);
        }
        
        /// <summary>
        /// حذف کلاس ورزشی با کنترل ارجاعی بودن
        /// </summary>
        public static ValdaLor.Classes.DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            ValdaLor.Classes.DeleteStates flg = ValdaLor.Classes.DeleteStates.OK;
            // CanDelete returns OK for every id, so both values of check end in the DELETE.
            if (check)
                flg = CanDelete(id);
            if (flg == ValdaLor.Classes.DeleteStates.OK)
            {
                // Only the Class row is removed; enrolments, invoices and other rows that refer to
                // the class are left, which DeleteCascade handles.
                DatabaseHelper.ExecuteCommand("DELETE FROM Class WHERE ID=" + id.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return flg;
        }

        /// <summary>
        /// حذف کلاس ورزشی به همراه زیرمجموعه هایش
        /// </summary>
        public static void DeleteCascade(int classID)
        {
            // The enrolments are read before this method opens the connection and before any row
            // is deleted, so the loop sees every enrolment of the class.
            List<PersonClass> plist = PersonClass.GetList(classID);
            Utils.OpenConnection();
            // This matches through the enrolments of the class, so it runs before the loop below
            // deletes them.
            DatabaseHelper.ExecuteCommand("DELETE FROM WeeklySessions WHERE PersonClassID IN (SELECT ID FROM PersonClasses WHERE ClassID=" + classID.ToString() + ")");
            foreach (PersonClass pc in plist)
            {
                // Discount rows are matched through their invoices, so they are removed before the
                // Invoice rows they point to.
                DatabaseHelper.ExecuteCommand("DELETE FROM Discount WHERE InvoiceID IN (SELECT ID FROM Invoice WHERE PersonClassID=" + pc.ID.ToString() + ")");
                DatabaseHelper.ExecuteCommand("DELETE FROM Invoice WHERE PersonClassID=" + pc.ID.ToString());

                // Only enrolments whose ValidateType is PermanentTime change the person's
                // BalanceSessions; the others just lose their invoices, discounts and enrolment
                // row.
                if (pc.ValidateType == ValidateTypes.PermanentTime)
                {
                    // The subquery reads the enrolment's own Sessions value, so this update has to
                    // run before the PersonClasses row is deleted on the following lines. For
                    // example, a balance of 20 and an enrolment of 8 sessions leaves 12. Only a
                    // person not marked deleted is updated.
                    string updatequery = "UPDATE Person SET BalanceSessions = BalanceSessions - (SELECT SumSessions FROM PersonClasses WHERE ID = " + pc.ID.ToString() + ") WHERE ID = @personID AND Deleted = @deleted";
                    OleDbCommand updatecmd = new OleDbCommand(updatequery, DatabaseHelper.MainConnection);
                    // OleDb binds parameters by position, not by name, so these two AddWithValue
                    // calls must stay in the same order as @personID and @deleted appear in the
                    // text.
                    updatecmd.Parameters.AddWithValue("@personID", pc.PersonInfo.ID.ToString());
                    updatecmd.Parameters.AddWithValue("@deleted", "0");
                    updatecmd.ExecuteNonQuery();
                }
                DatabaseHelper.ExecuteCommand("DELETE FROM PersonClasses WHERE ID=" + pc.ID.ToString());
            }

            // Once every enrolment is gone, the Mojodi and Role rows tied to the class are
            // removed, and the Class row is deleted last.
            DatabaseHelper.ExecuteCommand("DELETE FROM Mojodi WHERE ClassID=" + classID.ToString());
            DatabaseHelper.ExecuteCommand("DELETE FROM Role WHERE ClassID=" + classID.ToString());
            DatabaseHelper.ExecuteCommand("DELETE FROM Class WHERE ID=" + classID.ToString());
            DatabaseHelper.MainConnection.Close();
        }


        /// <summary>
        /// کنترل تکراری بودن کلاس ورزشی
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            // Trimming stops leading or trailing spaces from hiding a duplicate name; a null name
            // throws NullReferenceException here.
            return DatabaseHelper.RecordExists("Class", "Name", name.Trim(), "ID", id);
        }

        /// <summary>
        /// تغییر وضعیت کلاس ورزشی
        /// </summary>
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // The flip happens in SQL, so two calls restore the first value; an id with no row
            // changes nothing.
            DatabaseHelper.ExecuteCommand("UPDATE Class SET Status = NOT(Status) WHERE ID = " + id.ToString());
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// خواندن اطلاعات یک کلاس ورزشی به کمک دیتاریدر
        /// </summary>
        private static Class Read(OleDbDataReader dr)
        {
            // Each cast needs the column type to match, e.g. FixedFee and Sessions must be Double
            // and Type an integer, or InvalidCastException is thrown. FinishDate is the only date
            // read as nullable, and CoachInfo stays null when CoachID is null.
            var item = new Class((int)dr["ID"], dr["Name"].ToString())
            {
                SportInfo = new Sport((int)dr["SportID"], dr["SportName"].ToString()),
                CoachInfo = dr["CoachID"] == DBNull.Value ? null : new Person((int)dr["CoachID"], dr["CoachName"].ToString()),
                CoachName = dr["CoachName"] == DBNull.Value ? String.Empty : dr["CoachName"].ToString(),
                Salon = dr["Salon"].ToString(),
                Schedule = dr["Schedule"].ToString(),
                FixedFee = (double)dr["FixedFee"],
                CreditType = dr["CreditType"].ToString(),
                Sessions = (double)dr["Sessions"],
                Sex = dr["Sex"].ToString(),
                StartDate = (DateTime)dr["StartDate"],
                FinishDate = dr["FinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)dr["FinishDate"],
                Desc = dr["Desc"].ToString(),
                FullTime = (bool)dr["FullTime"],
                ClassType = (int)dr["Type"],
                MaxCapacity = (int)dr["MaxCapacity"],
                MemberCount = dr["MemberCount"] == DBNull.Value ? 0 : int.Parse(dr["MemberCount"].ToString()),
                FormingCount = dr["FormingCount"] == DBNull.Value ? 0 : int.Parse(dr["FormingCount"].ToString()),
                Status = (bool)dr["Status"],
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new ValdaLor.Classes.User((int)dr["RegUserID"], "")
            };
            return item;
        }

        /// <summary>
        /// تعیین فیلدهای مجاز برای افزودن یا ویرایش و مشخص کردن نوع آنها
        /// </summary>
        private static List<DBQueryField> GetFields(Class item, bool isEdit)
        {
            // When isEdit is false the fields are for a new row, and when true for an edit. The same
            // fields are produced either way.
            List<DBQueryField> list = new List<DBQueryField>();
            // The isEdit argument is not read. ID is always included, for inserts as well as
            // edits.
            list.Add(new DBQueryField("ID", item.ID, DBDataType.Integer));
            list.Add(new DBQueryField("Name", item.Name, DBDataType.String));
            list.Add(new DBQueryField("SportID", item.SportInfo.ID, DBDataType.Integer));
            // A class with no coach writes DBNull into CoachID.
            list.Add(new DBQueryField("CoachID", item.CoachInfo == null ? DBNull.Value : (object)item.CoachInfo.ID, DBDataType.Integer));
            list.Add(new DBQueryField("Salon", item.Salon, DBDataType.String));
            list.Add(new DBQueryField("Schedule", item.Schedule, DBDataType.String));
            list.Add(new DBQueryField("FixedFee", item.FixedFee, DBDataType.Double));
            list.Add(new DBQueryField("CreditType", item.CreditType, DBDataType.String));
            list.Add(new DBQueryField("Sessions", item.Sessions, DBDataType.Double));
            list.Add(new DBQueryField("Sex", item.Sex, DBDataType.String));
            list.Add(new DBQueryField("StartDate", item.StartDate, DBDataType.Date));
            list.Add(new DBQueryField("FinishDate", item.FinishDate, DBDataType.Date));
            list.Add(new DBQueryField("Desc", item.Desc, DBDataType.String));
            list.Add(new DBQueryField("FullTime", item.FullTime, DBDataType.Boolean));
            list.Add(new DBQueryField("Type", item.ClassType, DBDataType.Integer));
            list.Add(new DBQueryField("MaxCapacity", item.MaxCapacity, DBDataType.Integer));
            // RegTime and RegUserID are taken from the clock and the current user on every call.
            // Status, Deleted and EditTime are not in the list, so they are never written here.
            list.Add(new DBQueryField("RegTime", DateTime.Now, DBDataType.Now));
            list.Add(new DBQueryField("RegUserID", ValdaLor.Classes.User.CurrentUser.ID, DBDataType.Integer));
            return list;
        }

        #endregion

        /// <summary>
        /// لیست کلاس های ورزشی برای تولید فاکتور
        /// </summary>
        public static List<Class> GetList_240()
        {
            List<Class> list = new List<Class>();
            Utils.OpenConnection();

            // Only classes with Status true and not marked deleted are returned. Unlike GetList
            // there is no FinishDate condition, no {date} marker and no sort.
            string query = "SELECT C.*, S.Name AS SportName,P.LastName AS CoachName,P.Sex FROM (Class C INNER JOIN Sports S ON C.SportID = S.ID) INNER JOIN Person P ON C.CoachID = P.ID WHERE ";
            query += " C.Status = True";
            query += " AND C.Deleted = 0 ";
            // GetDateCmd gets the RegTime column and a null range on both ends.
            OleDbCommand cmd = Utils.GetDateCmd(query, "RegTime", null, null);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(Read_240(dr));
            }
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Maps a row like Read does, but Deleted, EditTime and UserInfo are not set, so they stay
        /// false, DateTime.MinValue and null.
        /// </summary>
        private static Class Read_240(OleDbDataReader dr)
        {
            var item = new Class((int)dr["ID"], dr["Name"].ToString())
            {
                SportInfo = new Sport((int)dr["SportID"], dr["SportName"].ToString()),
                CoachInfo = dr["CoachID"] == DBNull.Value ? null : new Person((int)dr["CoachID"], dr["CoachName"].ToString()),
                CoachName = dr["CoachName"] == DBNull.Value ? "" : dr["CoachName"].ToString(),
                Salon = dr["Salon"].ToString(),
                Schedule = dr["Schedule"].ToString(),
                FixedFee = (double)dr["FixedFee"],
                CreditType = dr["CreditType"].ToString(),
                Sessions = (double)dr["Sessions"],
                Sex = dr["Sex"].ToString(),
                StartDate = (DateTime)dr["StartDate"],
                FinishDate = dr["FinishDate"] == DBNull.Value ? (DateTime?)null : (DateTime?)dr["FinishDate"],
                Desc = dr["Desc"].ToString(),
                FullTime = (bool)dr["FullTime"],
                ClassType = (int)dr["Type"],
                MaxCapacity = (int)dr["MaxCapacity"],
                MemberCount = dr["MemberCount"] != DBNull.Value ? int.Parse(dr["MemberCount"].ToString()) : 0,
                FormingCount = dr["FormingCount"] != DBNull.Value ? int.Parse(dr["FormingCount"].ToString()) : 0,
                Status = (bool)dr["Status"],
                RegTime = (DateTime)dr["RegTime"],
            };
            return item;
        }

        /// <summary>
        /// Returns OK for every id without reading the database.
        /// </summary>
        public static ValdaLor.Classes.DeleteStates CanDelete(int id)
        {
            return ValdaLor.Classes.DeleteStates.OK;
        }

        public static void SendGroupSMS(int id)
        {
            // The message template is the configuration section with ID 8; Array.Find gives null
            // if no section has that ID.
            var sms = Array.Find(ClubConfiguration.SectionTable, s => s.ID == 8);

            var list = new List<SMSMessage>();
            Utils.OpenConnection();
            // Members are limited to the class's enrolments and to persons and classes not marked
            // deleted. The inner joins to Schedule and Grade also drop persons whose SchoolID or
            // grade row has no match.
            string query = "select P.ID, P.FirstName & ' ' & P.LastName AS Name, P.Tel, P.Mobile, P.BalanceTotal - P.BalanceExpense - P.BalanceSessions AS Remain, P.BalanceExpense, P.BalanceSessions, P.BalanceTime, PC.RegTime, PC.RegTime2,PC.ValidateStart, PC.ValidateFinish, S.Name AS SchoolName, S.CodeP AS CodePAmuzesh, G.Name As GradeName"
                    + " From(((Person P INNER JOIN PersonClasses PC ON(P.ID = PC.MemberID) And PC.ClassID = {0} And P.Deleted = 0) INNER JOIN Class C ON(C.ID = PC.ClassID And C.Deleted = 0)) INNER JOIN Schedule S ON (P.SchoolID = S.ID))"
                    + " INNER JOIN Grade G ON (S.Grade = G.ID)";
            // The class id replaces {0}, so only that class's enrolments are selected.
            query = string.Format(query, id.ToString());
            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // Each member starts from a fresh copy of the template. Each token is then
                // replaced with the column it is paired with below, e.g. FathersName with the
                // person ID and StartDate with the school name.
                string body = sms.Text;

                body = body.Replace(SMSToken.FathersName, dr["ID"].ToString());
                body = body.Replace(SMSToken.PersonName, dr["Name"].ToString());
                body = body.Replace(SMSToken.StartDate, dr["SchoolName"].ToString());
                body = body.Replace(SMSToken.FinishDate, dr["GradeName"].ToString());
                body = body.Replace(SMSToken.Amount, dr["CodePAmuzesh"].ToString());

                // A DBNull value gives an empty string, so when Tel is missing only the mobile
                // number remains after Trim; when both exist they are joined by one space.
                list.Add(new SMSMessage(dr["Name"].ToString(), (dr["Mobile"]?.ToString() + " " + dr["Tel"]?.ToString()).Trim(), body));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            // With no matching members an error box is shown and no sending form opens.
            if (list.Count == 0)
            {
                ValdaLor.Controls.MessageBoxFa.Show("هیچ مشتری با جنسیت مورد نظر ثبت نام نکرده است", "خطا", ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Error);
                return;
            }
            // The form is modal, so this method returns only after it is closed.
            var f = new Tools.SMSSendingForm(list);
            f.ShowDialog();
        }

        /// <summary>
        /// Each entry pairs a column expression with a Persian label and a flag. The expressions
        /// use the C, S and P aliases that the queries here give to Class, Sports and Person.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("C.ID", "کد", false),
            new SortItem("C.Name", "نام کلاس", false),
            new SortItem("S.Name", "رشته ورزشی", true),
            new SortItem("P.Name", "مربی", true),
            new SortItem("C.Salon", "سالن", true),
            new SortItem("C.Schedule", "برنامه", false),
            new SortItem("C.FixedFee", "شهریه", true),
            new SortItem("C.CreditType", "نوع اعتبار", true),
            new SortItem("C.Sessions", "تعداد جلسات", true),
            new SortItem("C.Sex", "جنسیت", true),
            new SortItem("C.StartDate", "تاریخ شروع", true),
            new SortItem("C.FinishDate", "تاریخ پایان", true),
            new SortItem("C.FullTime", "تمام وقت", true),
            new SortItem("C.Type", "نوع کلاس", true),
            new SortItem("C.MaxCapacity", "ظرفیت", true),
            new SortItem("C.Status", "وضعیت", true),
            new SortItem("C.RegTime", "زمان ثبت", true)
        };

        /// <summary>
        /// لیست ثبت نامی ها با عضو، کلاس و کاربر ثبت کننده. The joins are closed in parentheses, so
        /// one more join may follow; it has no WHERE.
        /// </summary>
        public static class CommonQueryProvider
        {
            /// <summary>
            /// Joins enrolments to their members and classes; the LEFT JOIN keeps enrolments whose
            /// EditUserID has no Users row, and no Users columns are selected. Several columns come
            /// back under other names, e.g. Members.NationalCode as PPrice and Classes.CreditType
            /// as cbDiscount, so readers must use those aliases.
            /// </summary>
            public const string QUERY = "SELECT PersonClasses.*, Members.LastName, Members.FirstName, Members.NationalCode AS PPrice, Members.Code AS RegShNo, Members.Sex, Members.Father, Members.ShSh, Members.Tel, Members.Mobile, Members.Fax, Members.Email, Members.PostalCode, Members.Address, Members.[Desc] AS Notes, Classes.Name AS cName, Classes.CreditType AS cbDiscount, Classes.[Type] AS ClassType, Classes.StartDate AS cStartDate, Classes.FinishDate AS cFinishDate, Classes.Sessions AS cSessions FROM (((PersonClasses INNER JOIN Person AS Members ON Members.ID = PersonClasses.MemberID) INNER JOIN Class AS Classes ON Classes.ID = PersonClasses.ClassID) LEFT JOIN Users ON Users.ID = PersonClasses.EditUserID)";
        }
    }
}
