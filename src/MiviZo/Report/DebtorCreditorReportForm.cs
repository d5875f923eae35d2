/*
 * Lists each member's balances through MakeReport, setting the group and the state index on the
 * search filter before DebtorCreditor.GetList reads it. Each row holds ten cells in the order of
 * Columns. Five totals are kept, one for each amount column from debt through to the balance.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// Each member's balance for a date range: debts, credits, payments and receipts, the total
    /// and its state, of one member, group and state (all, debtors, creditors, settled) or all.
    /// </summary>
    public class DebtorCreditorReportForm : ReportForm
    {
        /// <summary>
        /// The sort names are fields of the balance query, and the last five are the amounts summed
        /// in the totals.
        /// </summary>
        private static readonly SortItem[] Columns = { new SortItem("PersonCode", "کد", true), new SortItem("LastName", "نام خانوادگی", true), new SortItem("GroupName", "گروه", true), new SortItem("Mobile", "تلفن همراه", true), new SortItem("State", "وضعیت", true), new SortItem("SumDebtor", "بدهی", true), new SortItem("SumCreditor", "بستانکاری", true), new SortItem("SumPay", "پرداخت", true), new SortItem("SumReceive", "دریافت", true), new SortItem("SumAll", "مانده", true) };
        private ToolStripComboBox cbGroup;
        private ToolStripComboBox cbState;

        public DebtorCreditorReportForm()
        {
            InitReport("DebtorCreditorReportForm", "بدهکاران و بستانکاران", Columns, 1, true, 1, true);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
            // A drop-down-only box, so the user can pick only one of the fixed states.
            cbState = AddFilter("وضعیت :", new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // The index of the chosen item is passed to the filter, not its text: 0 all, 1
            // debtors, 2 creditors, 3 settled. The order of these items is therefore part of the
            // filter.
            cbState.Items.AddRange(new object[] { "همه", "بدهکار", "بستانکار", "تسویه" });
            // Starts on "all", so the state narrows nothing until the user picks another.
            cbState.SelectedIndex = 0;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.PersonGroupID = SelectedId(cbGroup);
                sf.DebtorCreditorState = cbState.SelectedIndex;
                return DebtorCreditor.GetList(sf);
            }, item => new[] { item.PersonCode, item.LastName, item.GroupName, item.Mobile, item.State, Utils.ToNumberString(item.SumDebtor, true), Utils.ToNumberString(item.SumCreditor, true), Utils.ToNumberString(item.SumPay, true), Utils.ToNumberString(item.SumReceive, true), Utils.ToNumberString(item.SumAll, true) },
                item => item.SumDebtor, item => item.SumCreditor, item => item.SumPay, item => item.SumReceive, item => item.SumAll);
        }
    }
}
