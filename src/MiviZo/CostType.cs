/*
 * Maps rows of the CostType table to CostType objects and back, and sums office_cost prices per
 * cost type. Each read opens the shared main connection through Utils, builds SQL text, turns rows
 * into objects through GetFromDr and closes the connection. Writes hand the field list from
 * GetFields to DatabaseHelper. Delete can first call CanDelete, which combines a flag for the
 * reserved ID 1 with a flag for existing costs.
 */
using System;
using System.Collections.Generic;
using ValdaLor.Code;
using System.Data.OleDb;
using ValdaLor.Classes;
using App.Database;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// Values are bit flags that CanDelete joins with |, so a result can be 0x03 (ProtectedValue
    /// and HasCost), which has no named member; compare against OK or test single bits.
    /// </summary>
    public enum CostTypeDeleteState
    {
        OK = 0x00,
        ProtectedValue = 0x01,
        HasCost = 0x02,
    }
    public class CostType : IEntity
    {
        #region Fields
        int id;
        string name;
        bool status;
        DateTime regTime;
        DateTime editTime;
        User userInfo;
        double sumPrice;
        #endregion

        #region Properties

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }
        public DateTime RegTime
        {
            get { return regTime; }
            set { regTime = value; }
        }
        public DateTime EditTime
        {
            get { return editTime; }
            set { editTime = value; }
        }
        public User UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }
        public double SumPrice
        {
            get { return sumPrice; }
            set { sumPrice = value; }
        }
        #endregion

        #region Constructor

        public CostType() { }

        public CostType(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        public static List<CostType> GetList()
        {
            return GetList(new SearchFilter() { Status = true });
        }
        public static List<CostType> GetList(bool? status)
        {
            return GetList(new SearchFilter() { Status = status });
        }
        /// <summary>
        /// A null Status omits the WHERE clause and returns every row; true or false is written
        /// into the SQL as the text True or False by string.Format. Order comes from
        /// AttendanceBatch.BuildOrderBy on Name.
        /// </summary>
        public static List<CostType> GetList(SearchFilter sf)
        {
            List<CostType> list = new List<CostType>();
            Utils.OpenConnection();
            string sqlText = "SELECT * FROM CostType " +
                            (sf.Status.HasValue ? string.Format("{0}Status={1}", "WHERE ", sf.Status) : "") +
                            AttendanceBatch.BuildOrderBy("Name", true, sf);
            OleDbCommand cmd = new OleDbCommand(sqlText, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetFromDr(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }
        /// <summary>
        /// Returns one CostType per office_cost_type_id; ID and Name both hold that id (Name as
        /// text), SumPrice holds the total, and other fields keep defaults. For example, rows of
        /// type 3 priced 10.5 and 4.5 give ID 3, Name "3", SumPrice 15.0.
        /// </summary>
        public static List<CostType> GetSumList(SearchFilter sf)
        {
            List<CostType> list = new List<CostType>();
            Utils.OpenConnection();
            // The "1=1" lets the date condition and the optional type filter each begin with AND.
            string sqlText = "SELECT office_cost_type_id AS CostTypeID, Sum(price) AS SumPrice " +
                            "FROM office_cost WHERE 1=1 AND {date} " +
                            (sf.CostTypeID.HasValue ? string.Format("AND office_cost_type_id={0} ", sf.CostTypeID) : "") +
                            "GROUP BY office_cost_type_id " +
                            AttendanceBatch.BuildOrderBy("office_cost_type_id", true, sf);
            // The date range is applied to the date column of office_cost.
            OleDbCommand cmd = Utils.GetDateCmd(sqlText, "date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // The cast to double needs the provider to return the sum as a double, or it
                // throws.
                list.Add(new CostType((int)dr["CostTypeID"], dr["CostTypeID"].ToString()) { SumPrice = (double)dr["SumPrice"] });
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }
        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public static CostType Get(int id)
        {
            CostType result = null;
            Utils.OpenConnection();
            string sqlText = "SELECT * from CostType WHERE ID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(sqlText, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                result = GetFromDr(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return result;
        }
        public static int Insert(CostType item)
        {

            // Status and RegTime are not among the fields from GetFields, so this call doesn't
            // write them.
            return DatabaseHelper.NextIdAndInsert(GetFields(item, false), "CostType");
        }
        public static void InsertPartial(CostType item)
        {
            DatabaseHelper.InsertRecord(GetFields(item, false), "CostType");
        }
        public static int Update(CostType item)
        {
            return DatabaseHelper.UpdateRecord(GetFields(item, true), "CostType");
        }
        public static void UpdatePartial(CostType item)
        {
            DatabaseHelper.UpdateRecordCore(GetFields(item, true), "CostType");
        }
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// With check false the row is deleted without CanDelete; with check true any flag other
        /// than OK blocks the delete and is returned to the caller.
        /// </summary>
        public static CostTypeDeleteState Delete(int id, bool check)
        {
            // The connection is opened before CanDelete runs and is closed at the end here, after
            // the DELETE.
            Utils.OpenConnection();
            CostTypeDeleteState result = CostTypeDeleteState.OK;
            if (check)
                result = CanDelete(id);
            if (result == CostTypeDeleteState.OK)
                DatabaseHelper.ExecuteCommand(String.Format("DELETE FROM {0} WHERE {1}={2}", "CostType", "ID", id));
            DatabaseHelper.MainConnection.Close();
            return result;
        }
        public static bool CheckDuplicate(int id, string name)
        {
            // The name is trimmed before matching, as GetFields stores it with StringTrim.
            return DatabaseHelper.RecordExists("CostType", "Name", name.Trim(), "ID", id);
        }
        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // NOT flips Status inside the database, so the current value need not be read first;
            // an unknown id changes no row.
            DatabaseHelper.ExecuteCommand(string.Format("UPDATE {0} SET {1}=NOT {1} WHERE {2}={3}", "CostType", "Status", "ID", id));
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Casts need exact column types; a DBNull in any column throws InvalidCastException.
        /// UserInfo carries only the user id, with an empty name.
        /// </summary>
        private static CostType GetFromDr(OleDbDataReader dr)
        {
            CostType item = 
            new CostType((int)dr["ID"], dr["Name"].ToString())
            {
                Status = (bool)dr["Status"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
            return item;
        }
        private static List<DBQueryField> GetFields(CostType item, bool withId)
        {
            // EditTime is stamped with the current time on every insert and update, and UserID
            // comes from User.CurrentUser, which must be set before saving.
            List<DBQueryField> fields = new List<DBQueryField>() 
                {
                    new DBQueryField("ID", item.ID, DBDataType.Integer),
                    new DBQueryField("Name", item.Name, DBDataType.StringTrim),
                    new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                    new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
                };
            return fields;
        }

        public static CostTypeDeleteState CanDelete(int id)
        {
            // For id 1 with costs recorded, the result is ProtectedValue | HasCost (0x03); for any
            // other id with no costs it is OK.
            bool connectionState = ControlHelpers.OpenIfClosed();
            CostTypeDeleteState result =
                            (id == 1 ? CostTypeDeleteState.ProtectedValue : CostTypeDeleteState.OK)
                            | (HasCost(id) ? CostTypeDeleteState.HasCost : CostTypeDeleteState.OK);
            ControlHelpers.CloseIfOpened(connectionState);
            return result;
        }

        /// <summary>
        /// True when at least one office_cost row refers to this cost type.
        /// </summary>
        public static bool HasCost(int id)
        {
            return DatabaseHelper.HasMatchingRecord("office_cost", "office_cost_type_id", id);
        }
    }
}
