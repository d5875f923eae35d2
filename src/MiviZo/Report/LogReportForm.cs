using System;
using Formatting;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The program's log for a date range: when, what and by whom.
    /// </summary>
    public class LogReportForm : ReportForm
    {
        public LogReportForm()
        {
            InitReport("LogReportForm", "رویدادها", Log.SortItems, 0, false, 0, false);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            Report(null);
        }

        /// <summary>
        /// Lists the log lines of the range, of the user given or all.
        /// </summary>
        protected void Report(int? userId)
        {
            MakeReport(sf => Log.GetList(userId, faDateFrom.Value, faDateTo.Value, SelectedSort1.DBName, Asc1), item => new[] { DateFormatter.Convert(item.RegTime) + " " + item.RegTime.ToString("HH:mm"), item.Name, item.Desc, item.UserInfo.Name });
        }
    }
}
