/*
 * Builds a chart series of financial amounts over time. GetList picks one of five crosstab tables
 * by finType and adds the bank, group, person or type filters that apply to it. Utils.GetDateCmd
 * fills in the date range, and Read turns each row into a ChartData carrying its date, month,
 * season and year. Chart.GetChartData then groups the rows by dateType, and each point gets a
 * label in the matching format. The static SortItems array is shared, and every call to GetList
 * relabels its first entry.
 */
using ValdaLor.Classes;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using App.Database;

namespace MiviZo
{
    public class FinanceChart
    {
        /// <summary>
        /// This array is shared by all callers. GetList overwrites the FaName of the first entry on
        /// every call, so that label shows the date unit of the most recent request.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]{
            new SortItem("DATE_", "تاريخ", true),
            new SortItem("IS_INCOME", "نوع", true)
        };

        public static List<ChartData> GetList(DateTime? from, DateTime? to, int finType, int dateType, int? bankID, int? groupID, int? personID, int? typeID)
        {
            // finType indexes this array, so it must be 0 to 4. Indexes 0, 1 and 4 take the
            // AMOUNT1 branch below, and 2 and 3 take the other one.
            string[] tbl = new string[5] 
                        { "CROSSTAB_BL_Bank_List", "CROSSTAB_BL_DocType_List", "CROSSTAB_BL_FactorType_List", "CROSSTAB_CL_Items_List", "CROSSTAB_CL_SubItems_List" };
            // dateType indexes these four labels and also picks the switch case below, so it must
            // be 0 to 3.
            string[] name = new string[4] { "روز", "ماه", "فصل", "سال" };

            SortItems[0].FaName = name[dateType];

            List<ChartData> list = new List<ChartData>();

            Utils.OpenConnection();

            string sql;
            string where = "";
            // The bank filter applies to every table. The other filters depend on the branch.
            if (bankID != null)
                where += " and BANK_ID = " + bankID + " ";

            // On this branch typeID is ignored. AMOUNT1 is aliased to AMOUNT so Read can use one
            // column name for every table.
            if (finType == 0 || finType == 1 || finType == 4)
            {
                where += groupID != null ? " and FIN_TYPE_ID = " + groupID + " " : "";
                where += personID != null ? " and PERSON_ID = " + personID + " " : "";
                // In string.Format the doubled braces turn into a literal "{date}", which
                // GetDateCmd replaces later.
                sql = string.Format("select DATE_, AMOUNT1 as AMOUNT from {0} where LEVEL_TYPE = 0 and TABLE_KEY <> 'CROSSTAB_FF_AccountReceivable_List' and 1=1 AND {{date}} {1}", tbl[finType], where);
            }
            else
            {
                where += typeID != null ? " and TYPE_FIN = 0 and " + tbl[finType] + ".TYPE_ID = " + typeID + " " : "";
                sql = string.Format("select DATE_, AMOUNT from {0} where LEVEL_TYPE = 0 AND {{date}} {1}", tbl[finType], where);
            }

            // The date column is passed with its table name, matching how the filters name it.
            OleDbCommand cmd2 = Utils.GetDateCmd(sql, tbl[finType] + ".DATE_", from, to);
            OleDbDataReader rd = cmd2.ExecuteReader();
            while (rd.Read())
                list.Add(Read(rd));
            rd.Close();
            DatabaseHelper.MainConnection.Close();

            // GetChartData takes the grouping level starting at 1, so dateType 0 (day) becomes 1
            // and dateType 3 (year) becomes 4.
            list = Chart.GetChartData(dateType + 1, list, from, to);

            // Each point's label comes from the field for its grouping level. For example, with
            // dateType 2 the label is the formatted season.
            for (int i = 0; i < list.Count; i++)
                switch (dateType)
                {
                    case 0: list[i].text = DateFormatter.FormatDate(list[i].date); break;
                    case 1: list[i].text = DateFormatter.FormatMonth(list[i].month); break;
                    case 2: list[i].text = DateFormatter.FormatSeason(list[i].season); break;
                    case 3: list[i].text = list[i].year.ToString(); break;
                }

            return list;
        }

        private static ChartData Read(OleDbDataReader rd)
        {
            ChartData item = new ChartData()
            {
                date = (DateTime)rd["DATE_"],
                amount = (double)rd["AMOUNT"],
                month = DateFormatter.GetMonth((DateTime)rd["DATE_"]),
                season = DateFormatter.GetSeason((DateTime)rd["DATE_"]),
                year = DateFormatter.GetYear((DateTime)rd["DATE_"])
            };
            return item;
        }
    }
}
