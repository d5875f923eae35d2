/*
 * Reads and writes PersonGroup rows over DatabaseHelper's main connection. GetList opens the
 * connection only if it is closed and closes only what it opened, so it also works inside a
 * caller's open connection. Delete instead opens through Utils and always closes the connection.
 * GetFields builds the one column list that InsertPartial, Insert and Update share.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using App.Database;
using ComboHelpers;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace MiviZo
{
    /// <summary>
    /// A group members belong to (table PersonGroup).
    /// </summary>
    public class PersonGroup : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public PersonGroup(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public static List<PersonGroup> GetList()
        {
            List<PersonGroup> list = new List<PersonGroup>();
            // opened records whether this call opened the connection, so CloseIfOpened leaves a
            // caller's connection open.
            bool opened = ControlHelpers.OpenIfClosed();
            OleDbDataReader reader = new OleDbCommand("SELECT ID, Name FROM PersonGroup ORDER BY ID", DatabaseHelper.MainConnection).ExecuteReader();
            while (reader.Read())
            {
                // ID is cast straight to int, and Name is kept as its ToString.
                list.Add(new PersonGroup((int)reader["ID"], reader["Name"].ToString()));
            }
            reader.Close();
            ControlHelpers.CloseIfOpened(opened);
            return list;
        }

        /// <summary>
        /// Writes the group under its own id on the connection the caller opened.
        /// </summary>
        public static void InsertPartial(PersonGroup item)
        {
            DatabaseHelper.InsertRecord(GetFields(item), "PersonGroup");
        }

        public static int Insert(PersonGroup item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFields(item), "PersonGroup");
        }

        public static int Update(PersonGroup item)
        {
            return DatabaseHelper.UpdateRecord(GetFields(item), "PersonGroup");
        }

        /// <summary>
        /// A group is deleted only while no person belongs to it.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            // Any Person row whose GroupID equals the id blocks deletion.
            return DatabaseHelper.HasMatchingRecord("Person", "GroupID", id) ? DeleteStates.Error : DeleteStates.OK;
        }

        public static void Delete(int id)
        {
            Utils.OpenConnection();
            DatabaseHelper.ExecuteCommand("DELETE FROM PersonGroup WHERE ID=" + id.ToString());
            // The connection is closed here even if it was open before the call.
            DatabaseHelper.MainConnection.Close();
        }

        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("PersonGroup", "Name", name.Trim(), "ID", id);
        }

        private static List<DBQueryField> GetFields(PersonGroup item)
        {
            return new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name, DBDataType.StringTrim)
            };
        }
    }
}
