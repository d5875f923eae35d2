/*
 * Holds one invoice summary (an ID, a name and the summed price of its detail rows) and loads
 * lists of them from six pairs of header and detail tables. Each GetList method calls
 * Utils.OpenConnection and builds a join that groups per invoice and sums price. It adds an ORDER
 * BY clause from SafeSort, plus DESC when descending order is asked for, and lets Utils.GetDateCmd
 * turn that text and the date range into a command. Rows are mapped by GetItem, then the reader
 * and DatabaseHelper.MainConnection are closed before the list is returned. Search filters already
 * loaded items in memory by text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.OleDb;
using ValdaLor.Code;
using App.Database;

namespace MiviZo
{
    public class Brief : ValdaLor.Classes.IEntity
    {
        /// <summary>
        /// Sort choices offered to callers; the field names used here, "ID" and "SumPrice", are the
        /// ones SafeSort expects, with SumPrice rewritten to the sum expression.
        /// </summary>
        public static SortItem[] SortItems = new[] { 
            new SortItem("ID", "کد فاکتور", false),
            new SortItem("SumPrice", "مبلغ کل فاکتور", true),
            new SortItem("ID", "کد فاکتور", true) };

        #region IEntity Members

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

        private double sumPrice;
        public double SumPrice
        {
            get { return sumPrice; }
            set { sumPrice = value; }
        }

        #endregion

        #region Ctors

        public Brief() { }

        public Brief(int id, string title, double price)
        {
            this.ID = id;
            this.Name = title;
            this.SumPrice = price;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Case-insensitive substring match over the ID, name and total rendered as text, so "12"
        /// matches ID 120 or a total of 3120. ToLower and double.ToString follow the current
        /// culture, and null text or a null Name throws NullReferenceException.
        /// </summary>
        public bool Search(string text)
        {
            text = text.ToLower();
            if (this.ID.ToString().ToLower().Contains(text) ||
                this.Name.ToLower().Contains(text) ||
                this.SumPrice.ToString().ToLower().Contains(text))
                return true;
            return false;
        }

        #endregion

        #region Statics

        #region Bronze

        public static List<Brief> GetListBronze(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();
            Utils.OpenConnection();
            // The {date} token is left for Utils.GetDateCmd, which receives the date column name
            // further down. Grouping by ID, FDate and Name gives one row per invoice, and its
            // price is summed over the BBronze rows whose IDFactor matches.
            string sql = @"select FBronze.ID, FBronze.Name, sum(price) from FBronze, BBronze 
                           where FBronze.ID=BBronze.IDFactor AND {date}
                           Group by FBronze.ID, FBronze.FDate, FBronze.Name";
            // Only the filtered column name is concatenated. Direction is added separately, so asc
            // false appends DESC and true keeps the default ascending order.
            sql += " order by " + SafeSort(sort);
            if (!asc)
                sql += " DESC";

            // Bronze headers keep their date in FDate; the other five header tables use Date.
            OleDbCommand cmd = Utils.GetDateCmd(sql, "FDate", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItem(dr));
            }
            dr.Close();
            // Each list call ends by closing DatabaseHelper.MainConnection after the reader is
            // done, and each call begins by calling Utils.OpenConnection again.
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        #endregion

        #region Silver

        /// <summary>
        /// Same query shape as Bronze, over TblSilverSales headers and their TblSilverBrief detail
        /// rows.
        /// </summary>
        public static List<Brief> GetListSilver(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();
            Utils.OpenConnection();
            string sql = @"select TblSilverSales.ID, TblSilverSales.Name, sum(price) from TblSilverSales, TblSilverBrief 
                           where TblSilverSales.ID=TblSilverBrief.IDFactor AND {date}
                           Group by TblSilverSales.ID, TblSilverSales.Date, TblSilverSales.Name";
            sql += " order by " + SafeSort(sort);
            if (!asc)
                sql += " DESC";

            OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItem(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        #endregion

        #region Gold

        /// <summary>
        /// Same query shape as Bronze, over TblGoldSales headers and their TblGoldBrief detail
        /// rows.
        /// </summary>
        public static List<Brief> GetListGold(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();
            Utils.OpenConnection();
            string sql = @"select TblGoldSales.ID, TblGoldSales.Name, sum(price) from TblGoldSales, TblGoldBrief 
                           where TblGoldSales.ID=TblGoldBrief.IDFactor AND {date}
                           Group by TblGoldSales.ID, TblGoldSales.Date, TblGoldSales.Name";
            sql += " order by " + SafeSort(sort);
            if (!asc)
                sql += " DESC";

            OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItem(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        #endregion

        #region Club

        /// <summary>
        /// Same query shape as Bronze, over TblSportSales headers and their TblSportBrief detail
        /// rows.
        /// </summary>
        public static List<Brief> GetListClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();
            Utils.OpenConnection();
            string sql = @"select TblSportSales.ID, TblSportSales.Name, sum(price) from TblSportSales, TblSportBrief 
                           where TblSportSales.ID=TblSportBrief.IDFactor AND {date}
                           Group by TblSportSales.ID, TblSportSales.Date, TblSportSales.Name";
            sql += " order by " + SafeSort(sort);
            if (!asc)
                sql += " DESC";

            OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItem(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        #endregion

        #region Academy

        /// <summary>
        /// Same query shape as Bronze, over TblAcademySales headers and their TblAcademyBrief
        /// detail rows.
        /// </summary>
        public static List<Brief> GetListAcademy(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();
            Utils.OpenConnection();
            string sql = @"select TblAcademySales.ID, TblAcademySales.Name, sum(price) from TblAcademySales, TblAcademyBrief 
                           where TblAcademySales.ID=TblAcademyBrief.IDFactor AND {date}
                           Group by TblAcademySales.ID, TblAcademySales.Date, TblAcademySales.Name";
            sql += " order by " + SafeSort(sort);
            if (!asc)
                sql += " DESC";

            OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItem(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        #endregion

        #region Sports Complex

        /// <summary>
        /// Reads TblSalleManageSales headers with their TblSalleManageBrief detail rows, grouped
        /// and ordered like the other lists.
        /// </summary>
        public static List<Brief> GetListGameClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Brief> list = new List<Brief>();
            Utils.OpenConnection();
            string sql = @"select TblSalleManageSales.ID, TblSalleManageSales.Name, sum(price) from TblSalleManageSales, TblSalleManageBrief 
                           where TblSalleManageSales.ID=TblSalleManageBrief.IDFactor AND {date}
                           Group by TblSalleManageSales.ID, TblSalleManageSales.Date, TblSalleManageSales.Name";
            sql += " order by " + SafeSort(sort);
            if (!asc)
                sql += " DESC";

            OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", from, to);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(GetItem(dr));
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        #endregion

        private static Brief GetItem(OleDbDataReader dr)
        {
            // Columns follow the SELECT order: ID, name, summed price. The casts unbox, so ID must
            // arrive as a 32-bit int and the sum as a double, or InvalidCastException is thrown. A
            // DBNull name becomes an empty string through ToString.
            return new Brief((int)dr[0], dr[1].ToString(), (double)dr[2]);
        }

        /// <summary>
        /// Keeps only letters, digits, '_' and '.', so "FBronze.ID" passes unchanged. "SumPrice
        /// DESC" becomes "SumPriceDESC", so the direction cannot be embedded in the sort string.
        /// Null or empty input gives ID.
        /// </summary>
        private static string SafeSort(string sort)
        {
            if (string.IsNullOrEmpty(sort))
                return "ID";
            string safe = new string(sort.Where(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.').ToArray());
            // The total has no column of its own in the queries, so it is ordered by its expression.
            if (safe == "SumPrice")
                return "sum(price)";
            // Any other name, such as "FBronze.Name", is returned after filtering. An input made
            // only of dropped characters, such as "--", comes back as an empty string.
            return safe;
        }

        #endregion
    }
}
