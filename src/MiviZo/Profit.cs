/*
 * Represents report rows that total an amount per ID and title, and loads them from the database
 * for six reports. Bronze, silver and gold each read their own daily report table. Club, academy
 * and game club read one person credit table, filtered by FIN_TYPE_ID 1, 5 and 0. Every loader
 * follows the same order: open the connection, build the grouped query, append an ORDER BY cleaned
 * by SafeSort, let Utils.GetDateCmd apply the date range, map rows through Read, then close the
 * reader and the shared connection. Search matches a list entry against free text.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using App.Database;

namespace MiviZo
{
    public class Profit:IEntity
    {
        private int _id;
        private string _name;
        private double _price;

        public int ID {
            get { return _id; }
            set { _id = value; }
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Holds the SUM_PRICE value from the grouped query, which is the total AMOUNT for one ID
        /// and title.
        /// </summary>
        public double SumPrice {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// The column names here are the ones a caller can pass as the sort argument. ID and
        /// SUM_PRICE pass SafeSort unchanged.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{
            new SortItem("ID", "شـماره گـزارش", true),
            new SortItem("SUM_PRICE", "مبلغ کـل", true)
        };

        public Profit() { }

        public Profit(int id, string title, double price)
        {
            ID = id;
            Name = title;
            SumPrice = price;
        }

        /// <summary>
        /// This is a case-insensitive substring match on the ID, the name and the total. text and
        /// Name must not be null, because ToLower is called on both. For example, "12" matches ID
        /// 112 and also a total of 1200.
        /// </summary>
        public bool Search(string text)
        {
            text = text.ToLower();
            return ID.ToString().ToLower().Contains(text) || Name.ToLower().Contains(text) || SumPrice.ToString().ToLower().Contains(text);
        }

        /// <summary>
        /// Returns sort unchanged only if every character is a letter, a digit, an underscore or a
        /// dot. Otherwise, or when sort is empty, it falls back to "ID". For example, "SUM_PRICE
        /// desc" contains a space and becomes "ID", so the sort direction must come from the asc
        /// flag instead.
        /// </summary>
        private static string SafeSort(string sort)
        {
            if (string.IsNullOrEmpty(sort))
                return "ID";
            foreach (char ch in sort)
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.')
                    return "ID";
            return sort;
        }

        public static List<Profit> GetListBronze(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> list = new List<Profit>();
            Utils.OpenConnection();
            // "where 1=1" keeps the text valid when GetDateCmd fills or drops "AND {date}".
            string sql = "select ID, TITLE, SUM(AMOUNT) as SUM_PRICE from SSP_TB_Bronze_CreditDailyReport where 1=1 AND {date} group by ID, TITLE ";
            // The ORDER BY is appended before GetDateCmd runs; the date conditions go in place of
            // "{date}", ahead of the grouping.
            sql += "order by " + SafeSort(sort) + (asc ? "" : " desc");
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, "DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            // The reader is closed before the shared connection, so the connection is never closed
            // while rows are still being read.
            rd.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static List<Profit> GetListSilver(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> list = new List<Profit>();
            Utils.OpenConnection();
            // The query has the same shape as GetListBronze, but the totals come from the silver
            // daily report table.
            string sql = "select ID, TITLE, SUM(AMOUNT) as SUM_PRICE from SSP_TB_Silver_CreditDailyReport where 1=1 AND {date} group by ID, TITLE ";
            sql += "order by " + SafeSort(sort) + (asc ? "" : " desc");
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, "DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            rd.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static List<Profit> GetListGold(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> list = new List<Profit>();
            Utils.OpenConnection();
            // The query has the same shape as GetListBronze, but the totals come from the gold
            // daily report table.
            string sql = "select ID, TITLE, SUM(AMOUNT) as SUM_PRICE from SSP_TB_Gold_CreditDailyReport where 1=1 AND {date} group by ID, TITLE ";
            sql += "order by " + SafeSort(sort) + (asc ? "" : " desc");
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, "DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            rd.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static List<Profit> GetListClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> list = new List<Profit>();
            Utils.OpenConnection();
            // Here FIN_TYPE_ID=1 takes the place of the 1=1 condition, so only that group's rows
            // are summed before the date conditions are applied.
            string sql = "select ID, TITLE, SUM(AMOUNT) as SUM_PRICE from SSP_TB_PersonCredit_DailyReport where FIN_TYPE_ID=1 AND {date} group by ID, TITLE ";
            sql += "order by " + SafeSort(sort) + (asc ? "" : " desc");
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, "DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            rd.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static List<Profit> GetListAcademy(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> list = new List<Profit>();
            Utils.OpenConnection();
            // The same person credit table as GetListClub, limited to rows with FIN_TYPE_ID=5.
            string sql = "select ID, TITLE, SUM(AMOUNT) as SUM_PRICE from SSP_TB_PersonCredit_DailyReport where FIN_TYPE_ID=5 AND {date} group by ID, TITLE ";
            sql += "order by " + SafeSort(sort) + (asc ? "" : " desc");
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, "DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            rd.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        public static List<Profit> GetListGameClub(string sort, bool asc, DateTime? from, DateTime? to)
        {
            List<Profit> list = new List<Profit>();
            Utils.OpenConnection();
            // The same person credit table as GetListClub, limited to rows with FIN_TYPE_ID=0.
            string sql = "select ID, TITLE, SUM(AMOUNT) as SUM_PRICE from SSP_TB_PersonCredit_DailyReport where FIN_TYPE_ID=0 AND {date} group by ID, TITLE ";
            sql += "order by " + SafeSort(sort) + (asc ? "" : " desc");
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, "DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            rd.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        private static Profit Read(OleDbDataReader rd)
        {
            // The unboxing casts need ID to come back as an int and SUM_PRICE as a double, or an
            // InvalidCastException is thrown. A DBNull TITLE becomes an empty string through
            // ToString.
            Profit item = new Profit((int)rd["ID"], rd["TITLE"].ToString(), (double)rd["SUM_PRICE"]);
            return item;
        }
    }
}
