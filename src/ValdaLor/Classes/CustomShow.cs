/*
 * Maps rows of the CustomShow table to objects and back; each row pairs a form name with a column
 * name and a ColumnNameFa value. Reads run an OleDb query on DatabaseHelper.MainConnection and
 * build each object through BuildItem. Writes pass the column list from GetFields to
 * DatabaseHelper. InsertGroup replaces all rows of one form by deleting them first and then
 * inserting the new rows with consecutive IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Code;
using App.Database;
using System.Data.OleDb;

namespace ValdaLor.Classes
{
    public class CustomShow : IEntity
    {
        public int ID { get; set; }
        public String Name { get; set; }
        public String FormName { get; set; }
        public String ColumnName { get; set; }
        public String ColumnNameFa { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public Int32 UserID { get; set; }

        public CustomShow()
        {

        }

        /// <summary>
        /// Copies name into both Name and FormName. BuildItem passes the FormName column here, so
        /// loaded items carry the form name in both properties.
        /// </summary>
        public CustomShow(int id, String name)
        {
            this.ID = id;
            this.FormName = this.Name = name;
        }

        public override string ToString()
        {
            return this.FormName;
        }

        public static List<CustomShow> GetList()
        {
            // No filter: returns every row, ordered by ID descending because asc is false.
            return GetList("ID", false, null);
        }

        public static List<CustomShow> GetList(String formName)
        {
            return GetList("ID", false, formName);
        }

        /// <summary>
        /// sort goes into ORDER BY as given. A null or empty formName drops the WHERE clause. For
        /// example, ("ColumnName", true, "F1") builds "Select * from CustomShow where FormName = ?
        /// order by ColumnName".
        /// </summary>
        public static List<CustomShow> GetList(String sort, bool asc, String formName)
        {
            List<CustomShow> list = new List<CustomShow>();
            bool con = DatabaseHelper.EnsureConnectionOpen();
            String query;
            query = "Select * from CustomShow ";
            query += String.IsNullOrEmpty(formName) ? "" : "where FormName = ?";
            query += " order by " + sort;
            query += !asc ? " DESC" : "";
            OleDbCommand command = new OleDbCommand(query, DatabaseHelper.MainConnection);
            // OleDb binds parameters by position, so this value fills the single ? added above and
            // its name does not matter.
            if (!String.IsNullOrEmpty(formName))
                command.Parameters.AddWithValue("@FormName", formName);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(BuildItem(reader));
            }
            reader.Close();
            DatabaseHelper.CloseIfOpened(con);

            return list;
        }

        /// <summary>
        /// The ID is written into the SQL text. Returns null when no row matches.
        /// </summary>
        public static CustomShow Get(int id)
        {
            CustomShow item = null;
            Code.Utils.OpenConnection();

            String query = String.Format("Select * from {0} where {1} = {2}", "CustomShow", "ID", id);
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

        public static Int32 Insert(CustomShow item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFields(item), "CustomShow");
        }

        public static void InsertPartial(CustomShow item)
        {
            DatabaseHelper.InsertRecord(GetFields(item), "CustomShow");
        }

        /// <summary>
        /// The delete runs even for an empty list, so passing no items clears the form. Items keep
        /// their own FormName; this method does not set it to formName.
        /// </summary>
        public static void InsertGroup(String formName, List<CustomShow> items)
        {
            Code.Utils.OpenConnection();
            // Doubling apostrophes keeps the literal intact, so a'b becomes 'a''b'. A null
            // formName is treated as an empty name.
            DatabaseHelper.ExecuteCommand("Delete from CustomShow where FormName = '" + (formName ?? "").Replace("'", "''") + "'");
            if (items.Count < 1)
            {
                DatabaseHelper.MainConnection.Close();
                return;
            }
            String query = "Select max(ID) from CustomShow";
            OleDbCommand command = new OleDbCommand(query, DatabaseHelper.MainConnection);
            // On an empty table max(ID) is not an int, so the cast throws and the catch leaves
            // maxId at 1. If the highest ID is 7, three items get IDs 8, 9 and 10.
            int maxId = 1;
            try
            {
                maxId = ((int)command.ExecuteScalar()) + 1;
            }
            catch { }
            foreach (var item in items)
            {
                item.ID = maxId++;
                DatabaseHelper.InsertRecord(GetFields(item), "CustomShow");
            }
            DatabaseHelper.MainConnection.Close();
        }

        public static Int32 Update(CustomShow item)
        {
            return DatabaseHelper.UpdateRecord(GetFields(item, true), "CustomShow");
        }

        public static void UpdatePartial(CustomShow item)
        {
            DatabaseHelper.UpdateRecordCore(GetFields(item, true), "CustomShow");
        }

        /// <summary>
        /// A NULL in ID, RegTime, EditTime or UserID makes its cast throw. String columns pass
        /// through ToString instead.
        /// </summary>
        private static CustomShow BuildItem(OleDbDataReader reader)
        {
            CustomShow item = new CustomShow((Int32)reader["ID"], reader["FormName"].ToString())
            {
                ColumnName = reader["ColumnName"].ToString(),
                ColumnNameFa = reader["ColumnNameFa"].ToString(),
                RegTime = (DateTime)reader["RegTime"],
                EditTime = (DateTime)reader["EditTime"],
                UserID = (Int32)reader["UserID"],
            };

            return item;
        }

        /// <summary>
        /// RegTime is left out, so it is never written from here. EditTime is stamped with
        /// DateTime.Now, and UserID comes from User.CurrentUser rather than item.UserID.
        /// </summary>
        private static List<DBQueryField> GetFields(CustomShow item, bool isEdit = false)
        {
            List<DBQueryField> fields = new List<DBQueryField>()
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("FormName", item.FormName, DBDataType.StringTrim),
                new DBQueryField("ColumnName", item.ColumnName, DBDataType.StringTrim),
                new DBQueryField("ColumnNameFa", item.ColumnNameFa, DBDataType.StringTrim),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
                
            };

            return fields;
        }
    }
}
