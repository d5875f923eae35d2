using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    /// <summary>
    /// The members, of one group or all, active or not.
    /// </summary>
    public class PersonReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { new SortItem("ID", "شماره", false), new SortItem("Code", "کد", true), new SortItem("FirstName", "نام", true), new SortItem("LastName", "نام خانوادگی", true), new SortItem("GroupID", "گروه", true), new SortItem("Mobile", "تلفن همراه", true), new SortItem("NationalCode", "کد ملی", true) };
        private ToolStripComboBox cbGroup;
        private ToolStripComboBox cbStatus;

        public PersonReportForm()
        {
            Name = "PersonReportForm";
            Text = "اعضا";
            ClientSize = new Size(896, 402);
            pnlDate.Visible = false;
            FillCheckedList(Name, Columns, 3, true, 3, true);
            Init(this);
        }

        protected override void FillFilters()
        {
            cbGroup = AddFilter("گروه :", PersonGroup.GetList());
            cbStatus = AddFilter("وضعیت :", new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbStatus.Items.AddRange(new object[] { "همه", "فعال", "غیرفعال" });
            cbStatus.SelectedIndex = 0;
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.PersonGroupID = SelectedId(cbGroup);
            sf.Status = cbStatus.SelectedIndex == 0 ? null : (bool?)(cbStatus.SelectedIndex == 1);
            foreach (Person item in Person.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), item.Code, item.FirstName, item.LastName, item.GroupInfo == null ? "" : item.GroupInfo.Name, item.Mobile, item.NationalCode);
            }
            ShowReport();
        }
    }
}
