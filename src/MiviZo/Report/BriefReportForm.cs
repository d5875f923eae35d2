/*
 * Reports invoices through the shared MakeReport path, choosing the list reader by the index of
 * the edition box. The reader takes the sort field, the direction and the two dates straight from
 * the form's controls rather than from the filter that MakeReport passes. Each row's SumPrice
 * feeds the total.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// Each invoice of a date range with its customer and total, from the sales of the edition
    /// chosen, with the grand total.
    /// </summary>
    public class BriefReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { Brief.SortItems[0], new SortItem("Name", "نام", true), Brief.SortItems[1] };
        /// <summary>
        /// The edition box's SelectedIndex indexes this array, so the box's items and these readers
        /// must keep the same order. An index of -1 or one past the end throws.
        /// </summary>
        private static readonly Func<string, bool, DateTime?, DateTime?, List<Brief>>[] Lists = { Brief.GetListBronze, Brief.GetListSilver, Brief.GetListGold, Brief.GetListClub, Brief.GetListAcademy, Brief.GetListGameClub };
        private ToolStripComboBox cbEdition;

        public BriefReportForm()
        {
            InitReport("BriefReportForm", "خلاصه فاکتورها", Columns, 0, false, 0, false);
        }

        protected override void FillFilters()
        {
            cbEdition = AddEditionFilter();
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf => Lists[cbEdition.SelectedIndex](SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value), item => new[] { item.ID.ToString(), item.Name, Utils.ToNumberString(item.SumPrice, true) }, item => item.SumPrice);
        }
    }
}
