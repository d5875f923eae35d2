/*
 * Builds one person's ledger without MakeReport. It fills the check list of columns itself, reads
 * the ledger with Moeen.GetList, and for each entry keeps only the cells of the ticked columns.
 * The rows then go to ReceiptBuilder, whose result is set as the browser control's document text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComboHelpers;
using HtmlExport;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// One person's account ledger for a date range: each entry's date, document, description,
    /// debit, credit, state and running balance.
    /// </summary>
    public class DaftarMoeenReportForm : ReportForm
    {
        private readonly int personId;

        public DaftarMoeenReportForm(int personId)
        {
            this.personId = personId;
            Name = "DaftarMoeenReportForm";
            Text = "دفتر معین";
            ClientSize = new System.Drawing.Size(896, 402);
            FillCheckedList(Text, Moeen.SortItems, 0, true, 0, true);
            Init(this);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            Moeen pre = new Moeen();
            List<Moeen> list = Moeen.GetList(personId, null, ref pre, faDateFrom.Value, faDateTo.Value);
            int n = 0;
            foreach (Moeen m in list)
            {
                n++;
                string[] cols = { n.ToString(), ControlHelpers.FormatDate(m.Date), m.DocNo, m.Name, m.Desc, m.ExtraDesc, Utils.ToNumberStringList(m.Debtor, true), Utils.ToNumberStringList(m.Creditor, true), m.State, Utils.ToNumberStringList(m.Remain, true) };
                // The array is as long as the headers, and cells are packed from the left, so
                // cols[j] takes the next free slot only when item j is ticked. For example, with
                // items 0, 2 and 9 ticked, data holds the row number, the document number and the
                // balance.
                string[] data = new string[HeadersExcel.Count];
                int pos = 0;
                // Item j picks cols[j], so cols must keep the order of the check list's items.
                for (int j = 0; j < chkListItems.Items.Count; j++)
                {
                    if (chkListItems.GetItemChecked(j))
                    {
                        data[pos++] = cols[j];
                    }
                }
                DataExcel.Add(data);
            }
            webBrowser1.DocumentText = ReceiptBuilder.BuildReceipt(Text, HeadersExcel, DataExcel, null, A4);
        }
    }
}
