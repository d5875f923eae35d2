using System;
using System.Drawing;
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
            Name = "LogReportForm";
            Text = "رویدادها";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Log.SortItems, 0, false, 0, false);
            Init(this);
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
            if (!BeginReport())
            {
                return;
            }
            foreach (Log item in Log.GetList(userId, faDateFrom.Value, faDateTo.Value, SelectedSort1.DBName, Asc1))
            {
                AddRow((DataExcel.Count + 1).ToString(), DateFormatter.Convert(item.RegTime) + " " + item.RegTime.ToString("HH:mm"), item.Name, item.Desc, item.UserInfo.Name);
            }
            ShowReport();
        }
    }
}
