/*
 * Reports services in a date range, narrowed by member, service type and bank. FillFilters adds
 * the person filter and two combos. btnReport_Click copies both combo selections onto the filter
 * object and loads Service.GetList. Each service then becomes seven cells in Columns' order, with
 * Price summed for the total.
 */
using System;
using System.Windows.Forms;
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
        /// <summary>
        /// The cell order in btnReport_Click must follow this array: ID, date, member code, last
        /// name, service type, bank, price.
        /// </summary>
        private static readonly SortItem[] Columns = { new SortItem("s.ID", "شماره", false), new SortItem("s.Date", "تاریخ", false), new SortItem("p.Code", "کد", true), new SortItem("LastName", "نام خانوادگی", true), new SortItem("ServiceTypeName", "نوع خدمت", true), new SortItem("BankName", "بانک", true), new SortItem("s.Price", "مبلغ", true) };
        private ToolStripComboBox cbType;
        private ToolStripComboBox cbBank;

        public ServiceReportForm()
        {
            InitReport("ServiceReportForm", "خدمات", Columns, 1, false, 1, false);
        }

        protected override void FillFilters()
        {
            AddPersonFilter();
            cbType = AddFilter("نوع خدمت :", ServiceType.GetList());
            cbBank = AddFilter("بانک :", Bank.GetList());
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            // A service may have no bank. Its BankInfo is then null and the bank cell is left
            // empty instead of read.
            MakeReport(sf =>
            {
                sf.ServiceTypeID = SelectedId(cbType);
                sf.BankID = SelectedId(cbBank);
                return Service.GetList(sf);
            }, item => new[] { item.ID.ToString(), DateFormatter.Convert(item.Date), item.PersonInfo.Code, item.PersonInfo.LastName, item.ServiceTypeInfo.Name, item.BankInfo == null ? "" : item.BankInfo.Name, Utils.ToNumberString(item.Price, true) }, item => item.Price);
        }
    }
}
