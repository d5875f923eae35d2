/*
 * Lists credits through MakeReport. The person filter is added first, and the group box's choice
 * is set on the search filter before Creditor.GetList reads it. Each row shows ID, date, the
 * person's code and last name, the group and the price, and the prices are summed.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The credits of a date range, of one member or all and one group or all, with their total.
    /// </summary>
    public class CreditorReportForm : ReportForm
    {
        /// <summary>
        /// Code and LastName are given as plain field names for sorting, while the other four come
        /// from Creditor's own sort items.
        /// </summary>
        private static readonly SortItem[] Columns = { Creditor.SortItems[1], Creditor.SortItems[2], new SortItem("Code", "کد", true), new SortItem("LastName", "نام خانوادگی", true), Creditor.SortItems[3], Creditor.SortItems[18] };
        private ToolStripComboBox cbGroup;

        public CreditorReportForm()
        {
            InitReport("CreditorReportForm", "بستانکاران", Columns, 1, false, 1, false);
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
                return Creditor.GetList(sf);
            }, item => new[] { item.ID.ToString(), DateFormatter.Convert(item.Date), item.PersonInfo.Code, item.PersonInfo.LastName, item.PersonGroupInfo.Name, Utils.ToNumberString(item.Price, true) }, item => item.Price);
        }
    }
}
