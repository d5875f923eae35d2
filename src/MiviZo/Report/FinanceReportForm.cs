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
    /// The money movements of a date range from the sources ticked, of one member and one bank
    /// or all; with a bank chosen, its balance before the range opens the report.
    /// </summary>
    public class FinanceReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { new SortItem("date", "تاریخ", false), new SortItem("code", "کد", true), new SortItem("name", "نام", true), new SortItem("operationtype", "نوع عملیات", true), new SortItem("brief", "شرح", true), new SortItem("paytype", "نوع پرداخت", true), new SortItem("desc", "توضیحات", true), new SortItem("price", "مبلغ", true) };
        private ToolStripComboBox cbBank;
        private CheckedListBox chkSources;

        public FinanceReportForm()
        {
            InitReport("FinanceReportForm", "گردش مالی", Columns, 0, false, 0, false);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbBank = AddFilter("بانک :", Bank.GetList());
            // One item a source table, in the order Finance.GetList keeps them for the Club,
            // Academy and Fitness editions.
            chkSources = new CheckedListBox { CheckOnClick = true, Size = new Size(216, 120) };
            chkSources.Items.AddRange(new object[] { "فاکتور", "درآمد", "هزینه", "اعتبار", "خدمات", "پرداخت", "حقوق", "خرید بسته", "پیشنهاد" });
            for (int i = 0; i < chkSources.Items.Count; i++)
            {
                chkSources.SetItemChecked(i, true);
            }
            splitContainer1.Panel1.Controls[0].Controls.Add(chkSources);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.BankID = SelectedId(cbBank);
            double pre = 0, sum = 0;
            List<Finance> list = Finance.GetList(sf, chkSources.CheckedIndices, sf.BankID.HasValue, ref pre);
            foreach (Finance item in list)
            {
                AddRow((DataExcel.Count + 1).ToString(), DateFormatter.Convert(item.Date), item.Code, item.Name, item.OperationType, item.Brief, item.PayType, item.Desc, Utils.ToNumberString(item.Price, true));
                sum += item.Price;
            }
            ShowReport(pre + sum);
        }
    }
}
