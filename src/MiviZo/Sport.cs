/*
 * Sport records live in a Sports table, and each row is joined to a Users row through UserID when
 * read. The static methods open the shared main connection, run SQL text built from an ID or a
 * SearchFilter, turn each row into a Sport with ReadItem, and close the connection again. Inserts
 * and updates pass their values through GetDBItems, which builds the field list for the database
 * helper. Deletion can be checked first with CanDelete, which gathers every reason that blocks it
 * into one flags value.
 */
namespace MiviZo
{
    using App.Database;
    using ComboHelpers;
    using ValdaLor.Code;
    using ValdaLor.Classes;
    using PersonPresenceMaintenance;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;

    public class Sport : IEntity
    {
        /// <summary>
        /// ID of the reserved sport that CanDelete flags as not deletable.
        /// </summary>
        public const int NONE_ID = 1;

        public static SortItem[] SortItems = new SortItem[] { new SortItem("ID", "ID", false), new SortItem("Name", "", false), new SortItem("StartTime", "", false) };

        public static bool CheckDuplicate(int id, string name)
        {
            // The name is trimmed before the lookup, so surrounding spaces don't hide a match; a
            // null name throws here.
            return DatabaseHelper.RecordExists("Sports", "Name", name.Trim(), "ID", id);
        }

        public static SportDeleteState CanDelete(int id)
        {
            // The flag from OpenIfClosed is handed back to CloseIfOpened, pairing the two calls
            // around the HasClass query.
            bool executed = ControlHelpers.OpenIfClosed();
            // Reasons are OR-ed together, so several can be reported at once: asking about ID 1
            // while a class still uses it yields NotAllowToDelete | HasClass.
            SportDeleteState none = SportDeleteState.OK;
            if (id == NONE_ID)
            {
                none |= SportDeleteState.NotAllowToDelete;
            }
            if (HasClass(id))
            {
                none |= SportDeleteState.HasClass;
            }
            ControlHelpers.CloseIfOpened(executed);
            return none;
        }

        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // NOT flips Status in place, so two calls in a row restore the first value.
            DatabaseHelper.ExecuteCommand(string.Format("UPDATE {0} SET {1}=NOT {1} WHERE {2}={3}", "Sports", "Status", "ID", id));
            DatabaseHelper.MainConnection.Close();
        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        public static SportDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            SportDeleteState none = SportDeleteState.OK;
            if (check)
            {
                none = CanDelete(id);
            }
            // Without check, the state stays OK and the row is deleted unconditionally; with
            // check, any flag skips the DELETE and is returned to the caller.
            if (none == SportDeleteState.OK)
            {
                DatabaseHelper.ExecuteCommand("DELETE FROM Sports WHERE ID=" + id.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return none;
        }

        public static Sport Get(int id)
        {
            Sport sport = null;
            Utils.OpenConnection();
            // The join is written in the WHERE clause, so a sport whose UserID has no Users row
            // isn't returned and Get yields null, as for a missing ID.
            string text1 = "SELECT Sports.*,Users.Name AS RealName FROM Sports,Users WHERE Users.ID=Sports.UserID AND Sports.ID = " + id.ToString();
            OleDbCommand command = new OleDbCommand(text1, DatabaseHelper.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                sport = ReadItem(reader);
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return sport;
        }

        public static List<Sport> GetList()
        {
            return GetList(new SearchFilter { Status = true });
        }

        public static List<Sport> GetList(bool? status)
        {
            return GetList(new SearchFilter { Status = status });
        }

        public static List<Sport> GetList(SearchFilter sf)
        {
            List<Sport> list = new List<Sport>();
            Utils.OpenConnection();
            string cmdText = "SELECT Sports.*,Users.Name AS RealName FROM Sports,Users WHERE Users.ID=Sports.UserID";
            // A null Status adds no condition and lists every sport; true or false appends
            // Status=True or Status=False from the bool's text.
            cmdText = cmdText + (!sf.Status.HasValue ? "" : string.Format(" AND {0}={1}", "Status", sf.Status));
            // The ORDER BY text comes from BuildOrderBy, given Sports.Name, true and the filter.
            cmdText = cmdText + AttendanceBatch.BuildOrderBy("Sports.Name", true, sf);
            OleDbCommand command = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(ReadItem(reader));
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static bool HasClass(int id)
        {
            return DatabaseHelper.HasMatchingRecord("Class", "SportID", id);
        }

        public static int Insert(Sport item)
        {
            // Insert and InsertPartial build the same field list and differ only in the helper
            // that writes it.
            return DatabaseHelper.NextIdAndInsert(GetDBItems(item, false), "Sports");
        }

        public static void InsertPartial(Sport item)
        {
            DatabaseHelper.InsertRecord(GetDBItems(item, false), "Sports");
        }

        private static Sport ReadItem(OleDbDataReader dr)
        {
            // The RealName column the queries select isn't read: UserInfo gets only the UserID and
            // an empty name. Each cast needs a non-null column, so a DBNull in any of them throws.
            return new Sport((int) dr["ID"], dr["Name"].ToString()) { Status = (bool) dr["Status"], RegTime = (DateTime) dr["RegTime"], EditTime = (DateTime) dr["EditTime"], UserInfo = new User((int) dr["UserID"], "") };
        }

        public static int Update(Sport item)
        {
            return DatabaseHelper.UpdateRecord(GetDBItems(item, true), "Sports");
        }

        public static void UpdatePartial(Sport item)
        {
            // Builds the same fields as Update, but through UpdateRecordCore, and returns nothing.
            DatabaseHelper.UpdateRecordCore(GetDBItems(item, true), "Sports");
        }

        public int ID { get; set; }

        public string Name { get; set; }

        public bool Status { get; set; }

        public DateTime RegTime { get; set; }

        public DateTime EditTime { get; set; }

        public User UserInfo { get; set; }

        private static List<DBQueryField> GetDBItems(Sport item, bool noDataTime)
        {
            // EditTime is always set to the current time and UserID to the current user, whatever
            // the item holds; the noDataTime argument is not read.
            return new List<DBQueryField> { new DBQueryField("ID", item.ID, DBDataType.Integer), new DBQueryField("Name", item.Name, DBDataType.String), new DBQueryField("EditTime", DateTime.Now, DBDataType.Now), new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer) };
        }

        public Sport()
        {
        }

        public Sport(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public override string ToString()
        {
            // Any display that shows the object through ToString shows its name.
            return this.Name;
        }
    }
}
