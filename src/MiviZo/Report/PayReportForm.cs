/*
 * Lists payments through MakeReport, with the person filter and the bank box's choice set on the
 * search filter before Pay.GetList reads it. Each row shows ID, date, the person's code and name,
 * group, bank, the payment type's option label and the price, and the prices are summed.
 */
using System;
using System.Windows.Forms;
using ComboHelpers;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The payments of a date range, to one member or all and from one bank or all, with their
    /// total.
    /// </summary>
    public class PayReportForm : ReportForm
    {
        /// <summary>
        /// Eight of Pay's sort items, reordered to match the cells built in btnReport_Click.
        /// </summary>
        private static readonly SortItem[] Columns = { Pay.SortItems[5], Pay.SortItems[0], Pay.SortItems[10], Pay.SortItems[3], Pay.SortItems[8], Pay.SortItems[2], Pay.SortItems[4], Pay.SortItems[1] };
        private ToolStripComboBox cbBank;

        public PayReportForm()
        {
            InitReport("PayReportForm", "پرداخت", Columns, 0, false, 0, false);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbBank = AddFilter("بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.BankID = SelectedId(cbBank);
                return Pay.GetList(sf);
            }, pay => new[] { pay.ID.ToString(), DateFormatter.Convert(pay.Date), pay.PersonInfo.Code, pay.PersonInfo.Name, pay.PersonGroupInfo.Name, pay.BankInfo.Name, ControlHelpers.GetOptionLabel(pay.Type), Utils.ToNumberString(pay.Price, true) }, pay => pay.Price);
        }
    }
}
