/*
 * Reports transfers in a date range between a source bank and a destination bank, each chosen or
 * left open, with their total. FillFilters fills two combos from the same bank list.
 * btnReport_Click puts the source bank into BankID and the destination into BankID2, loads
 * Transfer.GetList, and builds five cells per transfer, summing Price.
 */
using System;
using System.Windows.Forms;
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
        /// <summary>
        /// The cells built in btnReport_Click follow this order: ID, date, source bank name,
        /// destination bank name, price.
        /// </summary>
        private static readonly SortItem[] Columns = { new SortItem("t1.ID", "شماره", false), new SortItem("Date", "تاریخ", false), new SortItem("FromBankName", "از بانک", true), new SortItem("ToBankName", "به بانک", true), new SortItem("t1.Price", "مبلغ", true) };
        private ToolStripComboBox cbFrom;
        private ToolStripComboBox cbTo;

        public TransferReportForm()
        {
            InitReport("TransferReportForm", "انتقال وجه", Columns, 1, false, 1, false);
        }

        protected override void FillFilters()
        {
            cbFrom = AddFilter("از بانک :", Bank.GetList());
            cbTo = AddFilter("به بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                // The source combo feeds BankID and the destination combo feeds BankID2. Swapping
                // them would reverse the direction being filtered.
                sf.BankID = SelectedId(cbFrom);
                sf.BankID2 = SelectedId(cbTo);
                return Transfer.GetList(sf);
            }, item => new[] { item.ID.ToString(), DateFormatter.Convert(item.Date), item.BankInfo1.Name, item.BankInfo2.Name, Utils.ToNumberString(item.Price, true) }, item => item.Price);
        }
    }
}
