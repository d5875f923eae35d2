/*
 * Represents a record in the Forming table and handles its reading, filtering, saving and deleting
 * through the shared OleDb connection in App.Database.DatabaseHelper. Each read or delete opens
 * that connection through ValdaLor.Code.Utils.OpenConnection and closes MainConnection before
 * returning. All list overloads build a SearchFilter and pass it to the one query method. Rows are
 * turned into objects by GetItem. Objects are turned into column lists by GetDbFields for the
 * helper's insert and update calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace MiviZo
{
    public class Forming : ValdaLor.Classes.IEntity
    {
        #region Fields

        private int _id;
        private string _name;

        /// <summary>
        /// Holds only the class ID and name joined from the Class table, not a full Class record.
        /// </summary>
        private Class _class;
        private DateTime _date;
        private string _desc;
        private DateTime _regTime;
        private DateTime _editTime;
        /// <summary>
        /// Holds only the user ID read from the row; the user name is left empty.
        /// </summary>
        private ValdaLor.Classes.User _user;
        private bool _deleted;

        #endregion

        #region Properties

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Class ClassInfo
        {
            get { return _class; }
            set { _class = value; }
        }

         public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

         public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public DateTime RegTime
        {
            get { return _regTime; }
            set { _regTime = value; }
        }

        public DateTime EditTime
        {
            get { return _editTime; }
            set { _editTime = value; }
        }

        public ValdaLor.Classes.User UserInfo
        {
            get { return _user; }
            set { _user = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        #endregion

        #region Constructors

        public Forming()
        { 
        }

        /// <summary>
        /// Sets only the ID and name; the other fields keep their defaults until assigned.
        /// </summary>
        public Forming(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }
        
        #endregion

        public override string ToString()
        {
            return this.Name;
        }

        #region Public Methods

        /// <summary>
        /// Each overload below fills only the SearchFilter members it receives, so unset bounds,
        /// class and sort stay null or default.
        /// </summary>
        public static List<Forming> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Forming> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter { DateFrom = from, DateTo = to });
        }

        public static List<Forming> GetList(DateTime? from, DateTime? to, int? classID)
        {
            return GetList(new SearchFilter { DateFrom = from, DateTo = to, ClassID = classID });
        }

        public static List<Forming> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Forming> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// Returns only rows whose Deleted flag is False. Each row gets its class name through a
        /// LEFT JOIN.
        /// </summary>
        public static List<Forming> GetList(SearchFilter sf)
        {
            var theList = new List<Forming>();
            ValdaLor.Code.Utils.OpenConnection();

            // The {date} token stays in the text, and Utils.GetDateCmd receives it with the Date
            // column and the DateFrom and DateTo bounds.
            string cmdText = "SELECT Forming.*, Class.Name AS ClassName FROM Forming LEFT JOIN Class ON Forming.ClassID = Class.ID WHERE (1=1) AND {date}";
            // Adds a class condition only when ClassID has a value; for example, ClassID 5 appends
            // " AND (ClassID = 5)".
            cmdText += sf.ClassID == null ? "" : string.Format(" AND (ClassID = {0})", sf.ClassID);
            cmdText += " AND (Forming.Deleted = False)";
            // Date and false are passed to BuildOrderBy as the default sort, alongside the
            // filter's own sort settings.
            cmdText += PersonPresenceMaintenance.AttendanceBatch.BuildOrderBy("Date", false, sf);

            var Cmd = ValdaLor.Code.Utils.GetDateCmd(cmdText, "Date", sf.DateFrom, sf.DateTo);
            var Reader = Cmd.ExecuteReader();
            while (Reader.Read())
            {
                theList.Add(GetItem(Reader));
            }

            // The reader is closed before the shared connection so the connection is free for the
            // next call.
            Reader.Close();
            App.Database.DatabaseHelper.MainConnection.Close();
            return theList;
        }

        /// <summary>
        /// Returns null when no row has the given ID. A row is returned even if its Deleted flag is
        /// set.
        /// </summary>
        public static Forming Get(int id)
        {
            Forming theForming = null;
            ValdaLor.Code.Utils.OpenConnection();

            string cmdText = "SELECT Forming.*, Class.Name AS ClassName FROM Forming LEFT JOIN Class ON Forming.ClassID = Class.ID WHERE Forming.ID = " + id.ToString();
            var Cmd = new OleDbCommand(cmdText, App.Database.DatabaseHelper.MainConnection);
            var Reader = Cmd.ExecuteReader();
            if (Reader.Read())
            {
                theForming = GetItem(Reader);
            }
            Reader.Close();
            App.Database.DatabaseHelper.MainConnection.Close();
            return theForming;
        }

        /// <summary>
        /// Returns the ID produced by NextIdAndInsert. InsertPartial writes the same fields but
        /// returns nothing.
        /// </summary>
        public static int Insert(Forming item)
        {
            int id = App.Database.DatabaseHelper.NextIdAndInsert(GetDbFields(item,false),"Forming");
            return id;
        }

        public static void InsertPartial(Forming item)
        {
            App.Database.DatabaseHelper.InsertRecord(GetDbFields(item, false), "Forming");
        }

        public static int Update(Forming item)
        {
            int res = App.Database.DatabaseHelper.UpdateRecord(GetDbFields(item, true), "Forming");
            return res;
        }

        public static void UpdatePartial(Forming item)
        {
            App.Database.DatabaseHelper.UpdateRecordCore(GetDbFields(item, true), "Forming");
        }

        /// <summary>
        /// Deletes without calling CanDelete and discards the resulting state.
        /// </summary>
        public static void Delete(int id)
        {
            Delete(id, false);
        }

        public static ValdaLor.Classes.DeleteStates Delete(int id, bool check)
        {
            ValdaLor.Code.Utils.OpenConnection();
            var res = ValdaLor.Classes.DeleteStates.OK;
            // CanDelete returns OK for every ID, so a checked call deletes just as an unchecked
            // one does.
            if (check)
                res = CanDelete(id);
            if (res == ValdaLor.Classes.DeleteStates.OK)
            {
                // Removes the Forming row, then flags as deleted every Account row whose JournalID
                // equals the same ID.
                App.Database.DatabaseHelper.ExecuteCommand("DELETE FROM Forming WHERE ID = " + id.ToString());
                App.Database.DatabaseHelper.ExecuteCommand("UPDATE Account SET Deleted = True WHERE JournalID = " + id.ToString());
            }

            // Runs whether or not the delete happened, so the connection is closed on both paths.
            App.Database.DatabaseHelper.MainConnection.Close();
            return res;
        }

        public static bool CheckDuplicate(int id, string name)
        {
            // Trims the name before the lookup, so the name must not be null.
            return App.Database.DatabaseHelper.RecordExists("Forming", "", name.Trim(), "ID", id);
        } 
        
        #endregion

        #region Private Methods

        private static Forming GetItem(OleDbDataReader r)
        { 
            // Reads by column name, so the query must return ID, ClassID, ClassName, Date, Desc,
            // Deleted, RegTime, EditTime and UserID. A missing class row gives a DBNull ClassName,
            // whose ToString is an empty string.
            var item = new Forming(
                (int)r["ID"], "") {
                ClassInfo = new Class((int)r["ClassID"], r["ClassName"].ToString()),
                Date = (DateTime)r["Date"],
                Desc = r["Desc"].ToString(),
                Deleted = (bool)r["Deleted"],
                RegTime = (DateTime)r["RegTime"],
                EditTime = (DateTime)r["EditTime"],
                UserInfo = new ValdaLor.Classes.User((int)r["UserID"], "")
            };
            return item;
        }

        /// <summary>
        /// Requires ClassInfo and User.CurrentUser to be non-null, because their IDs are read here.
        /// EditTime is stamped with the current time and UserID with the current user on every
        /// save. Name, RegTime and Deleted are not part of the list.
        /// </summary>
        private static List<ValdaLor.Code.DBQueryField> GetDbFields(Forming item, bool isEdit)
        {
            var fields = new List<ValdaLor.Code.DBQueryField>
            {
                new ValdaLor.Code.DBQueryField("ID", item.ID, ValdaLor.Code.DBDataType.Integer),
                new ValdaLor.Code.DBQueryField("ClassID", item.ClassInfo.ID, ValdaLor.Code.DBDataType.Integer),
                new ValdaLor.Code.DBQueryField("Date", item.Date, ValdaLor.Code.DBDataType.Date),
                new ValdaLor.Code.DBQueryField("Desc", item.Desc, ValdaLor.Code.DBDataType.String),
                new ValdaLor.Code.DBQueryField("EditTime", DateTime.Now, ValdaLor.Code.DBDataType.Now),
                new ValdaLor.Code.DBQueryField("UserID", ValdaLor.Classes.User.CurrentUser.ID, ValdaLor.Code.DBDataType.Integer)
            };
             return fields;
        }

        public static ValdaLor.Classes.DeleteStates CanDelete(int id)
        {
            return ValdaLor.Classes.DeleteStates.OK;
        }

        #endregion

        #region Lists

        #region SortItems

        /// <summary>
        /// Each entry pairs a sortable column name with its display label and a flag.
        /// </summary>
        public static ValdaLor.Code.SortItem[] SortItems =
        {            
            new ValdaLor.Code.SortItem("ID","کد", false),
            new ValdaLor.Code.SortItem("Name","فرم فعالیت", true),
            new ValdaLor.Code.SortItem("Date","تاریخ", true),
            new ValdaLor.Code.SortItem("ClassName","کلاس", true)
        };

        #endregion

        #endregion
    }

}
