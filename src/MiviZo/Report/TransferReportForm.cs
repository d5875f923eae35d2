using System;
using System.Drawing;
using System.Windows.Forms;
using ComboHelpers;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The transfers of a date range, from one bank or all to one bank or all, with their total.
    /// </summary>
    public class TransferReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { new SortItem("t1.ID", "شماره", false), new SortItem("Date", "تاریخ", false), new SortItem("FromBankName", "از بانک", true), new SortItem("ToBankName", "به بانک", true), new SortItem("t1.Price", "مبلغ", true) };
        private ToolStripComboBox cbFrom;
        private ToolStripComboBox cbTo;

        public TransferReportForm()
        {
            Name = "TransferReportForm";
            Text = "انتقال وجه";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 1, false, 1, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            cbFrom = AddFilter("از بانک :", Bank.GetList());
            cbTo = AddFilter("به بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.BankID = SelectedId(cbFrom);
            sf.BankID2 = SelectedId(cbTo);
            double sum = 0;
            foreach (Transfer item in Transfer.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), DateFormatter.Convert(item.Date), item.BankInfo1.Name, item.BankInfo2.Name, Utils.ToNumberString(item.Price, true));
                sum += item.Price;
            }
            ShowReport(sum);
        }
    }
}
