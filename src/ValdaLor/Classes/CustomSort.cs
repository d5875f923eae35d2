/*
 * Stores per-form sort settings in the CustomSort table: two named levels, each with an ascending
 * flag, plus a UseCustomShow flag. Reads run an OleDb query on DatabaseHelper.MainConnection and
 * build objects through BuildItem. Writes pass GetFields' column list to DatabaseHelper.
 * Get(String) returns the first row stored for a form, so callers can look up a form's setting by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Code;
using App.Database;
using System.Data.OleDb;

namespace ValdaLor.Classes
{
    public class CustomSort : IEntity
    {
        public int ID { get; set; }
        public String Name { get; set; }
        public String FormName { get; set; }
        public String Level1Name { get; set; }
        public bool Level1Asc { get; set; }
        public String Level2Name { get; set; }
        public bool Level2Asc { get; set; }
        public bool UseCustomShow { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public Int32 UserID { get; set; }

        public CustomSort()
        {

        }

        /// <summary>
        /// Sets Name and FormName to the same value. BuildItem passes the FormName column, so both
        /// hold the form name after a load.
        /// </summary>
        public CustomSort(int id, String name)
        {
            this.ID = id;
            this.FormName = this.Name = name;
        }

        public override string ToString()
        {
            return this.FormName;
        }

        public static List<CustomSort> GetList()
        {
            // With no filter and asc false, every row comes back ordered by ID descending.
            return GetList("ID", false, null);
        }

        public static List<CustomSort> GetList(String formName)
        {
            return GetList("ID", false, formName);
        }

        /// <summary>
        /// A null or empty formName drops the WHERE clause. sort is appended to ORDER BY unchanged,
        /// so ("FormName", true, null) yields "Select * from CustomSort  order by FormName".
        /// </summary>
        public static List<CustomSort> GetList(String sort, bool asc, String formName)
        {
            List<CustomSort> list = new List<CustomSort>();
            // This overload opens through Utils.OpenConnection and closes MainConnection directly
            // at the end. Get(String) instead pairs EnsureConnectionOpen with CloseIfOpened.
            ValdaLor.Code.Utils.OpenConnection();
            String query;
            query = "Select * from CustomSort ";
            query += String.IsNullOrEmpty(formName) ? "" : "where FormName = ?";
            query += " order by " + sort;
            query += !asc ? " DESC" : "";
            OleDbCommand command = new OleDbCommand(query, DatabaseHelper.MainConnection);
            if (!String.IsNullOrEmpty(formName))
                command.Parameters.AddWithValue("@FormName", formName);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(BuildItem(reader));
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// The ID is formatted into the query text, so an id of 5 gives "Select * from CustomSort
        /// where ID = 5". Returns null when no row matches.
        /// </summary>
        public static CustomSort Get(int id)
        {
            CustomSort item = null;
            ValdaLor.Code.Utils.OpenConnection();

            String query = String.Format("Select * from {0} where {1} = {2}", "CustomSort", "ID", id);
            OleDbCommand command = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                item = BuildItem(reader);
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Only the first matching row is read, and null comes back when the form has no stored
        /// row.
        /// </summary>
        public static CustomSort Get(String formName)
        {
            CustomSort item = null;
            bool con = DatabaseHelper.EnsureConnectionOpen();
            String query;
            query = "Select * from CustomSort where FormName = ?";
            OleDbCommand command = new OleDbCommand(query, DatabaseHelper.MainConnection);
            // A null formName is bound as an empty string. The parameter is always added because
            // the query always has one ?.
            command.Parameters.AddWithValue("@FormName", (object)formName ?? String.Empty);
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                item = BuildItem(reader);
            }
            reader.Close();
            DatabaseHelper.CloseIfOpened(con);

            return item;
        }

        public static Int32 Insert(CustomSort item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFields(item), "CustomSort");
        }

        public static Int32 Update(CustomSort item)
        {
            // The field list includes ID, so DatabaseHelper.UpdateRecord receives the key along
            // with the values.
            return DatabaseHelper.UpdateRecord(GetFields(item, true), "CustomSort");
        }

        /// <summary>
        /// The three bool columns and the Int32 and DateTime columns are cast directly, so a NULL
        /// in any of them throws. Level names go through ToString and become empty strings.
        /// </summary>
        private static CustomSort BuildItem(OleDbDataReader reader)
        {
            CustomSort item = new CustomSort((Int32)reader["ID"], reader["FormName"].ToString())
            {
                Level1Name = reader["Level1Name"].ToString(),
                Level1Asc = (bool)reader["Level1Asc"],
                Level2Name = reader["Level2Name"].ToString(),
                Level2Asc = (bool)reader["Level2Asc"],
                UseCustomShow = (bool)reader["UseCustomShow"],
                RegTime = (DateTime)reader["RegTime"],
                EditTime = (DateTime)reader["EditTime"],
                UserID = (Int32)reader["UserID"],
            };

            return item;
        }

        /// <summary>
        /// RegTime is not in the list, so it is never written from here. EditTime is always
        /// DateTime.Now at call time, and UserID is User.CurrentUser.ID, not item.UserID.
        /// </summary>
        private static List<DBQueryField> GetFields(CustomSort item, bool isEdit = false)
        {
            List<DBQueryField> fields = new List<DBQueryField>()
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("FormName", item.FormName, DBDataType.StringTrim),
                new DBQueryField("Level1Name", item.Level1Name, DBDataType.StringTrim),
                new DBQueryField("Level1Asc", item.Level1Asc, DBDataType.Boolean),
                new DBQueryField("Level2Name", item.Level2Name, DBDataType.StringTrim),
                new DBQueryField("Level2Asc", item.Level2Asc, DBDataType.Boolean),
                new DBQueryField("UseCustomShow", item.UseCustomShow, DBDataType.Boolean),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
                
            };

            return fields;
        }
    }
}
