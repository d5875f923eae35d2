using System;
using System.Windows.Forms;
using ValdaLor.Classes;

namespace MiviZo.Report
{
    /// <summary>
    /// The log of one user, or of all, for a date range.
    /// </summary>
    public class UserLogReportForm : LogReportForm
    {
        private ToolStripComboBox cbUser;

        public UserLogReportForm()
        {
            Name = "UserLogReportForm";
            Text = "رویدادهای کاربران";
        }

        protected override void FillFilters()
        {
            cbUser = AddFilter("کاربر :", User.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            Report(SelectedId(cbUser));
        }
    }
}
