using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// An account's ledger for a date range, after its opening balance: each entry's date,
    /// document, description, debit, credit, state and running balance; -1 reads every account.
    /// </summary>
    public class MoeenHesabReportForm : ReportForm
    {
        private readonly int accountId;

        public MoeenHesabReportForm(int accountId)
        {
            this.accountId = accountId;
            InitReport("MoeenHesabReportForm", "معین حساب", MoeenHesab.SortItems, 0, true, 0, true);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MoeenHesab pre = new MoeenHesab();
            int? id = accountId < 0 ? null : (int?)accountId;
            MakeReport(sf => MoeenHesab.GetList(id, id.HasValue, ref pre, faDateFrom.Value, faDateTo.Value), m => new[] { DateFormatter.Convert(m.Date), m.DocNo, m.Name, m.Desc, m.ExtraDesc, Utils.ToNumberString(m.Debtor, true), Utils.ToNumberString(m.Creditor, true), m.State, Utils.ToNumberString(m.Remain, true) });
        }
    }
}
