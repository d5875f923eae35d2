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
    /// The open classes registered in a date range, of one sport or all, with their fees.
    /// </summary>
    public class ClassReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { Class.SortItems[0], Class.SortItems[1], Class.SortItems[2], Class.SortItems[4], Class.SortItems[10], Class.SortItems[8], Class.SortItems[6] };
        private ToolStripComboBox cbSport;

        public ClassReportForm()
        {
            Name = "ClassReportForm";
            Text = "کلاس ها";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 1, true, 1, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            cbSport = AddFilter("رشته ورزشی :", Sport.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.SportID = SelectedId(cbSport);
            double sum = 0;
            foreach (Class item in Class.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), item.Name, item.SportInfo.Name, item.Salon, DateFormatter.Convert(item.StartDate), item.Sessions.ToString(), Utils.ToNumberString(item.FixedFee, true));
                sum += item.FixedFee;
            }
            ShowReport(sum);
        }
    }
}
