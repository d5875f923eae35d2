/*
 * Represents an office cost record and reads and writes it through a shared OleDb connection.
 * Every GetList overload builds a SearchFilter and passes it to GetList(SearchFilter). That method
 * composes the SQL text, runs it and turns each row into a Cost through the private
 * Get(OleDbDataReader). Inserts and updates hand a column list from GetQueryFields to
 * DatabaseHelper. The read and delete methods open the connection through Utils.OpenConnection and
 * close DatabaseHelper.MainConnection before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using PersonPresenceMaintenance;
using App.Database;

using ValdaLor.Code;
using ValdaLor.Classes;

namespace MiviZo
{
    /// <summary>
    /// An entity for one office_cost row, with its cost type, bank and user held as nested objects.
    /// </summary>
    public class Cost : IEntity
    {
        public int    ID { get; set; }
        public string Name { get; set; }
        public CostType CostTypeInfo { get; set; }
        public DateTime Date { get; set; }
        public double Price  { get; set; }
        public string Desc  { get; set; }
        public int    Type  { get; set; }
        public Bank   BankInfo { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User     UserInfo { get; set; }
        public bool     Deleted  { get; set; }

        
        
        
        public Cost()
        { 
        }
        
        
        /// <summary>
        /// Leaves CostTypeInfo and BankInfo null, but GetQueryFields reads their ID, so both must
        /// be set before Insert or Update.
        /// </summary>
        public Cost(int id, string name)
        {
            ID = id;
            Name  = name;
        }
        
        /// <summary>
        /// Rows loaded by Get(OleDbDataReader) get an empty Name, so this returns "" for them.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        
        
        public static List<Cost> GetList()
        {
            return GetList(new SearchFilter()); 
        }
        
        
        public static List<Cost> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() {DateFrom = from, DateTo = to}); 
        }
        
        
        public static List<Cost> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() {Sort1 = sort, SortAsc1 = asc}); 
        }
        
        
        public static List<Cost> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() {Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to}); 
        }
        
        
        public static List<Cost> GetList(DateTime? from, DateTime? to, int? costTypeID, int? bankID)
        {
            return GetList(new SearchFilter() {DateFrom = from, DateTo = to, CostTypeID = costTypeID, BankID = bankID});
        }
        
        
        /// <summary>
        /// A cost with its type's and bank's names, which the reader takes.
        /// </summary>
        private const string SelectSql = "SELECT C.*, T.Name AS office_cost_type_name, B.BankName AS bank_name " +
            "FROM (office_cost AS C LEFT JOIN CostType AS T ON C.office_cost_type_id = T.ID) LEFT JOIN Banks AS B ON C.bank_id = B.BankID";

        /// <summary>
        /// The two optional ID conditions are formatted into the SQL text, and the date range goes
        /// through Utils.GetDateCmd.
        /// </summary>
        public static List<Cost> GetList(SearchFilter sf)
        {
            List<Cost> items = new List<Cost>();
        
            Utils.OpenConnection();
            // "1=1" lets every optional condition start with AND; {date} is left in the text for
            // Utils.GetDateCmd, which also receives the column C.date and both bounds.
            string S = SelectSql + " WHERE 1=1 AND {date}";

            // Example: CostTypeID = 3 and BankID null give "... WHERE 1=1 AND {date} AND
            // C.office_cost_type_id = 3".
            S += !sf.CostTypeID.HasValue ? "" : string.Format(" AND C.office_cost_type_id = {0}", sf.CostTypeID);
            S += !sf.BankID.HasValue     ? "" : string.Format(" AND C.bank_id = {0}", sf.BankID);

            // The ORDER BY clause is appended last so that it follows every WHERE condition.
            S += AttendanceBatch.BuildOrderBy("date", false, sf);
        
            OleDbCommand Cmd = Utils.GetDateCmd(S, "C.date", sf.DateFrom, sf.DateTo);
            OleDbDataReader Dr = Cmd.ExecuteReader();
            while (Dr.Read())
            {
                items.Add(Get(Dr));
            }
            // The reader is closed before the connection it reads from.
            Dr.Close();
            DatabaseHelper.MainConnection.Close();
            return items;
        }
        
        
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static Cost Get(int id)
        {
            Cost item = null;
            Utils.OpenConnection();
            string S = SelectSql + " WHERE office_cost_id = " + id.ToString();
            OleDbCommand    Cmd = new OleDbCommand(S, DatabaseHelper.MainConnection);
            OleDbDataReader Dr  = Cmd.ExecuteReader();
            if (Dr.Read())
            {
                item = Get(Dr);
            }
            Dr.Close();
            DatabaseHelper.MainConnection.Close();
            return item;
        }
        
        
        /// <summary>
        /// Returns whatever int DatabaseHelper.NextIdAndInsert gives for the office_cost insert.
        /// </summary>
        public static int Insert(Cost item)
        {
            return DatabaseHelper.NextIdAndInsert(GetQueryFields(item, false), "office_cost");
        }
        
        
        public static void InsertPartial(Cost item)
        {
            DatabaseHelper.InsertRecord(GetQueryFields(item, false), "office_cost");
        }
        
        
        public static int Update(Cost item)
        {
            return DatabaseHelper.UpdateRecord(GetQueryFields(item, true), "office_cost");
        }
        
        
        public static void UpdatePartial(Cost item)
        {
            DatabaseHelper.UpdateRecordCore(GetQueryFields(item, true), "office_cost");
        }
        
        
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        
        
        /// <summary>
        /// Without check, CanDelete is skipped and the row is deleted outright. The connection is
        /// opened here and closed again before returning in both branches.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates ret = DeleteStates.OK;
            if (check)
            {
                // CanDelete currently returns OK for any id, so the delete runs either way.
                ret = CanDelete(id);
            }
        
            if (ret == DeleteStates.OK)
            {
                DatabaseHelper.ExecuteCommand("DELETE FROM office_cost WHERE office_cost_id = " + id.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return ret;
        }

        /// <summary>
        /// The name is trimmed before the lookup on the fa_name column, and id is passed along with
        /// it.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("office_cost", "", name.Trim(), "fa_name", id);
        }
        
        
        /// <summary>
        /// Each non-nullable column is cast directly, so a DBNull there throws
        /// InvalidCastException. Only BANK_ID is checked for null.
        /// </summary>
        private static Cost Get(OleDbDataReader Dr)
        {
            // Name, the user name and RegTime-style display data beyond these columns are not
            // filled in; the cost's Name stays "".
            Cost item = new Cost((int) Dr["OFFICE_COST_ID"], "")
            {
                CostTypeInfo = new CostType((int) Dr["OFFICE_COST_TYPE_ID"], Dr["OFFICE_COST_TYPE_NAME"].ToString()),
                Date         = (DateTime) Dr["DATE"],
                Price        = (double) Dr["PRICE"],
                Desc         = Dr["DESC"].ToString(),
                Type         = (int) Dr["TYPE"],
                BankInfo     = Dr["BANK_ID"] == DBNull.Value ? new Bank(-1, "") : new Bank((int) Dr["BANK_ID"], Dr["BANK_NAME"].ToString()),
                Deleted      = (bool) Dr["DELETED"],
                RegTime      = (DateTime) Dr["REG_TIME"],
                EditTime     = (DateTime) Dr["EDIT_TIME"],
                UserInfo     = new User((int) Dr["USER_ID"], "")
            };
            return item;
        }
        
        
        /// <summary>
        /// Name, RegTime and Deleted are not in the list, so they are never written by Insert or
        /// Update.
        /// </summary>
        private static List<DBQueryField> GetQueryFields(Cost o, bool is_update)
        {
            List<DBQueryField> q = new List<DBQueryField>()
            {
                new DBQueryField("office_cost_id"     , o.ID                  , DBDataType.Integer),
                new DBQueryField("office_cost_type_id", o.CostTypeInfo.ID     , DBDataType.Integer),    
                new DBQueryField("date"               , o.Date                , DBDataType.Date),
                new DBQueryField("price"              , o.Price               , DBDataType.Double),
                new DBQueryField("type"               , o.Type                , DBDataType.Integer),
                new DBQueryField("bank_id"            , o.BankInfo.ID         , DBDataType.Integer),
                new DBQueryField("desc"               , o.Desc                , DBDataType.String),
                new DBQueryField("edit_time"          , DateTime.Now          , DBDataType.Now),
                new DBQueryField("user_id"            , User.CurrentUser.ID   , DBDataType.Integer),
            };
            return q;
        }
        
        
        /// <summary>
        /// Gives OK for any id; Delete(id, true) relies on this result.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }
        
        
        /// <summary>
        /// Sort choices for cost lists: each pairs a sort key with its display label and a flag.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("date"            , "تاریخ نسبت هزینه"  , false),
            new SortItem("cost_type_name"  , "نام نوع هزینه"   , false),
            new SortItem("office_cost_id"  , "شماره هزینه"       , true),
            new SortItem("fa_name"         , "نام نسبت هزینه"     , true),
            new SortItem("fa_user_name"    , "نام کاربر"       , true),
            new SortItem("price"           , "مبلغ نسبت هزینه"    , true),
            new SortItem("bank_name"       , "نام بانک"        , true),
            new SortItem("edit_time"       , "آخرین ویرایش نسبت هزینه", true),
        };
        
        /// <summary>
        /// Sort choices with only the cost type name and the amount.
        /// </summary>
        public static SortItem[] SortItemsTypeSum = new SortItem[]
        {
            new SortItem("cost_type_name"  , "نام نوع هزینه", true), 
            new SortItem("price"           , "مبلغ"        , true),
        };
        
        /// <summary>
        /// Sort choices with only the bank name and the amount.
        /// </summary>
        public static SortItem[] SortItemsBankSum = new SortItem[]
        {
            new SortItem("bank_name"       , "نام بانک", true), 
            new SortItem("price"           , "مبلغ"   , true),
        };
    }
}
