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
    /// The credits of a date range, of one member or all and one group or all, with their total.
    /// </summary>
    public class CreditorReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { Creditor.SortItems[1], Creditor.SortItems[2], new SortItem("Code", "کد", true), new SortItem("LastName", "نام خانوادگی", true), Creditor.SortItems[3], Creditor.SortItems[18] };
        private ToolStripComboBox cbGroup;

        public CreditorReportForm()
        {
            Name = "CreditorReportForm";
            Text = "بستانکاران";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 1, false, 1, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.PersonGroupID = SelectedId(cbGroup);
            double sum = 0;
            foreach (Creditor item in Creditor.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), DateFormatter.Convert(item.Date), item.PersonInfo.Code, item.PersonInfo.LastName, item.PersonGroupInfo.Name, Utils.ToNumberString(item.Price, true));
                sum += item.Price;
            }
            ShowReport(sum);
        }
    }
}
