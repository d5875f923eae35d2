/*
 * Builds a bank report row by row from four lists read with the same date filter: the banks with
 * their amounts, and the receipt, payment and cost sums per bank. Each bank's three sums are found
 * by matching its ID in those lists. The five numbers of each row are added into running totals
 * that are shown at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// Each bank's opening amount, the receipts, payments and costs it took in the date range
    /// (by the day they were entered) and its balance, with their totals.
    /// </summary>
    public class BankReportForm : ReportForm
    {
        /// <summary>
        /// The receipt, payment and cost columns all carry Banks.BankID as their sort field.
        /// </summary>
        private static readonly SortItem[] Columns = { new SortItem("Banks.BankName", "بانک", true), new SortItem("Banks.FirstAmount", "موجودی اولیه", true), new SortItem("Banks.BankID", "دریافت", true), new SortItem("Banks.BankID", "پرداخت", true), new SortItem("Banks.BankID", "هزینه", true), new SortItem("TotalAmount", "موجودی", true) };

        public BankReportForm()
        {
            InitReport("BankReportForm", "بانک ها", Columns, 0, true, 0, true);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            List<Bank> receives = Bank.GetReceiveSumList(sf), pays = Bank.GetPaySumList(sf), costs = Bank.GetCostSumList(sf);
            // The totals follow the order of values below: opening amount, receipts, payments,
            // costs, balance.
            double[] sums = new double[5];
            foreach (Bank item in Bank.GetListWithAmount(sf))
            {
                double[] values = { item.FirstAmount, Sum(receives, item.ID), Sum(pays, item.ID), Sum(costs, item.ID), item.Amount };
                // Each row is the row number (the rows already added plus one), then the name,
                // then the five amounts formatted.
                AddRow(new[] { (DataExcel.Count + 1).ToString(), item.Name }.Concat(values.Select(x => Utils.ToNumberString(x, true))).ToArray());
                for (int i = 0; i < 5; i++)
                {
                    sums[i] += values[i];
                }
            }
            ShowReport(sums);
        }

        private static double Sum(List<Bank> list, int id)
        {
            // Adds every entry with the bank's ID, and gives 0 when the bank has none. For
            // example, entries of 100 and 250 for ID 3 give 350.
            return list.Where(x => x.ID == id).Sum(x => x.SumPrice);
        }
    }
}
