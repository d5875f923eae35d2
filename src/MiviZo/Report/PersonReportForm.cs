/*
 * Lists members of one group or of all, narrowed by active status, through the ReportForm base.
 * The constructor hides the date panel, because members have no date filter, and hands Columns to
 * InitReport. FillFilters builds the group and status combos. btnReport_Click reads both combos
 * into the filter object that MakeReport passes to its first lambda, and turns each Person into
 * seven texts in Columns' order.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The members, of one group or all, active or not.
    /// </summary>
    public class PersonReportForm : ReportForm
    {
        /// <summary>
        /// The row lambda in btnReport_Click must build its cells in this same order: ID, code,
        /// first name, last name, group, mobile, national code.
        /// </summary>
        private static readonly SortItem[] Columns = { new SortItem("ID", "شماره", false), new SortItem("Code", "کد", true), new SortItem("FirstName", "نام", true), new SortItem("LastName", "نام خانوادگی", true), new SortItem("GroupID", "گروه", true), new SortItem("Mobile", "تلفن همراه", true), new SortItem("NationalCode", "کد ملی", true) };
        private ToolStripComboBox cbGroup;
        private ToolStripComboBox cbStatus;

        public PersonReportForm()
        {
            pnlDate.Visible = false;
            InitReport("PersonReportForm", "اعضا", Columns, 3, true, 3, true);
        }

        protected override void FillFilters()
        {
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
            cbStatus = AddFilter("وضعیت :", new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbStatus.Items.AddRange(new object[] { "همه", "فعال", "غیرفعال" });
            // Index 0 is "all", so a report run without touching the combo applies no status
            // filter.
            cbStatus.SelectedIndex = 0;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.PersonGroupID = SelectedId(cbGroup);
                // Index 0 gives null, meaning no filter; index 1 gives true (active) and index 2
                // gives false (inactive).
                sf.Status = cbStatus.SelectedIndex == 0 ? null : (bool?)(cbStatus.SelectedIndex == 1);
                return Person.GetList(sf);
            }, item => new[] { item.ID.ToString(), item.Code, item.FirstName, item.LastName, item.GroupInfo == null ? "" : item.GroupInfo.Name, item.Mobile, item.NationalCode });
        }
    }
}
