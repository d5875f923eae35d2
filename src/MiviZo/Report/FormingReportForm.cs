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
    /// The activity sessions of a date range, of one class or all.
    /// </summary>
    public class FormingReportForm : ReportForm
    {
        private ToolStripComboBox cbClass;

        public FormingReportForm()
        {
            Name = "FormingReportForm";
            Text = "فرم فعالیت";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Forming.SortItems, 2, false, 2, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            cbClass = AddFilter("کلاس :", Class.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.ClassID = SelectedId(cbClass);
            foreach (Forming item in Forming.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), item.Name, DateFormatter.Convert(item.Date), item.ClassInfo.Name);
            }
            ShowReport();
        }
    }
}
