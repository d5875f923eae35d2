using System;
using System.Collections.Generic;
using System.Data.OleDb;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace MiviZo
{
    /// <summary>
    /// A holiday (table Holiday): its name shows in the main window's status bar on its date.
    /// </summary>
    public class Holiday : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }

        public Holiday()
        {
        }

        public Holiday(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The holidays between the two dates (a null bound leaves that side open), by date.
        /// </summary>
        public static List<Holiday> GetList(DateTime? from, DateTime? to)
        {
            List<Holiday> list = new List<Holiday>();
            Utils.OpenConnection();
            OleDbCommand cmd = Utils.GetDateCmd("SELECT ID, Name, [Date] FROM Holiday WHERE 1=1 AND {date} ORDER BY [Date]", "[Date]", from, to);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(new Holiday((int)reader["ID"], reader["Name"].ToString()) { Date = (DateTime)reader["Date"] });
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static int Insert(Holiday item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFields(item), "Holiday");
        }

        public static int Update(Holiday item)
        {
            return DatabaseHelper.UpdateRecord(GetFields(item), "Holiday");
        }

        public static void Delete(int id)
        {
            Utils.OpenConnection();
            DatabaseHelper.ExecuteCommand("DELETE FROM Holiday WHERE ID=" + id.ToString());
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// The date is kept without its time, as the main window compares it with today.
        /// </summary>
        private static List<DBQueryField> GetFields(Holiday item)
        {
            return new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name, DBDataType.StringTrim),
                new DBQueryField("Date", item.Date.Date, DBDataType.Date)
            };
        }
    }
}
