/*
 * Stores income categories in the Club_IncomeTypes table and reads them back as IncomeType
 * objects, including per-category income totals from the Income table. Each query method opens the
 * shared connection through Utils.OpenConnection, reads rows with an OleDbDataReader, turns them
 * into objects and then closes DatabaseHelper.MainConnection. Writes go through DatabaseHelper
 * using the field list built by GetFields. Deletion can first run CanDelete, which reports system
 * and in-use categories as combinable flags.
 */
using System;
using System.Collections.Generic;
using ValdaLor.Classes;
using ValdaLor.Code;
using System.Data.OleDb;
using App.Database;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// Also carries SumPrice, which only GetSumList fills in.
    /// </summary>
    public class IncomeType : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool Status { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public double SumPrice { get; set; }

        #region Constructors
        public IncomeType() { }
        public IncomeType(int id, string name)
        {
            ID = id;
            Name = name;
        }
        #endregion

        /// <summary>
        /// Returning Name lets lists and combo boxes show the category name directly.
        /// </summary>
        public override string ToString() { return Name; }

        /// <summary>
        /// With no arguments, only categories whose Status is true are returned.
        /// </summary>
        public static List<IncomeType> GetList() { return GetList(new SearchFilter() { Status = true }); }
        /// <summary>
        /// A null status adds no Status condition, so both active and inactive categories are
        /// returned.
        /// </summary>
        public static List<IncomeType> GetList(bool? status) { return GetList(new SearchFilter() { Status = status }); }
        public static List<IncomeType> GetList(SearchFilter sf)
        {
            List<IncomeType> list = new List<IncomeType>();

            Utils.OpenConnection();

            String query = "SELECT it.* FROM Club_IncomeTypes as it WHERE 1=1";
            // The bool is formatted as text, so true appends " AND it.Status=True".
            query += sf.Status == null ? "" :
                                        String.Format(" AND it.{0}={1}",
                                                      "Status",
                                                      sf.Status);

            // The starting "WHERE 1=1" lets each optional condition begin with AND whether or not
            // an earlier one was added.
            query += AttendanceBatch.BuildOrderBy("it.Name", true, sf);


            OleDbCommand myCommand = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
                list.Add(FromReader(myReader));

            myReader.Close();

            DatabaseHelper.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// The inner join drops categories with no Income rows matching the filter, so the result
        /// can be shorter than GetList's.
        /// </summary>
        public static List<IncomeType> GetSumList(SearchFilter sf)
        {
            List<IncomeType> list = new List<IncomeType>();

            Utils.OpenConnection();

            // The ID filter follows the join, and the date range limits the summed incomes.
            String query = "SELECT it.ID, it.Name, inc.SumPrice FROM Club_IncomeTypes as it ";
            query += " INNER JOIN (SELECT IncomeTypeID, SUM(Price) as SumPrice FROM Income WHERE 1=1 AND {date} GROUP BY IncomeTypeID) AS inc ON it.ID = inc.IncomeTypeID WHERE 1=1";
            query += (sf.IncomeTypeID == null ? "" : String.Format(" AND it.ID={0}", sf.IncomeTypeID));
            query += AttendanceBatch.BuildOrderBy("it.Name", true, sf);


            // The query text still holds the {date} token; Utils.GetDateCmd receives it together
            // with the column name "Date" and the filter's date range.
            OleDbCommand myCommand = Utils.GetDateCmd(query, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
                list.Add(new IncomeType((int)myReader["ID"], myReader["Name"].ToString()) { SumPrice = (double)myReader["SumPrice"] });

            myReader.Close();

            DatabaseHelper.MainConnection.Close();

            return list;
        }
        /// <summary>
        /// Returns null when no row has the given id.
        /// </summary>
        public static IncomeType Get(int id)
        {
            IncomeType item = null;

            Utils.OpenConnection();

            String query = "SELECT * FROM Club_IncomeTypes WHERE ID=" + id.ToString();

            OleDbCommand myCommand = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader myReader = myCommand.ExecuteReader();

            // ID is unique, so only the first row is read.
            if (myReader.Read())
                item = FromReader(myReader);

            myReader.Close();

            DatabaseHelper.MainConnection.Close();

            return item;
        }

        public static int Insert(IncomeType item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFields(item, false), "Club_IncomeTypes");
        }
        /// <summary>
        /// These variants return nothing, while Insert and Update pass on the int that
        /// DatabaseHelper returns.
        /// </summary>
        public static void InsertPartial(IncomeType item)
        {
            DatabaseHelper.InsertRecord(GetFields(item, false), "Club_IncomeTypes");
        }
        public static int Update(IncomeType item)
        {
            return DatabaseHelper.UpdateRecord(GetFields(item, true), "Club_IncomeTypes");
        }
        public static void UpdatePartial(IncomeType item)
        {
            DatabaseHelper.UpdateRecordCore(GetFields(item, true), "Club_IncomeTypes");
        }

        /// <summary>
        /// This overload skips CanDelete and deletes the row even if incomes still refer to it.
        /// </summary>
        public static void Delete(int id) { Delete(id, false); }
        public static IncomeTypeDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();

            IncomeTypeDeleteState res = IncomeTypeDeleteState.OK;
            if (check)
                res = CanDelete(id);

            // A failed check returns its flags to the caller and deletes nothing.
            if (res == IncomeTypeDeleteState.OK)
                DatabaseHelper.ExecuteCommand("DELETE FROM Club_IncomeTypes WHERE ID=" + id.ToString());

            DatabaseHelper.MainConnection.Close();

            return res;
        }


        #region Helper Methods

        public static Boolean CheckDuplicate(int id, String name)
        {
            // The name is trimmed before the lookup, so " Fees " and "Fees" count as the same
            // name.
            return DatabaseHelper.RecordExists("Club_IncomeTypes", "Name", name.Trim(), "ID", id);
        }

        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // NOT Status flips the stored value in place, so callers need not read the current
            // state first.
            DatabaseHelper.ExecuteCommand(String.Format("UPDATE Club_IncomeTypes SET {0}={1} WHERE {2}={3}",
                                              "Status", "NOT Status",
                                              "ID", id));
            DatabaseHelper.MainConnection.Close();
        }


        private static IncomeType FromReader(OleDbDataReader myReader)
        {
            IncomeType item = new IncomeType((int)myReader["ID"], myReader["Name"].ToString())
            {
                Status = (bool)myReader["Status"],
                RegTime = (DateTime)myReader["RegTime"],
                EditTime = (DateTime)myReader["EditTime"],
                UserInfo = new User((int)myReader["EditUserID"], "")
            };

            return item;
        }

        private static List<DBQueryField> GetFields(IncomeType item, bool update)
        {
            // Status and RegTime are not in this list, so saving never changes them;
            // status changes go through ChangeStatus.
            var fields = new List<DBQueryField>()
	        {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name, DBDataType.StringTrim),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("EditUserID", User.CurrentUser.ID, DBDataType.Integer)
	        };

            return fields;
        }

        public static IncomeTypeDeleteState CanDelete(int id)
        {
            // OpenIfClosed and CloseIfOpened let this run on its own or inside Delete, which has
            // already opened the connection.
            bool wasOpened = ControlHelpers.OpenIfClosed();

            IncomeTypeDeleteState state = (id == 1 ? IncomeTypeDeleteState.IsSystem : 0);
            // The flags are combined with |=, so category 1 with existing incomes reports both
            // IsSystem and HasReferedRecord.
            state |= (HasIncome(id) ? IncomeTypeDeleteState.HasReferedRecord : 0);

            ControlHelpers.CloseIfOpened(wasOpened);

            return state;
        }
        public static bool HasIncome(int id)
        {
            return DatabaseHelper.HasMatchingRecord("Income", "IncomeTypeID", id);
        }

        #endregion
    }
}
