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
    /// The payments of a date range, to one member or all and from one bank or all, with their
    /// total.
    /// </summary>
    public class PayReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { Pay.SortItems[5], Pay.SortItems[0], Pay.SortItems[10], Pay.SortItems[3], Pay.SortItems[8], Pay.SortItems[2], Pay.SortItems[4], Pay.SortItems[1] };
        private ToolStripComboBox cbBank;

        public PayReportForm()
        {
            Name = "PayReportForm";
            Text = "پرداخت";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 0, false, 0, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbBank = AddFilter("بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.BankID = SelectedId(cbBank);
            double sum = 0;
            foreach (Pay pay in Pay.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), pay.ID.ToString(), DateFormatter.Convert(pay.Date), pay.PersonInfo.Code, pay.PersonInfo.Name, pay.PersonGroupInfo.Name, pay.BankInfo.Name, ControlHelpers.GetOptionLabel(pay.Type), Utils.ToNumberString(pay.Price, true));
                sum += pay.Price;
            }
            ShowReport(sum);
        }
    }
}
