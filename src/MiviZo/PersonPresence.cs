/*
 * Maps rows of the tPersonPresence table to PersonPresence objects and back. Reads build SQL by
 * concatenating filter values and ids into the text. They run it on DatabaseHelper.MainConnection
 * through an OleDbDataReader and turn each row into an object with GetItemFromReader. Writes hand
 * the column list from GetFields to the DatabaseHelper insert and update helpers. Deletion asks
 * CanDelete first and then removes rows by PresenceType and TypeID rather than by the row id.
 */
using System;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using System.Collections.Generic;
using App.Database;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo
{
    public class PersonPresence : IEntity
    {
        private int _ID;
        private string _Name;
        private int _PersonClassID;
        private int _PresenceType;
        private int _TypeID;
        private int _PersonID;
        private DateTime _RegTime;
        private DateTime _EditTime;
        private User _UserInfo;
        private bool _Deleted;

        /// <summary>
        /// The three session values are set only through their properties; no query or GetFields
        /// here reads or writes them, so loaded items keep them at 0.
        /// </summary>
        private double _SessionCount;
        private double _SessionUsedCount;
        private double _SessionRemainCount;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int PersonClassID
        {
            get { return _PersonClassID; }
            set { _PersonClassID = value; }
        }

        public int PresenceType
        {
            get { return _PresenceType; }
            set { _PresenceType = value; }
        }

        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }

        public int PersonID
        {
            get { return _PersonID; }
            set { _PersonID = value; }
        }

        public DateTime RegTime
        {
            get { return _RegTime; }
            set { _RegTime = value; }
        }

        public DateTime EditTime
        {
            get { return _EditTime; }
            set { _EditTime = value; }
        }

        public User UserInfo
        {
            get { return _UserInfo; }
            set { _UserInfo = value; }
        }

        public bool Deleted
        {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        public double SessionCount
        {
            get { return _SessionCount; }
            set { _SessionCount = value; }
        }

        public double SessionUsedCount
        {
            get { return _SessionUsedCount; }
            set { _SessionUsedCount = value; }
        }

        public double SessionRemainCount
        {
            get { return _SessionRemainCount; }
            set { _SessionRemainCount = value; }
        }

        public PersonPresence() { }

        public PersonPresence(int id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// Items loaded from the database have an empty Name, because GetItemFromReader never reads
        /// one, so this returns an empty string for them.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public static List<PersonPresence> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<PersonPresence> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        /// <summary>
        /// Extra AND clauses come from the nullable ClassID and PersonID of sf and are appended
        /// after "where true", so an empty filter string still gives valid SQL. The values go into
        /// the SQL text itself, not into parameters. The select list has neither PersonPresenceID
        /// nor a name column, so every item in the list has ID 0.
        /// </summary>
        public static List<PersonPresence> GetList(SearchFilter sf)
        {
            List<PersonPresence> list = new List<PersonPresence>();

            string filter = "";
            filter += sf.ClassID == null ? "" :
                " AND tPersonPresence.PersonClassID=" + sf.ClassID.ToString();
            // With or without a class, PersonID is matched against the PersonID column. With
            // PersonID 7 and no class, the filter is " AND tPersonPresence.PersonID=7".
            filter += sf.PersonID == null ? "" :
                " AND tPersonPresence.PersonID=" + sf.PersonID.ToString();

            Utils.OpenConnection();
            string sql = @"
select tPersonPresence.PersonClassID
,tPersonPresence.PresenceType
,tPersonPresence.TypeID
,tPersonPresence.Deleted
,tPersonPresence.RegTime
,tPersonPresence.EditTime
,tPersonPresence.Creator
from tPersonPresence
where true " + filter + @"
";
            // The ordering clause comes from AttendanceBatch.BuildOrderBy, which gets
            // PersonPresenceID and false along with sf. The sort column and direction given to
            // GetList(sort, asc) reach it inside sf.
            sql += AttendanceBatch.BuildOrderBy("PersonPresenceID", false, sf);
            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItemFromReader(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Returns null when no row has this PersonPresenceID; otherwise it builds the item from
        /// the first row read.
        /// </summary>
        public static PersonPresence Get(int id)
        {
            PersonPresence item = null;
            Utils.OpenConnection();
            string sql = @"
select tPersonPresence.PersonClassID
,tPersonPresence.PresenceType
,tPersonPresence.TypeID
,tPersonPresence.Deleted
,tPersonPresence.RegTime
,tPersonPresence.EditTime
,tPersonPresence.Creator
from tPersonPresence
where tPersonPresence.PersonPresenceID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetItemFromReader(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// Looks up by PresenceType and TypeID. If several rows match, only the first one read is
        /// returned, and null if none match. Unlike Get(int), it opens through OpenIfClosed and
        /// hands the returned flag back to CloseIfOpened.
        /// </summary>
        public static PersonPresence Get(int type, int typeID)
        {
            PersonPresence item = null;
            bool b = ControlHelpers.OpenIfClosed();
            string sql = @"
select tPersonPresence.PersonClassID
,tPersonPresence.PresenceType
,tPersonPresence.TypeID
,tPersonPresence.Deleted
,tPersonPresence.RegTime
,tPersonPresence.EditTime
,tPersonPresence.Creator
from tPersonPresence
where tPersonPresence.PresenceType=" + type.ToString() + " and tPersonPresence.TypeID=" + typeID.ToString();
            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = GetItemFromReader(dr);
            }
            dr.Close();
            ControlHelpers.CloseIfOpened(b);

            return item;
        }

        /// <summary>
        /// Returns one more than the largest PersonPresenceID, so a maximum of 41 gives 42. Any
        /// exception from the query or the int cast, including a null or DBNull result on an empty
        /// table, is swallowed and leaves the result at 1.
        /// </summary>
        public static int GetMaxID()
        {
            bool b = ControlHelpers.OpenIfClosed();
            int id = 1;
            try
            {
                id = (int)DatabaseHelper.QueryScalar("select Max(cint(tPersonPresence.PersonPresenceID)) from tPersonPresence") + 1;
            }
            catch { }
            ControlHelpers.CloseIfOpened(b);
            return id;
        }

        /// <summary>
        /// Returns the id that NextIdAndInsert reports. InsertPartial inserts the same field list,
        /// including item.ID as PersonPresenceID, and returns nothing.
        /// </summary>
        public static int Insert(PersonPresence item)
        {
            int id = DatabaseHelper.NextIdAndInsert(GetFields(item, false), "tPersonPresence");
            return id;
        }

        public static void InsertPartial(PersonPresence item)
        {
            List<DBQueryField> fields = GetFields(item, false);
            DatabaseHelper.InsertRecord(fields, "tPersonPresence");
        }

        /// <summary>
        /// Passes the full field list, PersonPresenceID included, to UpdateRecord and returns its
        /// result.
        /// </summary>
        public static int Update(PersonPresence item)
        {
            int result = DatabaseHelper.UpdateRecord(GetFields(item, true), "tPersonPresence");
            return result;
        }

        public static DeleteStates Delete(int id)
        {
            return Delete(id, true);
        }

        /// <summary>
        /// With check false, CanDelete is skipped. Rows are chosen by PresenceType 1 and TypeID
        /// equal to id, not by PersonPresenceID, so Delete(5) removes every row with PresenceType=1
        /// and TypeID=5. The returned state is OK whenever the delete runs.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            DeleteStates result = DeleteStates.OK;
            if (check) result = CanDelete(id);
            if (result == DeleteStates.OK)
            {
                Delete(1, id);
            }
            return result;
        }

        /// <summary>
        /// The delete command removes every matching row, not just the first one that Get(type,
        /// typeID) returns.
        /// </summary>
        public static void Delete(int type, int typeID)
        {
            PersonPresence item = Get(type, typeID);
            bool b = ControlHelpers.OpenIfClosed();
            DatabaseHelper.ExecuteCommand("delete from tPersonPresence where tPersonPresence.PresenceType=" + type.ToString() + " and tPersonPresence.TypeID=" + typeID.ToString());
            ControlHelpers.CloseIfOpened(b);
        }

        /// <summary>
        /// name is trimmed before the check, so a null name throws a NullReferenceException. id is
        /// passed to RecordExists together with the PersonPresenceID column name.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("tPersonPresence", "", name.Trim(), "PersonPresenceID", id);
        }

        /// <summary>
        /// Each column is cast directly, so a DBNull in any of them throws InvalidCastException. ID
        /// stays 0 and Name stays empty because the queries select neither. UserInfo gets the
        /// Creator id and an empty name.
        /// </summary>
        private static PersonPresence GetItemFromReader(OleDbDataReader dr)
        {
            PersonPresence item = new PersonPresence(0, "")
            {
                PersonClassID = (int)dr["PersonClassID"],
                PresenceType = (int)dr["PresenceType"],
                TypeID = (int)dr["TypeID"],
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["Creator"], "")
            };
            return item;
        }

        /// <summary>
        /// EditTime is always stamped with the current time, and Creator with User.CurrentUser's ID
        /// rather than item.UserInfo. Deleted and RegTime are not in the list, so inserts and
        /// updates leave them to the database.
        /// </summary>
        public static List<DBQueryField> GetFields(PersonPresence item, bool update)
        {
            List<DBQueryField> fields = new List<DBQueryField>{
                new DBQueryField("PersonPresenceID", item.ID, DBDataType.Integer),
				new DBQueryField("PersonClassID", item.PersonClassID, DBDataType.Integer),
				new DBQueryField("PresenceType", item.PresenceType, DBDataType.Integer),
				new DBQueryField("TypeID", item.TypeID, DBDataType.Integer),
				new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
				new DBQueryField("Creator", User.CurrentUser.ID, DBDataType.Integer)
                };
            return fields;
        }

        /// <summary>
        /// Returns OK for every id, so Delete(id) with check true acts the same as with check
        /// false.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// Lists the sortable columns, each with a display label and the flag true.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{
            new SortItem("tPersonPresence.PersonClassID", "کلاس", true),
			new SortItem("tPersonPresence.PresenceType", "نوع", true),
			new SortItem("tPersonPresence.TypeID", "شماره نوع", true),
			new SortItem("tPersonPresence.Deleted", "بایگانی", true),
			new SortItem("tPersonPresence.RegTime", "زمان ثبت", true),
			new SortItem("tPersonPresence.EditTime", "زمان ویرایش", true)
        };
    }
}
