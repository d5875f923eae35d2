/*
 * Lists activity sessions through MakeReport, using Forming's own sort items as columns and
 * setting the class box's choice on the search filter before Forming.GetList reads it. Rows hold
 * ID, name, date and class name, and no value is passed for a total.
 */
using System;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The activity sessions of a date range, of one class or all.
    /// </summary>
    public class FormingReportForm : ReportForm
    {
        private ToolStripComboBox cbClass;

        public FormingReportForm()
        {
            InitReport("FormingReportForm", "فرم فعالیت", Forming.SortItems, 2, false, 2, false);
        }

        protected override void FillFilters()
        {
            cbClass = AddFilter("کلاس :", Class.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            MakeReport(sf =>
            {
                sf.ClassID = SelectedId(cbClass);
                return Forming.GetList(sf);
            }, item => new[] { item.ID.ToString(), item.Name, DateFormatter.Convert(item.Date), item.ClassInfo.Name });
        }
    }
}
