using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
        private static readonly Func<string, bool, DateTime?, DateTime?, List<Brief>>[] Lists = { Brief.GetListBronze, Brief.GetListSilver, Brief.GetListGold, Brief.GetListClub, Brief.GetListAcademy, Brief.GetListGameClub };
        private ToolStripComboBox cbEdition;

        public BriefReportForm()
        {
            Name = "BriefReportForm";
            Text = "خلاصه فاکتورها";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 0, false, 0, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            cbEdition = AddEditionFilter();
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            double sum = 0;
            foreach (Brief item in Lists[cbEdition.SelectedIndex](SelectedSort1.DBName, Asc1, faDateFrom.Value, faDateTo.Value))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), item.Name, Utils.ToNumberString(item.SumPrice, true));
                sum += item.SumPrice;
            }
            ShowReport(sum);
        }
    }
}
