/*
 * Lists classes through MakeReport, setting the sport box's selection on the search filter before
 * Class.GetList reads it. Each class gives seven cells, and its fixed fee is added to the total.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The open classes registered in a date range, of one sport or all, with their fees.
    /// </summary>
    public class ClassReportForm : ReportForm
    {
        /// <summary>
        /// Seven of Class's sort items. The cells built in btnReport_Click follow this order: ID,
        /// name, sport, salon, start date, sessions, fee.
        /// </summary>
        private static readonly SortItem[] Columns = { Class.SortItems[0], Class.SortItems[1], Class.SortItems[2], Class.SortItems[4], Class.SortItems[10], Class.SortItems[8], Class.SortItems[6] };
        private ToolStripComboBox cbSport;

        public ClassReportForm()
        {
            InitReport("ClassReportForm", "کلاس ها", Columns, 1, true, 1, true);
        }

        protected override void FillFilters()
        {
            cbSport = AddFilter("رشته ورزشی :", Sport.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.SportID = SelectedId(cbSport);
                return Class.GetList(sf);
            }, item => new[] { item.ID.ToString(), item.Name, item.SportInfo.Name, item.Salon, DateFormatter.Convert(item.StartDate), item.Sessions.ToString(), Utils.ToNumberString(item.FixedFee, true) }, item => item.FixedFee);
        }
    }
}
