/*
 * Reports receipts in a date range, narrowed by member through the base's person filter and by
 * bank through its own combo. btnReport_Click sets the bank ID on the filter object and loads
 * Receive.GetList. Each receipt then becomes eight cells in Columns' order, with Price summed for
 * the total.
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
    /// The receipts of a date range, from one member or all and into one bank or all, with their
    /// total.
    /// </summary>
    public class ReceiveReportForm : ReportForm
    {
        /// <summary>
        /// Picks entries of Receive.SortItems by index. The cells built in btnReport_Click follow
        /// this order: ID, date, person, group, bank, type, description, price.
        /// </summary>
        private static readonly SortItem[] Columns = { Receive.SortItems[1], Receive.SortItems[2], Receive.SortItems[5], Receive.SortItems[3], Receive.SortItems[18], Receive.SortItems[17], Receive.SortItems[19], Receive.SortItems[20] };
        private ToolStripComboBox cbBank;

        public ReceiveReportForm()
        {
            InitReport("ReceiveReportForm", "دریافت", Columns, 1, false, 1, false);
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
                // Only the bank is set here; the person filter added in FillFilters is not set in
                // this lambda.
                sf.BankID = SelectedId(cbBank);
                return Receive.GetList(sf);
            }, item => new[] { item.ID.ToString(), DateFormatter.Convert(item.Date), item.PersonInfo.Name, item.PersonGroupInfo.Name, item.BankInfo.Name, ControlHelpers.GetOptionLabel(item.Type), item.Desc, Utils.ToNumberString(item.Price, true) }, item => item.Price);
        }
    }
}
