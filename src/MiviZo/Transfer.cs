/*
 * Keeps money transfers between two banks in an OLE DB table and maps each row to a Transfer
 * object. Reads join the transfer table to the bank table twice, once for the source bank and once
 * for the destination bank, and skip rows flagged Deleted. Each read opens the shared main
 * connection, reads rows through GetItem and closes the connection before returning. Writes build
 * a field list in InsertParams and pass it to DatabaseHelper. Delete only sets the Deleted flag,
 * so deleted rows stay in the table.
 */
using System;
using System.Collections.Generic;

using System.Data.OleDb;

using ValdaLor.Code;
using ValdaLor.Classes;

using App.Database;
using PersonPresenceMaintenance;

namespace MiviZo
{
    public partial class Transfer : IEntity
    {
        private int _id;
        private string _name;
        private Bank _bankInfo1;
        private Bank _bankInfo2;
        private DateTime _date;
        private double _price;
        private String _desc;
        private DateTime _regTime;
        private DateTime _editTime;
        private User _userInfo;
        private bool _deleted;

        public int ID { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public Bank BankInfo1 { get { return _bankInfo1; } set { _bankInfo1 = value; } }
        public Bank BankInfo2 { get { return _bankInfo2; } set { _bankInfo2 = value; } }
        public DateTime Date { get { return _date; } set { _date = value; } }
        public double Price { get { return _price; } set { _price = value; } }
        public String Desc { get { return _desc; } set { _desc = value; } }
        public DateTime RegTime { get { return _regTime; } set { _regTime = value; } }
        public DateTime EditTime { get { return _editTime; } set { _editTime = value; } }
        public User UserInfo { get { return _userInfo; } set { _userInfo = value; } }
        public bool Deleted { get { return _deleted; } set { _deleted = value; } }

        public Transfer() { }
        public Transfer(int id, string name)
        {
            ID = id;
            Name = name;
        }
        /// <summary>
        /// Returns Name, but GetItem fills Name with an empty string, so a loaded transfer prints
        /// as empty text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public static List<Transfer> GetList()
        {
            return GetList(new SearchFilter());
        }
        /// <summary>
        /// A null bound is passed on unchanged to the filter, to be handled by the date-condition
        /// code in Utils.GetDateCmd.
        /// </summary>
        public static List<Transfer> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }
        public static List<Transfer> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }
        public static List<Transfer> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }
        public static List<Transfer> GetList(DateTime? from, DateTime? to, int? bankID1, int? bankID2)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, BankID = bankID1, BankID2 =bankID2});
        }
        /// <summary>
        /// Builds the query from the filter and returns an empty list when no row matches.
        /// Connection handling is manual, so an exception while reading leaves both the reader and
        /// the connection open.
        /// </summary>
        public static List<Transfer> GetList(SearchFilter sf)
        {
            List<Transfer> li = new List<Transfer>();
            Utils.OpenConnection();

            // The first join sits in parentheses because the OLE DB SQL dialect needs nesting when
            // more than one join is used. The literal {date} token is not valid SQL and must be
            // replaced inside Utils.GetDateCmd.
            string cmdText = @"SELECT " + Columns + " From (" + TableName + @" t1 left outer join " + Bank.TableName +
                                " t2 On t1.FromBankID=t2.BankID) " +
                            "left outer join " + Bank.TableName + " t3 ON t1.ToBankID=t3.BankID" +
                            "  Where t1.Deleted=0 AND {date}";

            // A bank filter is added only when an ID is given. For example, BankID 3 with no
            // BankID2 adds just " AND t1.FromBankID=3".
            cmdText += sf.BankID == null ? "" : " AND t1.FromBankID=" + sf.BankID;
            cmdText += sf.BankID2 == null ? "" : " AND t1.ToBankID=" + sf.BankID2;
            // The ordering comes from the filter's sort settings, with "Date" and false passed in
            // for when the filter has none.
            cmdText += AttendanceBatch.BuildOrderBy("Date", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(cmdText, "Date", sf.DateFrom, sf.DateTo);

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                li.Add(GetItem(dr));
            dr.Close();

            DatabaseHelper.MainConnection.Close();
            return li;
        }
        /// <summary>
        /// Returns null when no row has this ID or when the row is flagged Deleted.
        /// </summary>
        public static Transfer Get(int id)
        {
            Transfer tr = null;
            Utils.OpenConnection();

            string cmdText = @"SELECT " + Columns + " From (" + TableName + @" t1 left outer join " + Bank.TableName +
                                " t2 On t1.FromBankID=t2.BankID) " +
                            "left outer join " + Bank.TableName + " t3 ON t1.ToBankID=t3.BankID" +
                            "  Where t1.Deleted=0 AND TransferID=" + id.ToString();
            
            OleDbCommand cmd = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                tr = GetItem(dr);
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return tr;
        }
        public static int Insert(Transfer item)
        {
            return DatabaseHelper.NextIdAndInsert(InsertParams(item, false), TableName);
        }
        public static int Update(Transfer item)
        {
            return DatabaseHelper.UpdateRecord(InsertParams(item, true), TableName);
        }
        public static void UpdatePartial(Transfer item)
        {
            DatabaseHelper.UpdateRecordCore(InsertParams(item, true), TableName);
        }
        public static void Delete(int id)
        {
            Delete(id, false);
        }
        /// <summary>
        /// Soft-deletes the row with Deleted=1. CanDelete returns OK for every id, so passing
        /// check=true never blocks the update.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates state = DeleteStates.OK;
            if (check)
                state = CanDelete(id);
            if (state == DeleteStates.OK)
                DatabaseHelper.ExecuteCommand(string.Format(@"UPDATE {0} SET Deleted=1 WHERE {1}={2}", TableName, "TransferID", id));
            DatabaseHelper.MainConnection.Close();
            return state;
        }
        /// <summary>
        /// Trims the name before the lookup, so a null name throws.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists(TableName, "Name", name.Trim(), "TransferID", id);
        }
        /// <summary>
        /// A transfer's columns with the names of its two banks, which GetItem reads by name.
        /// </summary>
        private const string Columns = "t1.*, t2.BankName AS FromBankName, t3.BankName AS ToBankName";

        private static Transfer GetItem(OleDbDataReader dr)
        {
            // Name is not read from the row, and the user gets an empty name. Casts such as (int)
            // and (DateTime) throw on a null column. A bank name with no matching bank comes back
            // as DBNull, and its ToString gives an empty string.
            Transfer item = new Transfer((int)dr["TransferID"], "")
            {
                //Bank
                BankInfo1 = new Bank((int)dr["FromBankID"], dr["FromBankName"].ToString()),
                BankInfo2 = new Bank((int)dr["ToBankID"], dr["ToBankName"].ToString()),
                Date = (DateTime)dr["Date"],
                Price = (double)dr["Price"],
                Desc = dr["Desc"].ToString(),
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new User((int)dr["UserID"], "")
            };
            return item;
        }
        /// <summary>
        /// Both BankInfo1 and BankInfo2 must be set, and User.CurrentUser must be set as well.
        /// Name, RegTime and Deleted are not among the written fields. EditTime is always the time
        /// of the call, not the object's own value.
        /// </summary>
        private static List<DBQueryField> InsertParams(Transfer item, bool isEdit)
        {
            List<DBQueryField> li = new List<DBQueryField>() 
            {
                new DBQueryField("TransferID", item.ID, DBDataType.Integer),
                new DBQueryField("FromBankID", item.BankInfo1.ID, DBDataType.Integer),
                new DBQueryField("ToBankID", item.BankInfo2.ID, DBDataType.Integer),
                new DBQueryField("Date", item.Date, DBDataType.Date),
                new DBQueryField("Price", item.Price, DBDataType.Double),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
            return li;
        }

        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        /// <summary>
        /// Maps sort keys to the columns used in ORDER BY. The "Date" and "Time" keys both sort on
        /// the Date column.
        /// </summary>
        public static SortItem[] SortItems =
        {
            new SortItem("ID", TableName + ".ID", false),
            new SortItem("Name", "Name", false),
            new SortItem("CreateTime", "RegTime", true),
            new SortItem("EditTime", "EditTime", true),
            new SortItem("FromBank", Bank.TableName+".Name", true),
            new SortItem("Date", "Date",true),
            new SortItem("Time", "Date", true)
        };
    }
}
