/*
 * Builds a report of summed amounts from FinanceChart.GetList, one row per returned item, plus a
 * total row and a chart of the same data. FillFilters sets up the choice boxes and filters, whose
 * positions and IDs are passed unchanged to the query and to the report builder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Charting
{
    /// <summary>
    /// The amounts of one financial table over a date range, summed by day, month, season or year,
    /// of one bank, group and member or all, as a table and a chart.
    /// </summary>
    public class FinanceChartForm : ReportForm
    {
        /// <summary>
        /// The report has two columns: the first sort item of FinanceChart and the amount.
        /// </summary>
        private static readonly SortItem[] Columns = { FinanceChart.SortItems[0], new SortItem("AMOUNT", "مبلغ", true) };
        private ToolStripComboBox cbFinType;
        private ToolStripComboBox cbDateType;
        private ToolStripComboBox cbModel;
        private ToolStripComboBox cbBank;
        private ToolStripComboBox cbGroup;

        public FinanceChartForm()
        {
            InitReport("FinanceChartForm", "نمودار مالی", Columns, 0, true, 0, true);
        }

        protected override void FillFilters()
        {
            // The selected position, 0 to 4, goes straight to FinanceChart.GetList, so the order
            // of these items is what they mean.
            cbFinType = AddChoice("نوع :", "بانک ها", "نوع سند", "نوع فاکتور", "کالاها", "زیرگروه کالاها");
            cbDateType = AddChoice("دوره :", "روز", "ماه", "فصل", "سال");
            // Defaults to the second period, so a new report sums by month.
            cbDateType.SelectedIndex = 1;
            cbModel = AddChoice("نمودار :", "دایره ای", "دایره ای سه بعدی");
            cbBank = AddFilter("بانک :", Bank.GetList());
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
            AddPersonFilter();
        }

        /// <summary>
        /// A drop-down list accepts only the given items and starts on the first of them.
        /// </summary>
        private ToolStripComboBox AddChoice(string caption, params object[] items)
        {
            ToolStripComboBox combo = AddFilter(caption, new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            combo.Items.AddRange(items);
            combo.SelectedIndex = 0;
            return combo;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            // When BeginReport returns false, nothing is queried or shown.
            if (!BeginReport())
            {
                return;
            }
            List<ChartData> data = FinanceChart.GetList(faDateFrom.Value, faDateTo.Value, cbFinType.SelectedIndex, cbDateType.SelectedIndex, SelectedId(cbBank), SelectedId(cbGroup), SelectedPersonId, null);
            double sum = 0;
            foreach (ChartData item in data)
            {
                // Numbers each row as one more than the rows already in DataExcel.
                AddRow((DataExcel.Count + 1).ToString(), item.text, Utils.ToNumberString(item.amount, true));
                sum += item.amount;
            }
            Totals = TotalsRow(sum);
            // The model box's position is cast to Chart.ChartModel, so its items must keep the
            // enum's order. The period goes one-based: day 0 becomes 1, and year 3 becomes 4.
            webBrowser1.DocumentText = Reports.ReportBuilder.BuildTableReport(ReportTitle(), HeadersExcel, DataExcel, Totals, A4, data, (Chart.ChartModel)cbModel.SelectedIndex, cbDateType.SelectedIndex + 1);
        }
    }
}
