/*
 * Maps users rows to User objects and keeps each user's page names in the users_access table in
 * step with that row, through the shared DatabaseHelper.MainConnection. The public static methods
 * open that connection, run their commands and close it again. Get and GetList read each row with
 * the private Get(reader), then call GetAccessList while their own reader is still open on the
 * same connection. Insert and Update write the row first and then rewrite the access rows under
 * the resulting id. GetHasError looks for rows in other tables that still point at a user, while
 * CanDelete only checks the id.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using App.Database;
using ComboHelpers;
using ValdaLor.Code;

namespace ValdaLor.Classes
{
    public class User : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int Default { get; set; }
        public bool SaveName { get; set; }
        public bool SavePass { get; set; }
        public DateTime RegTime { get; set; }

        /// <summary>
        /// Page names read from users_access for this user; Insert and Update expect it to be
        /// non-null because InsertAccessList loops over it.
        /// </summary>
        public List<string> AccessList { get; set; }
        
        public User()
        {
        }

        public User(int id, string name)
        {
            ID = id;
            // UserName is never read from its own column; it always mirrors Name here.
            Name = UserName = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public static List<User> GetList()
        {
            List<User> ls = new List<User>();

            Utils.OpenConnection();

            string cmd = "select * from users order by id";

            OleDbCommand _Cmd = new OleDbCommand(cmd, DatabaseHelper.MainConnection);
            OleDbDataReader _dr = _Cmd.ExecuteReader();

            while (_dr.Read())
            {
                User user = Get(_dr);
                // GetAccessList runs while _dr is still open, so it opens and closes the
                // connection through the OpenIfClosed/CloseIfOpened pair rather than closing
                // MainConnection outright.
                user.AccessList = GetAccessList(user.ID);
                ls.Add(user);
            }

            _dr.Close();
            DatabaseHelper.MainConnection.Close();

            return ls;
        }

        public static void SetDefault(int id)
        {
            Utils.OpenConnection();

            // Clearing every row before setting the chosen one leaves at most one row with
            // [default]=1; if id matches no row, no user is left as default.
            DatabaseHelper.ExecuteCommand("update users set [default]=0");
            DatabaseHelper.ExecuteCommand("update users set [default]=1 where id=" + id.ToString());

            DatabaseHelper.MainConnection.Close();
        }

        private static List<string> GetAccessList(int id)
        {
            bool z = ControlHelpers.OpenIfClosed();

            List<string> ls = new List<string>();

            string cmd = String.Format("select pageName from users_access where userid={0}", id);

            OleDbCommand _Cmd = new OleDbCommand(cmd, DatabaseHelper.MainConnection);
            OleDbDataReader _dr = _Cmd.ExecuteReader();

            while (_dr.Read())
            {
                // Each row read from users_access adds one entry, in the order the reader returns
                // them.
                ls.Add(_dr["PageName"].ToString());
            }

            _dr.Close();

            ControlHelpers.CloseIfOpened(z);

            return ls;
        }

        public static User Get(int id)
        {
            User user = null;

            Utils.OpenConnection();

            string cmd = String.Format("select * from {0} where {1} = {2}", "users", "id", id);

            OleDbCommand _Cmd = new OleDbCommand(cmd, DatabaseHelper.MainConnection);
            OleDbDataReader _dr = _Cmd.ExecuteReader();

            // Returns null when no row has this id; AccessList is filled only when a row is found.
            if (_dr.Read())
            {
                user = Get(_dr);
                user.AccessList = GetAccessList(user.ID);
            }
            _dr.Close();

            DatabaseHelper.MainConnection.Close();

            return user;
        }

        public static int Insert(User item)
        {
            // The id returned for the new row becomes the userid of the access rows, so they must
            // be written after the row insert.
            int id = DatabaseHelper.NextIdAndInsert(GetQueryFields(item, false), "users");

            InsertAccessList(item.AccessList, id);

            return id;
        }

        public static void InsertAccessList(List<string> items, int id)
        {
            Utils.OpenConnection();

            string cmd = "select max(ID) from users_access";
            OleDbCommand _Cmd = new OleDbCommand(cmd, DatabaseHelper.MainConnection);
            // On an empty users_access table, max(ID) yields DBNull and the cast throws; the catch
            // keeps itemno at 1, so the first row gets id 2. With a current max of 5, the rows get
            // 6, 7 and so on.
            int itemno = 1;
            try
            {
                itemno = (int)_Cmd.ExecuteScalar();
            }
            catch
            {
            }

            foreach (string item in items)
            {
                itemno++;
                // Each page name becomes its own row, and the ids are assigned in sequence by
                // itemno.
                cmd = "insert into users_access(id, userid, pagename) values(@id, @userid, @pagename)";
                _Cmd = new OleDbCommand(cmd, DatabaseHelper.MainConnection);
                _Cmd.Parameters.AddWithValue("@id", itemno);
                _Cmd.Parameters.AddWithValue("@userid", id);
                _Cmd.Parameters.AddWithValue("@pagename", item);

                _Cmd.ExecuteNonQuery();
            }

            DatabaseHelper.MainConnection.Close();
        }

        public static int Update(User item)
        {
            int fc = DatabaseHelper.UpdateRecord(GetQueryFields(item, true), "users");

            // Access rows are replaced instead of merged: the old ones are deleted, then
            // item.AccessList is inserted again under the same ID.
            DeleteAccessList(item.ID);
            InsertAccessList(item.AccessList, item.ID);

            return fc;
        }

        public static UserDeleteState Delete(int id)
        {
            // Always runs the CanDelete check, so user 1 is never deleted through this overload.
            return Delete(id, true);
        }

        public static UserDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();

            UserDeleteState res = UserDeleteState.OK;

            if (check)
            {
                res = CanDelete(id);
            }

            // With check false, or when CanDelete returns OK, the users row is deleted first and
            // then its users_access rows.
            if (res == UserDeleteState.OK)
            {
                //delete user
                DatabaseHelper.ExecuteCommand(String.Format("delete from users where id={0}", id));

                //delete access list
                DatabaseHelper.ExecuteCommand(String.Format("delete from {0} where {1} = {2}", "users_access", "userid", id));
            }

            DatabaseHelper.MainConnection.Close();

            return res;
        }

        public static void DeleteAccessList(int id)
        {
            Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand(String.Format("delete from users_access where userid = {0}", id));

            DatabaseHelper.MainConnection.Close();
        }

        public static bool CheckDuplicate(int id, string name)
        {
            // Trims name the same way GetQueryFields does before it is stored, so surrounding
            // spaces do not hide a duplicate.
            return DatabaseHelper.RecordExists("users", "name", name.Trim(), "id", id);
        }

        private static User Get(OleDbDataReader dr)
        {
            // Missing Default is read as 1, and missing SaveName or SavePass as false; RegTime is
            // not read and keeps its default value.
            User obj = new User((int)dr["id"], dr["Name"].ToString())
            {
                Password = dr["Password"].ToString(),
                FirstName = dr["FirstName"].ToString(),
                LastName = dr["LastName"].ToString(),
                Default = dr["Default"] == DBNull.Value ? 1 : (int)dr["Default"],
                SaveName = dr["SaveName"] != DBNull.Value && (bool)dr["SaveName"],
                SavePass = dr["SavePass"] != DBNull.Value && (bool)dr["SavePass"]
            };

            return obj;
        }

        private static List<DBQueryField> GetQueryFields(User obj, bool edit)
        {
            // Trim is called on Name, Password, FirstName and LastName, so none of them may be
            // null; Default, SaveName and SavePass are not written.
            List<DBQueryField> lsq = new List<DBQueryField>
                {
                    new DBQueryField("id", obj.ID, DBDataType.Integer),
                    new DBQueryField("Name", obj.Name.Trim(), DBDataType.String),
                    new DBQueryField("Password", obj.Password.Trim(), DBDataType.String),
                    new DBQueryField("FirstName", obj.FirstName.Trim(), DBDataType.String),
                    new DBQueryField("LastName", obj.LastName.Trim(), DBDataType.String)
                };

            // RegTime is written only on insert, so an update keeps the original registration
            // time.
            if (!edit)
            {
                lsq.Add(new DBQueryField("RegTime", DateTime.Now, DBDataType.Now));
            }

            return lsq;
        }

        public static UserDeleteState CanDelete(int id)
        {
            bool z = ControlHelpers.OpenIfClosed();

            UserDeleteState res = UserDeleteState.OK;

            // Only id 1 is refused here; references from other tables are checked by GetHasError
            // instead.
            if (id == 1)
            {
                res = UserDeleteState.IDError;
            }

            ControlHelpers.CloseIfOpened(z);

            return res;
        }

        public static string GetHasError(int id)
        {
            // The user with id 1 gets a fixed message without any table being queried.
            if (id == 1)
            {
                return "خطا : نام کاربری مدیر سیستم را نمی توانید حذف کنید";
            }

            string[] tables = new[]{ "Payments", "shares", "schedule", "log", "Person", "Person"};
            string[] columns = new[]{ "Registrar", "userid", "userid", "userid", "userid", "userid"};
            string[] errors = new[]{ "نام کاربری استفاده شده قابل حذف نمی باشد", 
                                         "نام کاربری استفاده شده قابل حذف نمی باشد", 
                                         "نام کاربری استفاده شده قابل حذف نمی باشد", 
                                         "نام کاربری استفاده شده قابل حذف نمی باشد", 
                                         "نام کاربری استفاده شده قابل حذف نمی باشد", 
                                         "نام کاربری استفاده شده قابل حذف نمی باشد", 
                                         "نام کاربری استفاده شده قابل حذف نمی باشد"};

            int ct = 0;
            string stmp = "";

            bool z = ControlHelpers.OpenIfClosed();

            // Each table is paired with the column at the same index. The first table with a match
            // ends the loop: for id 7 with no Payments rows but one shares row with userid 7, the
            // shares message is returned.
            for (int i = 0; i < tables.Length; i++)
            {
                ct = (int)DatabaseHelper.QueryScalar(String.Format("select count(*) from {0} where [{1}]={2}", tables[i], columns[i], id.ToString()));

                if (ct > 0)
                {
                    stmp = String.Format("خطا : {0}", errors[i]);
                    break;
                }
            }

            ControlHelpers.CloseIfOpened(z);

            // Returns an empty string when no checked table refers to the id.
            return stmp;
        }

        /// <summary>
        /// Shared by the whole process; it starts as an empty User with ID 0 and a null AccessList
        /// until it is replaced.
        /// </summary>
        public static User CurrentUser = new User();
    }
}
