/*
 * Stores reminder rows in an OleDb table and maps each row to a Reminder object. Static methods
 * read, insert, update, soft-delete, hard-delete and rename those rows. Most methods open the
 * shared DatabaseHelper.MainConnection through Utils.OpenConnection, run one command, map rows
 * through ReadRow, close the reader and then the connection. Writes go through GetFields into
 * DatabaseHelper's insert and update helpers. Delete(int) only sets the Deleted flag, while the
 * overloads keyed on person, date or ref issue real DELETE statements, and ChangeStatus sets
 * Status to true, which takes a row out of the shown set.
 */
using System;
using System.Collections.Generic;
using OleDb = System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using App.Database;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo 
{
	/// <summary>
	/// Holds one Reminder table row; the static members below do all of its database work.
	/// </summary>
	public class Reminder : IEntity
	{
		private int _ID;
		private string _Name;
		private DateTime _Date;
		private int _Number;
		/// <summary>
		/// ReadRow sets this to Person(-1, "") when PersonID is null, and GetFields writes DBNull
		/// when it is null or has a negative ID, so -1 round-trips as "no person".
		/// </summary>
		private Person _PersonInfo;
		/// <summary>
		/// Zero stands for "no reference": GetFields stores 0 as DBNull and ReadRow turns a null
		/// RefID back into 0.
		/// </summary>
		private int _RefID;
		private string _Type;
		/// <summary>
		/// False marks a reminder that GetShownList and HasReminder still count; ChangeStatus sets
		/// it to true.
		/// </summary>
		private bool _Status;
		/// <summary>
		/// GetFields never sends RegTime, so this only ever holds what ReadRow found in the table.
		/// </summary>
		private DateTime _RegTime;
		private DateTime _EditTime;
		/// <summary>
		/// ReadRow fills only the user ID with an empty name, and GetFields writes User.CurrentUser
		/// rather than this value.
		/// </summary>
		private User _UserInfo;
		/// <summary>
		/// Soft-delete flag set by Delete(int, bool); GetList, GetShownList and CheckDuplicate
		/// filter on it, the Get and Find lookups do not.
		/// </summary>
		private bool _Deleted;

		public int ID
		{
			get{ return this._ID; }
			set{ this._ID = value; }
		}
		public string Name
		{
			get{ return this._Name; }
			set{ this._Name = value; }
		}
        /// <summary>
        /// Always mirrors Name; the private setter discards its value.
        /// </summary>
        public string Desc
        {
            get { return this.Name; }
            private set { }
        }
		public DateTime Date
		{
			get{ return this._Date; }
			set{ this._Date = value; }
		}
		public int Number
		{
			get{ return this._Number; }
			set{ this._Number = value; }
		}
		public Person PersonInfo
		{
			get{ return this._PersonInfo; }
			set{ this._PersonInfo = value; }
		}
		public int RefID
		{
			get{ return this._RefID; }
			set{ this._RefID = value; }
		}
		public string Type
		{
			get{ return this._Type; }
			set{ this._Type = value; }
		}
		public bool Status
		{
			get{ return this._Status; }
			set{ this._Status = value; }
		}
		public DateTime RegTime
		{
			get{ return this._RegTime; }
			set{ this._RegTime = value; }
		}
		public DateTime EditTime
		{
			get{ return this._EditTime; }
			set{ this._EditTime = value; }
		}
		public User UserInfo
		{
			get{ return this._UserInfo; }
			set{ this._UserInfo = value; }
		}
        public bool Deleted 
        {
            get{ return this._Deleted;}
            set{ this._Deleted = value;}
        }

		/// <summary>
		/// Used by ReadRow's object initializer, which then sets every property.
		/// </summary>
		public Reminder(){}
        public Reminder(int id, string name)
        {
            this.ID = id;
            // The assignment to Desc goes through its empty setter, so only Name is stored.
            this.Name = this.Desc = name;
        }
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Every GetList overload builds a SearchFilter and hands it to GetList(SearchFilter).
        /// </summary>
        public static List<Reminder> GetList ()
        {
            return GetList(new SearchFilter());
        }

        public static List<Reminder> GetList (string sort, bool asc)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Reminder> GetList(int personID)
        {
            return GetList(new SearchFilter { PersonID = personID });
        }

        public static List<Reminder> GetList(DateTime? from, DateTime? to, int? personID)
        {
            return GetList(new SearchFilter { DateFrom = from, DateTo = to , PersonID = personID });
        }

        /// <summary>
        /// Builds the query text in pieces, then lets Utils.GetDateCmd turn it into a command with
        /// the filter's date range.
        /// </summary>
        public static List<Reminder> GetList(SearchFilter sf)
        {
            List<Reminder> list = new List<Reminder>();

            Utils.OpenConnection();

            // "1 = 1" lets every later condition be appended with a leading AND whether or not
            // PersonID is set.
            string sql = "SELECT * FROM Reminder WHERE 1 = 1 ";
            // PersonID is formatted straight into the text only when it has a value, e.g. 7 gives
            // " AND PersonID = 7 ".
            sql += !sf.PersonID.HasValue ? "" : String.Format(" AND PersonID = {0} ", sf.PersonID);
            // The {date} token is left in the text for Utils.GetDateCmd, which is given the Date
            // column and sf.DateFrom and sf.DateTo.
            sql += " AND Deleted = False AND {date} ";
            // The ORDER BY text must come last, after all WHERE conditions and the {date} token.
            sql += AttendanceBatch.BuildOrderBy("Date", false, sf);

            OleDb.OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", sf.DateFrom, sf.DateTo);
            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                list.Add(ReadRow(dr));
            }
            // The reader is closed before the shared connection it runs on.
            dr.Close();

            DatabaseHelper.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Returns every row not deleted whose Status is still FALSE. ChangeStatus is what moves a
        /// row out of this set.
        /// </summary>
        public static List<Reminder> GetShownList()
        {
            List<Reminder> list = new List<Reminder>();

            Utils.OpenConnection();

            string sql = "SELECT * FROM Reminder WHERE Status = FALSE AND Deleted = False";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                list.Add(ReadRow(dr));
            }
            dr.Close();

            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static Reminder Get(int id)
        {
            Reminder item = null;

            Utils.OpenConnection();

            // For id 5 the text becomes "SELECT * FROM Reminder WHERE Reminder.ID = 5"; returns
            // null when no row matches.
            string sql = String.Format("SELECT * FROM {0} WHERE {0}.{1} = {2} ", "Reminder", "ID", id);
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
            {
                item = ReadRow(dr);
            }
            dr.Close();

            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Returns the first row matching all three values, or null; soft-deleted rows are not
        /// excluded.
        /// </summary>
        public static Reminder GetByRef(DateTime date, int refID, string type)
        {
            Reminder item = null;

            Utils.OpenConnection();

            string sql = "SELECT * FROM Reminder WHERE Date = @Date AND RefID = @RefID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            // OleDb binds parameters by position, not by name, so these must be added in the same
            // order as @Date, @RefID and @Type appear in the SQL.
            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("RefID", refID.ToString());
            cmd.Parameters.AddWithValue("Type", type);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
            {
                item = ReadRow(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }


        /// <summary>
        /// Same lookup as GetByRef, but keyed on PersonID instead of RefID.
        /// </summary>
        public static Reminder Get(DateTime date, int personID, string type)
        {
            Reminder item = null;

            Utils.OpenConnection();

            string sql = "SELECT * FROM Reminder WHERE Date = @Date AND PersonID = @PersonID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("PersonID", personID.ToString());
            cmd.Parameters.AddWithValue("Type", type);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
            {
                item = ReadRow(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Ignores Date, so when a person has several rows of one type the query imposes no order
        /// on which row is returned first.
        /// </summary>
        public static Reminder Get(int personID, string type)
        {
            Reminder item = null;

            Utils.OpenConnection();

            string sql = "SELECT * FROM Reminder WHERE PersonID = @PersonID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("PersonID", personID);
            cmd.Parameters.AddWithValue("Type", type);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
            {
                item = ReadRow(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Ignores Date like Get(int, string), matching on RefID and Type only.
        /// </summary>
        public static Reminder GetRef(int refID, string type)
        {
            Reminder item = null;

            Utils.OpenConnection();

            string sql = "SELECT * FROM Reminder WHERE RefID = @RefID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("RefID", refID);
            cmd.Parameters.AddWithValue("Type", type);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
            {
                item = ReadRow(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Counts the same set that GetShownList returns and reports whether it is non-empty.
        /// </summary>
        public static bool HasReminder()
        {
            // The value returned here must be handed to CloseIfOpened after the query.
            var value = ControlHelpers.OpenIfClosed();
            int c = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM Reminder WHERE Status = FALSE AND Deleted = False");
            ControlHelpers.CloseIfOpened(value);
            return c > 0;
        }

        /// <summary>
        /// Sets Status without checking Deleted, and returns nothing whether or not the ID exists.
        /// </summary>
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            DatabaseHelper.ExecuteCommand("UPDATE Reminder SET Status = TRUE WHERE ID = " + id.ToString());
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Returns whatever DatabaseHelper.NextIdAndInsert returns for the fields from GetFields.
        /// </summary>
        public static int Insert(Reminder item)
        {

            return DatabaseHelper.NextIdAndInsert(GetFields(item, false), "Reminder");

        }

        public static void InsertPartial(Reminder item)
        {

            DatabaseHelper.InsertRecord(GetFields(item, false), "Reminder");

        }

        public static int Update(Reminder item)
        {

            return DatabaseHelper.UpdateRecord(GetFields(item, true), "Reminder");

        }

        public static void UpdatePartial(Reminder item)
        {

            DatabaseHelper.UpdateRecordCore(GetFields(item, true), "Reminder");

        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Deleted set to TRUE.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {

            Utils.OpenConnection();

            DeleteStates cd = DeleteStates.OK;

            // CanDelete returns OK for every id, so check does not change the outcome.
            if (check)
            {
                cd = CanDelete(id);
            }

            if (cd == DeleteStates.OK)
            {

                DatabaseHelper.ExecuteCommand("UPDATE Reminder SET Deleted = TRUE WHERE ID = " + id.ToString());

            }

            // The connection is closed whether or not the update ran.
            DatabaseHelper.MainConnection.Close();

            return cd;

        }

        public static bool CheckDuplicate(int id, string name)
        {

            // Calls name.Trim(), so a null name throws; the id is passed along with the trimmed
            // name and the Deleted filter.
            return DatabaseHelper.RecordExists("Reminder", "", name.Trim(), "Deleted = FALSE", id);

        }

        /// <summary>
        /// PersonID, Type and RefID are the only columns checked for DBNull; a null in any other
        /// cast column throws InvalidCastException.
        /// </summary>
        private static Reminder ReadRow(OleDb.OleDbDataReader dr)
        {
            Reminder item = new Reminder
            {
                ID = (int)dr["ID"],
                Name = dr["Name"].ToString(),
                Date = (DateTime)dr["Date"],
                Number = (int)dr["Number"],
                PersonInfo = dr["PersonID"] == DBNull.Value ? new Person(-1, "") : new Person((int)dr["PersonID"], dr["Point"].ToString()),
                Type = dr["Type"] == DBNull.Value ? "" : dr["Type"].ToString(),
                RefID = dr["RefID"] == DBNull.Value ? 0 : (int)dr["RefID"],
                Status = (bool)dr["Status"],
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], ""),
            };

            return item;
        }

        /// <summary>
        /// Builds the same field list whether edit is true or false; Name and Type are trimmed, so
        /// either being null throws.
        /// </summary>
        private static List<DBQueryField> GetFields(Reminder item, bool edit)
        {

            // Status, Deleted and RegTime are absent, so inserts and updates never write them;
            // EditTime is the current time and UserID is the current user.
            List<DBQueryField> q = new List<DBQueryField> 
            { 
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name.Trim(), DBDataType.String),
                new DBQueryField("Date", item.Date, DBDataType.Date),
                new DBQueryField("Number", item.Number, DBDataType.Integer),
                new DBQueryField("PersonID", (item.PersonInfo == null || item.PersonInfo.ID < 0) ? DBNull.Value : (object)item.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("Type", item.Type.Trim(), DBDataType.String),
                new DBQueryField("RefID", item.RefID == 0 ? DBNull.Value : (object)item.RefID, DBDataType.Integer),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID",  User.CurrentUser.ID, DBDataType.Integer),
            };

            return q;

        }


        /// <summary>
        /// Each entry pairs a sort key with a qualified column; the entries with true use columns
        /// of the Point and Person tables.
        /// </summary>
        public static SortItem[] SortItems =
      { 
		new SortItem("ID", "Reminder.ID", false),
		new SortItem("Name", "Reminder.Name", false),
		new SortItem("Person", "Point.Name", true),
		new SortItem("PointSort", "Point.Sort1", true),
		new SortItem("PointSort2", "Point.Sort2", true),
		new SortItem("PersonName", "Person.Name", true),
		new SortItem("PersonCode", "Person.Code", true),
     
    };

        public static DeleteStates CanDelete(int id)
        {

            return DeleteStates.OK;

        }

        /// <summary>
        /// Hard delete of every row for the person and type across all dates, including
        /// soft-deleted rows.
        /// </summary>
        public static void Delete(int personID, string type)
        {
            Utils.OpenConnection();

            string sql = "DELETE FROM Reminder WHERE PersonID = @PersonID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("PersonID", personID.ToString());
            cmd.Parameters.AddWithValue("Type", type);

            cmd.ExecuteNonQuery();

            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// A null date makes this a no-op rather than deleting rows of all dates.
        /// </summary>
        public static void Delete(DateTime? date, int personID, string type)
        {
            if (!date.HasValue)
                return;

            Utils.OpenConnection();

            string sql = "DELETE FROM Reminder WHERE Date = @Date AND PersonID = @PersonID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("PersonID", personID.ToString());
            cmd.Parameters.AddWithValue("Type", type);

            cmd.ExecuteNonQuery();

            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Same as Delete(DateTime?, int, string), but matches on RefID instead of PersonID.
        /// </summary>
        public static void DeleteByRef (DateTime? date, int refID, string type)
        {
            if (!date.HasValue)
                return;

            Utils.OpenConnection();

            string sql = "DELETE FROM Reminder WHERE Date = @Date AND RefID = @RefID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("RefID", refID);
            cmd.Parameters.AddWithValue("Type", type);

            cmd.ExecuteNonQuery();

            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Gives the next occurrence of the birthday's month and day on or after today. For a 15
        /// June birthday checked on 1 January 2023 it gives 15 June 2023. For 29 February checked
        /// on 10 March 2023, the day is clamped to 28 because February 2023 has 28 days; 28
        /// February 2023 is past, so AddYears(1) gives 28 February 2024.
        /// </summary>
        public static DateTime GetBirthDate(DateTime birthday)
        {
            DateTime date = new DateTime(DateTime.Today.Year,
                                                birthday.Month, Math.Min(birthday.Day, DateTime.DaysInMonth(DateTime.Today.Year, birthday.Month)));
            date = date < DateTime.Today ? date.AddYears(1) : date;

            return date;
        }

        /// <summary>
        /// True when Find returns an ID, since Find uses -1 for "no match".
        /// </summary>
        public static bool Exist(DateTime date, int personID, string type)
        {
            return Find(date, personID, type) > -1;
        }


        /// <summary>
        /// Returns the ID of the first matching row or -1; like Exist, it does not skip
        /// soft-deleted rows.
        /// </summary>
        public static int Find(DateTime date, int personID, string type)
        {
            // OpenIfClosed and CloseIfOpened bracket this query, unlike the Utils.OpenConnection
            // and MainConnection.Close pair used elsewhere.
            var save = ControlHelpers.OpenIfClosed();

            string sql = "SELECT * FROM Reminder WHERE Date = @Date AND PersonID = @PersonID AND Type = @Type ";
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            cmd.Parameters.AddWithValue("Date", date);
            cmd.Parameters.AddWithValue("PersonID", personID);
            cmd.Parameters.AddWithValue("Type", type);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            int res = -1;
            if (dr.Read())
            {
                res = (int)dr["ID"];
            }
            dr.Close();

            ControlHelpers.CloseIfOpened(save);

            return res;
        }

        /// <summary>
        /// Rewrites every reminder Name for the person, including deleted rows, when the person's
        /// name changes.
        /// </summary>
        public static void ChangePersonName(int personID, string oldName, string newName)
        {
            // Equal names return early. An empty oldName that differs from newName reaches
            // string.Replace, which throws ArgumentException.
            if (oldName == newName)
                return;

            Utils.OpenConnection();

            List<Reminder> reminders = new List<Reminder>();
            string sql = "SELECT * FROM Reminder WHERE PersonID = " + personID.ToString();
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            // All rows are read into a list and the reader is closed before any UPDATE runs on the
            // same connection.
            while (dr.Read())
            {
                reminders.Add(ReadRow(dr));
            }
            dr.Close();

            foreach (var item in reminders)
            {
                sql = "UPDATE Reminder SET Name = @Name WHERE ID = @ID";
                cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

                // Replace changes every occurrence anywhere in the text. With oldName "Ann" and
                // newName "Anna", "Call Ann" becomes "Call Anna", but "Anne" also becomes "Annae".
                cmd.Parameters.AddWithValue("Name", item.Name.Replace(oldName, newName));
                cmd.Parameters.AddWithValue("ID", item.ID);

                cmd.ExecuteNonQuery();
            }

            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Same rename as ChangePersonName, applied to all rows with the given RefID.
        /// </summary>
        public static void ChangeRefName(int refID, string oldName, string newName)
        {
            if (oldName == newName)
                return;
            Utils.OpenConnection();
            List<Reminder> reminders = new List<Reminder>();
            string sql = "SELECT * FROM Reminder WHERE RefID = " + refID.ToString();
            OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

            OleDb.OleDbDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                reminders.Add(ReadRow(dr));
            }
            dr.Close();

            foreach (var item in reminders)
            {
                sql = "UPDATE Reminder SET Name = @Name WHERE ID = @ID";
                cmd = new OleDb.OleDbCommand(sql, DatabaseHelper.MainConnection);

                cmd.Parameters.AddWithValue("Name", item.Name.Replace(oldName, newName));
                cmd.Parameters.AddWithValue("ID", item.ID);

                cmd.ExecuteNonQuery();
            }

            DatabaseHelper.MainConnection.Close();
        }
	}

}
