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
    /// The services of a date range, of one member, service type and bank or all, with their
    /// total.
    /// </summary>
    public class ServiceReportForm : ReportForm
    {
        private static readonly SortItem[] Columns = { new SortItem("s.ID", "شماره", false), new SortItem("s.Date", "تاریخ", false), new SortItem("p.Code", "کد", true), new SortItem("LastName", "نام خانوادگی", true), new SortItem("ServiceTypeName", "نوع خدمت", true), new SortItem("BankName", "بانک", true), new SortItem("s.Price", "مبلغ", true) };
        private ToolStripComboBox cbType;
        private ToolStripComboBox cbBank;

        public ServiceReportForm()
        {
            Name = "ServiceReportForm";
            Text = "خدمات";
            ClientSize = new Size(896, 402);
            FillCheckedList(Name, Columns, 1, false, 1, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbType = AddFilter("نوع خدمت :", ServiceType.GetList());
            cbBank = AddFilter("بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            if (!BeginReport())
            {
                return;
            }
            SearchFilter sf = NewFilter();
            sf.ServiceTypeID = SelectedId(cbType);
            sf.BankID = SelectedId(cbBank);
            double sum = 0;
            foreach (Service item in Service.GetList(sf))
            {
                AddRow((DataExcel.Count + 1).ToString(), item.ID.ToString(), DateFormatter.Convert(item.Date), item.PersonInfo.Code, item.PersonInfo.LastName, item.ServiceTypeInfo.Name, item.BankInfo == null ? "" : item.BankInfo.Name, Utils.ToNumberString(item.Price, true));
                sum += item.Price;
            }
            ShowReport(sum);
        }
    }
}
