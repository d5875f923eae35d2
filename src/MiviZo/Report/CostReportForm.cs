/*
 * Lists costs through MakeReport, setting the chosen cost type and bank on the search filter
 * before Cost.GetList reads it. Each row gives ID, date, type, bank and price, and the prices are
 * summed.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The costs of a date range, of one cost type or all and from one bank or all, with their
    /// total.
    /// </summary>
    public class CostReportForm : ReportForm
    {
        /// <summary>
        /// The type column sorts by office_cost_type_name, a plain field name, while the other
        /// columns come from Cost's sort items.
        /// </summary>
        private static readonly SortItem[] Columns = { Cost.SortItems[2], Cost.SortItems[0], new SortItem("office_cost_type_name", "نوع هزینه", true), Cost.SortItems[6], Cost.SortItems[5] };
        private ToolStripComboBox cbType;
        private ToolStripComboBox cbBank;

        public CostReportForm()
        {
            InitReport("CostReportForm", "هزینه", Columns, 1, false, 1, false);
        }

        protected override void FillFilters()
        {
            // Both boxes are made once, when the filters are built, and their selections are read
            // again on every report.
            cbType = AddFilter("نوع هزینه :", CostType.GetList());
            cbBank = AddFilter("بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.CostTypeID = SelectedId(cbType);
                sf.BankID = SelectedId(cbBank);
                return Cost.GetList(sf);
            }, item => new[] { item.ID.ToString(), DateFormatter.Convert(item.Date), item.CostTypeInfo.Name, item.BankInfo.Name, Utils.ToNumberString(item.Price, true) }, item => item.Price);
        }
    }
}
