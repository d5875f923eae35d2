/*
 * Maps income records between the VIncome view, the Income table and the objects used by forms.
 * Every GetList overload packs its arguments into a SearchFilter and ends in one query builder,
 * while Get reads a single row; both turn rows into objects through GetItem. Reads and Delete call
 * Utils.OpenConnection first and close DatabaseHelper.MainConnection when done, and GetList and
 * Get close the reader before that. Insert, Update and UpdatePartial all send the field list built
 * by GetDBQueryList, and Delete can run CanDelete before removing a row. Three SortItem arrays
 * pair column keys with display labels.
 */
using System;
using System.Collections.Generic;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Forms;
using System.Data.OleDb;
using System.Windows.Forms;
using App.Database;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// Holds one income row; the type, bank and user references are kept as small objects that
    /// carry an ID and, where the view supplies it, a name.
    /// </summary>
    public class Income : IEntity
    {
        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private IncomeType incomeTypeInfo;
        public IncomeType IncomeTypeInfo
        {
            get { return incomeTypeInfo; }
            set { incomeTypeInfo = value; }
        }

        private DateTime date;
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        private double price;
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        private string desc;
        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        private int type;
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        private Bank bankInfo;
        public Bank BankInfo
        {
            get { return bankInfo; }
            set { bankInfo = value; }
        }

        private DateTime regTime;
        public DateTime RegTime
        {
            get { return regTime; }
            set { regTime = value; }
        }

        private DateTime editTime;
        public DateTime EditTime
        {
            get { return editTime; }
            set { editTime = value; }
        }

        private User userInfo;
        public User UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        private bool deleted;
        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        /// <summary>
        /// Lets callers and GetItem fill properties through object initializers.
        /// </summary>
        public Income()
        {
        }

        public Income(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        #region ToString
        /// <summary>
        /// Objects are shown by Name, and GetItem builds every row with an empty Name, so a loaded
        /// item displays as an empty string until Name is assigned.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region GetList
        /// <summary>
        /// An empty filter gives every row not marked Deleted, with only the default ordering
        /// applied.
        /// </summary>
        public static List<Income> GetList()
        {
           return GetList(new SearchFilter());
        }

        /// <summary>
        /// Either bound may be null; the nulls go into the filter unchanged for Utils.GetDateCmd to
        /// handle.
        /// </summary>
        public static List<Income> GetList(DateTime? from, DateTime? to)
        {
           return GetList(new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
            });
        }

        public static List<Income> GetList(string sort, bool asc)
        {
           return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
            });
        }

        public static List<Income> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
           return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
                DateFrom = from,
                DateTo = to,
            });
        }

        /// <summary>
        /// A null type or bank ID adds no condition for that column.
        /// </summary>
        public static List<Income> GetList(DateTime? from, DateTime? to, int? incomeTypeID, int? bankID)
        {
           return GetList(new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
                IncomeTypeID = incomeTypeID,
                BankID = bankID
            });
        }

        /// <summary>
        /// Builds the WHERE clause from the filter, with the Deleted = FALSE condition always
        /// present, then reads every matching view row into a list, which is empty when nothing
        /// matches.
        /// </summary>
        public static List<Income> GetList(SearchFilter sf)
        {
            List<Income> items = new List<Income>();

            Utils.OpenConnection();
            string cmdText = "SELECT * FROM VIncome WHERE (Deleted = FALSE)";
            // With IncomeTypeID 3 and BankID null the text becomes "SELECT * FROM VIncome WHERE
            // (Deleted = FALSE) AND (IncomeTypeID = 3)", and the bank step below adds nothing.
            cmdText += (sf.IncomeTypeID == null ? "" : string.Format(" AND (IncomeTypeID = {0})", sf.IncomeTypeID));
            cmdText += (sf.BankID == null ? "" : string.Format(" AND (BankID = {0})", sf.BankID));
            // Utils.GetDateCmd puts the DateFrom and DateTo range in place of {date}, so the
            // optional filters above must stay before this range and the ORDER BY after it.
            cmdText += " AND {date}";
            // "Date" and false are handed to BuildOrderBy along with the filter, which carries
            // Sort1 and SortAsc1 from the sorting overloads.
            cmdText += AttendanceBatch.BuildOrderBy("Date", false, sf);
            OleDbCommand cmd = Utils.GetDateCmd(cmdText, "Date", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                {items.Add(GetItem(dr));}
            dr.Close();
            DatabaseHelper.MainConnection.Close();
			return items;
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns null when no row has this ID; unlike GetList there is no Deleted condition, so a
        /// row marked Deleted is still returned.
        /// </summary>
        public static Income Get(int id)
        {
            Income item = null;
            Utils.OpenConnection();
            // Reads VIncome, as GetList does, since GetItem reads IncomeTypeName and BankName.
            string cmdText = "SELECT * FROM VIncome WHERE ID = " + id.ToString();
            OleDbCommand cmd = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                { item = GetItem(dr); }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return item;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Returns whatever NextIdAndInsert returns; the ID already on the item is part of the
        /// field list.
        /// </summary>
        public static int Insert(Income item)
        {
            // NextIdAndInsert is used for new rows and UpdateRecord for edits; both receive the
            // same field list, including ID.
            return DatabaseHelper.NextIdAndInsert(Income.GetDBQueryList(item, false), "Income");
        }
        #endregion

        #region Update
        /// <summary>
        /// Update returns the result of UpdateRecord, while UpdatePartial goes through
        /// UpdateRecordCore and returns nothing.
        /// </summary>
        public static int Update(Income item)
        {
            return DatabaseHelper.UpdateRecord(Income.GetDBQueryList(item, true), "Income");
        }

        public static void UpdatePartial(Income item)
        {
            DatabaseHelper.UpdateRecordCore(Income.GetDBQueryList(item, true), "Income");
        }
        #endregion

        #region Delete    
        /// <summary>
        /// Skips CanDelete and discards the resulting state.
        /// </summary>
        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// With check false the state stays OK and the row is always deleted; with check true the
        /// delete runs only when CanDelete returns OK.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();
            DeleteStates state = DeleteStates.OK;
            if (check)
            {
                state = CanDelete(id);
            }
            if (state == DeleteStates.OK)
            {
                // Removes the row from the Income table itself rather than setting its Deleted
                // flag.
                DatabaseHelper.ExecuteCommand("DELETE FROM Income WHERE ID = " + id.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return state;
        }
        #endregion

        #region CheckDuplicate
        /// <summary>
        /// The name is trimmed first, so "Rent " and "Rent" are compared as the same value; a null
        /// name throws here.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("Income", "", name.Trim(), "Name", id);
        }
        #endregion

        #region GetItem
        /// <summary>
        /// Reads one row of VIncome; any column other than BankID that holds DBNull makes its cast
        /// throw.
        /// </summary>
        private static Income GetItem(OleDbDataReader dr)
        {
            Income item = new Income((int)dr["ID"], "")
            {
                IncomeTypeInfo = new IncomeType((int)dr["IncomeTypeID"], dr["IncomeTypeName"].ToString()),
                Date = ((DateTime)dr["Date"]),
                Price = ((double)dr["Price"]),
                Desc = dr["Desc"].ToString(),
                Type = (int)dr["Type"],
                BankInfo = ((dr["BankID"] == DBNull.Value) ? new Bank(-1, "") : new Bank((int)dr["BankID"], dr["BankName"].ToString())),
                Deleted = (bool)dr["Deleted"],
                RegTime = ((DateTime)dr["RegTime"]),
                EditTime = ((DateTime)dr["EditTime"]),
                UserInfo = new User((int)dr["UserID"], "")
            };
            return item;
        }
        #endregion

        #region GetDBQueryList
        /// <summary>
        /// IncomeTypeInfo, BankInfo and User.CurrentUser must be non-null, because their IDs are
        /// read here. RegTime, Deleted and Name are not in the list, so saving never writes them.
        /// </summary>
        private static List<DBQueryField> GetDBQueryList(Income item, bool isEditMode)
        {
            List<DBQueryField> queryList = new List<DBQueryField>()
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("IncomeTypeID", item.IncomeTypeInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", item.Date, DBDataType.Date),
                new DBQueryField("Price", item.Price, DBDataType.Double),
                new DBQueryField("Type", item.Type, DBDataType.Integer),
                new DBQueryField("BankID", item.BankInfo.ID, DBDataType.Integer),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("EditTime", System.DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };
            return queryList;

        } 
        #endregion

        #region CanDelete
        /// <summary>
        /// Returns OK for every ID, so Delete with check true behaves like Delete without it.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            DeleteStates state = DeleteStates.OK;

            return state;
        }
        #endregion

        #region SortItems
        /// <summary>
        /// Each entry gives the column key, a display label and a flag; the keys have to match
        /// column names for the sort to apply.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem("ID", "شماره سند", false),
            new SortItem("Name", "نوع درآمد", false),
            new SortItem("Date", "تاریخ", true),
            new SortItem("Price", "مبلغ", true),
            new SortItem("Type", "نقدی / غیر نقدی", true),
            new SortItem("BankName", "بانک", true),
            new SortItem("Desc", "توضیحات", true),
            new SortItem("UserName", "کاربر", true)
        };
        #endregion

        #region SortItemsTypeSum
        /// <summary>
        /// Keys for sorting results summed by income type, where SumOfPrice holds each group's
        /// total.
        /// </summary>
        public static SortItem[] SortItemsTypeSum = new SortItem[]
        {
            new SortItem("IncomeTypeName", "نوع درآمد", true),
            new SortItem("SumOfPrice", "جمع", true)
        };
        #endregion

        #region SortItemsBankSum
        /// <summary>
        /// Same layout as SortItemsTypeSum, for totals grouped by bank.
        /// </summary>
        public static SortItem[] SortItemsBankSum = new SortItem[]
        {
            new SortItem("BankName", "بانک", true),
            new SortItem("SumOfPrice", "جمع", true)
        };
        #endregion
    }

}
