/*
 * Lists debts through MakeReport, with the person filter and the group box's choice set on the
 * search filter before Debtor.GetList reads it. Each row shows ID, date, the person's code and
 * last name, group, description and price, and the prices are summed.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The debts of a date range, of one member or all and one group or all, with their total.
    /// </summary>
    public class DebtorReportForm : ReportForm
    {
        /// <summary>
        /// PersonLastName is a plain field name for sorting, while the other six come from Debtor's
        /// sort items.
        /// </summary>
        private static readonly SortItem[] Columns = { Debtor.SortItems[1], Debtor.SortItems[2], Debtor.SortItems[0], new SortItem("PersonLastName", "نام خانوادگی", true), Debtor.SortItems[3], Debtor.SortItems[17], Debtor.SortItems[18] };
        private ToolStripComboBox cbGroup;

        public DebtorReportForm()
        {
            InitReport("DebtorReportForm", "بدهکاران", Columns, 1, false, 1, false);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.PersonGroupID = SelectedId(cbGroup);
                return Debtor.GetList(sf);
            }, item => new[] { item.ID.ToString(), DateFormatter.Convert(item.Date), item.PersonInfo.Code, item.PersonInfo.LastName, item.PersonGroupInfo.Name, item.Desc, Utils.ToNumberString(item.Price, false) }, item => item.Price);
        }
    }
}
