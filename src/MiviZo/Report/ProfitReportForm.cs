/*
 * Reports credit totals per report line for a date range, from one of six edition-specific list
 * methods, with a grand total. FillFilters adds the edition combo. btnReport_Click uses the
 * combo's selected index to pick a method from Lists, then passes it the first sort column, its
 * direction and the two dates. Each Profit becomes ID, name and formatted sum, and SumPrice is the
 * summed value.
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
    /// The credit totals of a date range, one row a report line, from the edition chosen, with
    /// the grand total.
    /// </summary>
    public class ProfitReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { Profit.SortItems[0], new SortItem("TITLE", "عنوان", true), Profit.SortItems[1] };
        /// <summary>
        /// Entries line up with the edition combo by position: index 0 calls GetListBronze and
        /// index 5 calls GetListGameClub.
        /// </summary>
        private static readonly Func<string, bool, DateTime?, DateTime?, List<Profit>>[] Lists = { Profit.GetListBronze, Profit.GetListSilver, Profit.GetListGold, Profit.GetListClub, Profit.GetListAcademy, Profit.GetListGameClub };
        private ToolStripComboBox cbEdition;

        public ProfitReportForm()
        {
            InitReport("ProfitReportForm", "سود", Columns, 0, true, 0, true);
        }

        protected override void FillFilters()
        {
            cbEdition = AddEditionFilter();
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            // The lambda ignores the filter object it receives; sorting comes from SelectedSort1
            // and Asc1, and the range from the two date boxes.
            MakeReport(sf => Lists[cbEdition.SelectedIndex](SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value), item => new[] { item.ID.ToString(), item.Name, Utils.ToNumberString(item.SumPrice, true) }, item => item.SumPrice);
        }
    }
}
