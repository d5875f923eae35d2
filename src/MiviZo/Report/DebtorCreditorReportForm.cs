using System;
using System.Collections.Generic;
using System.Drawing;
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
        private static readonly SortItem[] Columns = { new SortItem("PersonCode", "کد", true), new SortItem("LastName", "نام خانوادگی", true), new SortItem("GroupName", "گروه", true), new SortItem("Mobile", "تلفن همراه", true), new SortItem("State", "وضعیت", true), new SortItem("SumDebtor", "بدهی", true), new SortItem("SumCreditor", "بستانکاری", true), new SortItem("SumPay", "پرداخت", true), new SortItem("SumReceive", "دریافت", true), new SortItem("SumAll", "مانده", true) };
        private ToolStripComboBox cbGroup;
        private ToolStripComboBox cbState;

        public DebtorCreditorReportForm()
        {
            Name = "DebtorCreditorReportForm";
            Text = "بدهکاران و بستانکاران";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 1, true, 1, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
            cbState = AddFilter("وضعیت :", new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbState.Items.AddRange(new object[] { "همه", "بدهکار", "بستانکار", "تسویه" });
            cbState.SelectedIndex = 0;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.PersonGroupID = SelectedId(cbGroup);
            sf.DebtorCreditorState = cbState.SelectedIndex;
            double[] sums = new double[5];
            foreach (DebtorCreditor item in DebtorCreditor.GetList(sf))
            {
                double[] values = { item.SumDebtor, item.SumCreditor, item.SumPay, item.SumReceive, item.SumAll };
                AddRow((DataExcel.Count + 1).ToString(), item.PersonCode, item.LastName, item.GroupName, item.Mobile, item.State, Utils.ToNumberString(values[0], true), Utils.ToNumberString(values[1], true), Utils.ToNumberString(values[2], true), Utils.ToNumberString(values[3], true), Utils.ToNumberString(values[4], true));
                for (int i = 0; i < 5; i++)
                {
                    sums[i] += values[i];
                }
            }
            ShowReport(sums);
        }
    }
}
