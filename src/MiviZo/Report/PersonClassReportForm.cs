/*
 * Builds two registration reports in a report form: a per-enrolment summary and a per-session
 * detail list, both rendered as HTML in the embedded browser. The constructor sets the title and
 * the two report-type choices from the configured software, then selects index 0, which runs the
 * type handler that toggles the coach filter and loads the column checklist. FillFilters loads
 * classes, members and coaches into lists whose order matches the combo items, so each combo's
 * SelectedIndex indexes straight into its list. The report button dispatches by report type. Each
 * report builds a SearchFilter, turns each row into a fixed column array, keeps only the checked
 * columns, and may add a totals row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using ComboHelpers;
using HtmlExport;
using App.Config;


namespace MiviZo.Report
{
    /// <summary>
    /// Report form for class registrations. The filter combos live in its tool strip. The date
    /// pickers, sort choices, column checklist and browser are used without being declared here, so
    /// they come from the base ReportForm.
    /// </summary>
    public class PersonClassReportForm : ValdaLor.Forms.ReportForm
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStripLabel lblClass;
        private ToolStripLabel lblMember;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox cmbClass;
        private ToolStripLabel lblCoach;
        private ToolStripLabel lblReportType;
        private ToolStripComboBox cmbReportType;
        private ToolStrip toolStrip1;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cmbMember;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cmbCoach;

        /// <summary>
        /// These lists are filled by FillFilters in the same order as their combo items. The report
        /// code reads entries such as ClassList[cmbClass.SelectedIndex], so each list and its combo
        /// must stay aligned.
        /// </summary>
        List<Class> ClassList;
        List<Person> MemberList;
        /// <summary>
        /// Index 0 holds a placeholder person with ID -1 labelled as all coaches, so coach index 0
        /// maps to that entry and not to a real coach.
        /// </summary>
        List<Person> CoachList;

        public PersonClassReportForm()
        {
            InitializeComponent();
            // The switch sets the title and both report-type entries. The entries have to exist
            // before SelectedIndex = 0 is set below.
            switch (ClubConfiguration.SelectedSoftware)
            { 
                case ValdaLor.Classes.Constants.Softwares.Club:
                case ValdaLor.Classes.Constants.Softwares.Academy:
                    this.Text = "ثبت نامی باشگاه";
                    cmbReportType.Items.AddRange(new object[] { "ليست ثبت نام های شاگردی", "ليست ثبت نام های مربیگری" });
                    break;
                case ValdaLor.Classes.Constants.Softwares.Fitness:
                    this.Text = "ثبت نامی فرهنگسرا";
                    cmbReportType.Items.AddRange(new object[] { "ليست ثبت نام های شرکت کننده", "ليست ثبت نام های مربی" });
                    break;
            }
            Init(this);
            // Setting index 0 raises SelectedIndexChanged, which InitializeComponent wires up.
            // This puts the summary layout and its column checklist in place before the form is
            // shown.
            cmbReportType.SelectedIndex = 0;

            // Once the form has loaded, the member label is renamed for the Fitness software.
            this.Load += (o, e) =>
                {
                    if (ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Fitness)
                    { 
                        this.lblMember.Text = "نام شرکت کننده";
                    }
                };
        }

        /// <summary>
        /// Loads the three filter sources and binds each one to its combo. The lists are kept as
        /// fields so selected indices can later be turned back into IDs and names.
        /// </summary>
        protected override void FillFilters()
        {
            ClassList = Class.GetList();
            ControlHelpers.FillEntityToolStripCompletionCombo<Class>(ClassList, ref cmbClass);

            MemberList = Person.GetList(SSP1126.Classes.SoftConst.PERSON_TYPE_MEMBER);
            ControlHelpers.FillPersonToolStripCombo(ref cmbMember, MemberList);

            // The placeholder goes in first, so real coaches start at index 1.
            CoachList = new List<Person>() { new Person(-1, "تمام مربیان") };
            CoachList.AddRange(Person.GetList(SSP1126.Classes.SoftConst.PERSON_TYPE_COACH));
            ControlHelpers.FillPersonToolStripCombo(ref cmbCoach, CoachList);
        }

        /// <summary>
        /// Index 0 runs the summary report and index 1 the detail report. Any other index does
        /// nothing.
        /// </summary>
        protected override void btnReport_Click(object sender, EventArgs e)
        {
            switch (cmbReportType.SelectedIndex)
            { 
                case 0:
                    PersonClassReport();
                    break;
                case 1:
                    PersonClassDetailReport();
                    break;
            }
        }

        /// <summary>
        /// Switches the form between the summary and detail layouts. It relabels the date range,
        /// enables the coach filter only for the detail report, and reloads the column checklist
        /// with that report's sort items. The value passed to FillCheckedList differs between
        /// Academy/Club and the other software.
        /// </summary>
        void cmbReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbReportType.SelectedIndex)
            {
                case 0:
                    lblDateFrom.Text = "بازه زمانی ثبت نام :";
                    cmbCoach.Enabled = false;
                    if (ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Academy || ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Club)
                    { 
                        FillCheckedList(this.Text, PersonClass.SortItems, 9, false, 1, true);
                    }
                    else
                    { 
                        FillCheckedList(this.Text, PersonClass.SortItems, 7, false, 1, true);
                    }
                    break;
                case 1:
                    lblDateFrom.Text = "بازه زمانی شروع شمارش جلسات :";
                    cmbCoach.Enabled = true;
                    if (ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Academy || ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Club)
                    { 
                        FillCheckedList("ثبت نامی باشگاه-جزئیات", PersonClassDetail.SortItems, 9, false, 1, true);
                    }
                    else
                    { 
                        FillCheckedList("ثبت نامی فرهنگسرا-جزئیات", PersonClassDetail.SortItems, 7, false, 1, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Title for the summary report. It starts with a per-software prefix, adds class and
        /// member parts only when selected (index -1 means none), then adds each date bound that
        /// has a value as a Persian date with Persian digits. Example: a class chosen, no member
        /// and only a start date gives prefix, class part, then from-date part.
        /// </summary>
        string GetReportTitle()
        {
            string classstr = cmbClass.SelectedIndex < 0 ? "" : ("- کلاس : " + ClassList[cmbClass.SelectedIndex].Name);
            string memberstr = cmbMember.SelectedIndex < 0 ? "" : ("- عضو : " + MemberList[cmbMember.SelectedIndex].Name);
            string reporttitle = "";
            switch (ClubConfiguration.SelectedSoftware)
            {
                case ValdaLor.Classes.Constants.Softwares.Club:
                case ValdaLor.Classes.Constants.Softwares.Academy:
                    reporttitle = "- مربي : ";
                    break;
                case ValdaLor.Classes.Constants.Softwares.Fitness:
                    reporttitle = "- مربی : ";
                    break;
            }
            reporttitle = reporttitle + classstr + memberstr;
            if (faDateFrom.Value.HasValue)
            {
                reporttitle += " - از تاريخ : " + Formatting.DateFormatter.ToPersianDigits(Formatting.DateFormatter.ToPersianDate(faDateFrom.Value.Value));
            }
            if (faDateTo.Value.HasValue)
            {
                reporttitle += " - تا تاريخ : " + Formatting.DateFormatter.ToPersianDigits(Formatting.DateFormatter.ToPersianDate(faDateTo.Value.Value));
            }
            return reporttitle;
        }

        void PersonClassReport()
        {
            // If BeginReport returns false, the report stops before any query runs.
            if (!BeginReport()) { return; }

            // The first cell is the totals label. Cells 1 to 4 get the totals of the last four
            // columns when those columns are checked.
            string[] sums = new string[] { "جمع", "", "", "", "" };
            // A combo with SelectedIndex < 0 leaves its ID null, so that filter stays unset.
            SearchFilter filter = new SearchFilter() 
                    { 
                        Sort1 = SelectedSort1.DBName, SortAsc1 = this.Asc1, Sort2 = SelectedSort2.DBName, SortAsc2 = this.Asc2,
                        ClassID = cmbClass.SelectedIndex < 0 ? (int?)null : ClassList[cmbClass.SelectedIndex].ID,
                        MemberID = cmbMember.SelectedIndex < 0 ? (int?)null : MemberList[cmbMember.SelectedIndex].ID,
                        DateFrom = faDateFrom.Value, DateTo = faDateTo.Value
                    };
            List<PersonClass> list = PersonClass.GetList(filter);
            // The four accumulators follow the last four columns in order: main price, discount,
            // tax and final price.
            double taxprice = 0, remain = 0, receive = 0, price = 0;
            int n = 0;
            foreach (PersonClass pc in list)
            {
                n++;
                // Column order must match the items of chkListItems one to one, because the loop
                // below picks cols[i] by the checked state of item i.
                string[] cols = new string[]
                {
                    n.ToString(), // ردیف
                    ControlHelpers.FormatDate(pc.RegTime), // تاریخ ثبت نام 
                    pc.ClassInfo.Name, // نام کلاس
                    pc.PersonInfo.Code,
                    pc.PersonInfo.FirstName, // نام
                    pc.PersonInfo.LastName, // نام خانوادگی
                    pc.PersonInfo.Father, // نام پدر
                    pc.PersonInfo.Sex, // جنسیت
                    pc.PersonInfo.NationalCode, // کد ملی
                    pc.PersonInfo.ShSh, // شماره شناسنامه
                    pc.PersonInfo.Mobile, // تلفن همراه
                    pc.PersonInfo.Tel, // تلفن ثابت
                    pc.PersonInfo.Fax, // نمابر
                    pc.PersonInfo.Email, // پست الکترونیکی
                    pc.PersonInfo.PostalCode, // کد پستی
                    pc.PersonInfo.Address, // نشانی
                    pc.PersonInfo.Desc, // توضيحات
                    Class.GetTypeText(pc.ClassInfo.ClassType), // نوع کلاس
                    pc.ClassInfo.CreditType, // اعتبار براي
                    Formatting.DateFormatter.ToPersianDate(pc.FirstStartDate), // تاريخ شرع اولين دوره ثبت نام شده
                    Formatting.DateFormatter.ToPersianDate(pc.LastStartDate), // تاريخ شرع آخرين دوره ثبت نام شده
                    !pc.LastFinishDate.HasValue ? "" : Formatting.DateFormatter.ToPersianDate(pc.LastFinishDate.Value), // تاريخ پايان آخرين دوره ثبت نام شده
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumSessions, false), // کل جلسات
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumUsedSessions, false), // جلسات مصرف شده
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumRemainSessions, false), // جلسات باقیمانده
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumMainPrice, true), // کل هزینه پيش فاکتورها
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumDiscountPrice, true), // کل هزينه تخفيف ها
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumTaxPrice, true), // کل ماليات بر ارزش افزوده
                    ValdaLor.Code.Utils.ToNumberStringList(pc.SumPrice, true) // هزينه نهايي
                };

                // ایجاد لیست مقادیر جدول اکسل و ایجاد جمع
                int i2 = 0;
                // exceldata is sized by HeadersExcel.Count and holds only the checked columns,
                // packed to the front. Example: with items 0, 2 and 5 checked, slots 0 to 2 get
                // cols[0], cols[2] and cols[5].
                string[] exceldata = new string[HeadersExcel.Count];
                for (int i = 0; i < chkListItems.Items.Count; i++)
                {
                    if (chkListItems.GetItemChecked(i))
                    {
                        exceldata[i2] = cols[i];
                        i2++;
                    }
                }
                DataExcel.Add(exceldata);
                // جمع کل
                taxprice += pc.SumMainPrice;
                remain += pc.SumDiscountPrice;
                receive += pc.SumTaxPrice;
                price += pc.SumPrice;
            }

            bool sums_zero = true;

            // Items.Count - 4 through Items.Count - 1 are the four price columns at the end of the
            // checklist. A total is written only for a column the user kept.
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 4))
            {
                sums[1] = ValdaLor.Code.Utils.ToNumberString(taxprice, true);
                sums_zero = false;
            }
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 3))
            {
                sums[2] = ValdaLor.Code.Utils.ToNumberString(remain, true);
                sums_zero = false;
            }
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 2))
            {
                sums[3] = ValdaLor.Code.Utils.ToNumberString(receive, true);
                sums_zero = false;
            }
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1))
            {
                sums[4] = ValdaLor.Code.Utils.ToNumberString(price, true);
                sums_zero = false;
            }

            // در صورتی که جمعی فعال نیست و رکوردی وجود ندارد و یک صفحه است جمع بندی ایجاد نگردد
            if (sums_zero || Count <= 1 || n <= 1)
            {
                // A null sums array tells BuildReceipt to leave out the totals row. Example: a
                // single matching row gives n = 1, so no totals are shown.
                sums = null;
            }

            // The HTML built from the title, the kept headers, the row data, the totals and the A4
            // setting is loaded straight into the embedded browser.
            webBrowser1.DocumentText = ReceiptBuilder.BuildReceipt(GetReportTitle(), HeadersExcel, DataExcel, sums, A4);
        }

        /// <summary>
        /// Title for the detail report. A fixed heading is followed by class, member and coach
        /// parts when selected, then the date range. Choosing the first coach entry adds the
        /// placeholder's all-coaches name.
        /// </summary>
        string GetReportTitle1()
        {
            string classstr = cmbClass.SelectedIndex < 0 ? "" : ("- کلاس : " + ClassList[cmbClass.SelectedIndex].Name);
            string memberstr = cmbMember.SelectedIndex < 0 ? "" : ("- عضو : " + MemberList[cmbMember.SelectedIndex].Name);
            string coachstr = cmbCoach.SelectedIndex < 0 ? "" : ("- مربی : " + CoachList[cmbCoach.SelectedIndex].Name);
            string reporttitle = "گزارش ثبت نامی " + classstr + memberstr + coachstr;
            if (faDateFrom.Value.HasValue)
            {
                reporttitle += " - از تاريخ : " + Formatting.DateFormatter.ToPersianDigits(Formatting.DateFormatter.ToPersianDate(faDateFrom.Value.Value));
            }
            if (faDateTo.Value.HasValue)
            {
                reporttitle += " - تا تاريخ : " + Formatting.DateFormatter.ToPersianDigits(Formatting.DateFormatter.ToPersianDate(faDateTo.Value.Value));
            }
            return reporttitle;
        }

        /// <summary>
        /// Follows the same flow as PersonClassReport, but reads PersonClassDetail rows and adds a
        /// coach filter.
        /// </summary>
        void PersonClassDetailReport()
        {
            if (!BeginReport()) { return; }

            string[] sums = new string[] { "جمع", "", "", "", "" };
            // CoachID is null only when no coach is selected. Selecting the first entry passes the
            // placeholder's -1.
            SearchFilter filter = new SearchFilter() 
                    { 
                        Sort1 = SelectedSort1.DBName, SortAsc1 = this.Asc1, Sort2 = SelectedSort2.DBName, SortAsc2 = this.Asc2,
                        ClassID = cmbClass.SelectedIndex < 0 ? (int?)null : ClassList[cmbClass.SelectedIndex].ID,
                        MemberID = cmbMember.SelectedIndex < 0 ? (int?)null : MemberList[cmbMember.SelectedIndex].ID,
                        CoachID = cmbCoach.SelectedIndex < 0 ? (int?)null : CoachList[cmbCoach.SelectedIndex].ID,
                        DateFrom = faDateFrom.Value, DateTo = faDateTo.Value
                    };
            List<PersonClassDetail> list = PersonClassDetail.GetList(filter);
            double taxprice = 0, remain = 0, receive = 0, price = 0;
            int n = 0;
            foreach (PersonClassDetail pc in list)
            {
                n++;
                // Column order matches the detail checklist items. A null coach shows the
                // all-coaches text, and missing receipt or bank info leaves an empty cell.
                string[] cols = new string[]
                {
                    n.ToString(), 
                    ControlHelpers.FormatDate(pc.RegTime), 
                    pc.ClassInfo.Name, 
                    pc.PersonInfo.Code, 
                    pc.PersonInfo.FirstName, 
                    pc.PersonInfo.LastName, 
                    pc.CoachInfo == null ? "تمام مربیان" : pc.CoachInfo.Name, 
                    Class.GetTypeText(pc.ClassInfo.ClassType), 
                    pc.ClassInfo.CreditType, 
                    Formatting.DateFormatter.ToPersianDate(pc.StartDate), 
                    !pc.FinishDate.HasValue ? "" : Formatting.DateFormatter.ToPersianDate(pc.FinishDate.Value), 
                    ValdaLor.Code.Utils.ToNumberStringList(pc.Sessions, false),
                    pc.ReceiveInfo == null ? "" : ControlHelpers.GetOptionLabel(pc.ReceiveInfo.Type),
                    pc.BankInfo == null ? "" : pc.BankInfo.Name,
                    pc.Desc,
                    ValdaLor.Code.Utils.ToNumberStringList(pc.MainPrice, true), 
                    ValdaLor.Code.Utils.ToNumberStringList(pc.DiscountPrice, true), 
                    ValdaLor.Code.Utils.ToNumberStringList(pc.TaxPrice, true), 
                    ValdaLor.Code.Utils.ToNumberStringList(pc.Price, true)
                };

                // ایجاد لیست مقادیر جدول اکسل و ایجاد جمع
                int i2 = 0;
                // Packed the same way as the summary report: only checked columns, in checklist
                // order.
                string[] exceldata = new string[HeadersExcel.Count];
                for (int i = 0; i < chkListItems.Items.Count; i++)
                {
                    if (chkListItems.GetItemChecked(i))
                    {
                        exceldata[i2] = cols[i];
                        i2++;
                    }
                }
                DataExcel.Add(exceldata);
                // جمع کل
                taxprice += pc.MainPrice;
                remain += pc.DiscountPrice;
                receive += pc.TaxPrice;
                price += pc.Price;
            }

            bool sums_zero = true;

            // Totals for the last four checklist items, which line up with main price, discount,
            // tax and final price in cols.
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 4))
            {
                sums[1] = ValdaLor.Code.Utils.ToNumberString(taxprice, true);
                sums_zero = false;
            }
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 3))
            {
                sums[2] = ValdaLor.Code.Utils.ToNumberString(remain, true);
                sums_zero = false;
            }
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 2))
            {
                sums[3] = ValdaLor.Code.Utils.ToNumberString(receive, true);
                sums_zero = false;
            }
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1))
            {
                sums[4] = ValdaLor.Code.Utils.ToNumberString(price, true);
                sums_zero = false;
            }

            // در صورتی که جمعی فعال نیست و رکوردی وجود ندارد و یک صفحه است جمع بندی ایجاد نگردد
            if (sums_zero || Count <= 1 || n <= 1)
            {
                // The totals row is dropped under the same conditions as in the summary report.
                sums = null;
            }

            // The detail output uses GetReportTitle1 in place of the summary title.
            webBrowser1.DocumentText = ReceiptBuilder.BuildReceipt(GetReportTitle1(), HeadersExcel, DataExcel, sums, A4);
        }

        /// <summary>
        /// Releases the designer components when disposing, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the tool strip filters. It also wires
        /// cmbReportType.SelectedIndexChanged, which the constructor relies on when it sets index
        /// 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassReportForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblReportType = new System.Windows.Forms.ToolStripLabel();
            this.cmbReportType = new System.Windows.Forms.ToolStripComboBox();
            this.lblMember = new System.Windows.Forms.ToolStripLabel();
            this.cmbClass = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.lblClass = new System.Windows.Forms.ToolStripLabel();
            this.cmbMember = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.lblCoach = new System.Windows.Forms.ToolStripLabel();
            this.cmbCoach = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Size = new System.Drawing.Size(1162, 492);
            this.splitContainer1.SplitterWidth = 6;
            // 
            // groupOperations
            // 
            this.groupOperations.Margin = new System.Windows.Forms.Padding(2);
            this.groupOperations.Padding = new System.Windows.Forms.Padding(2);
            // 
            // chkListOperations
            // 
            this.chkListOperations.Location = new System.Drawing.Point(2, 16);
            this.chkListOperations.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkListOperations.Size = new System.Drawing.Size(216, 68);
            // 
            // chkListItems
            // 
            this.chkListItems.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.chkListItems.Size = new System.Drawing.Size(220, 196);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(936, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblReportType,
            this.cmbReportType,
            this.lblMember,
            this.cmbClass,
            this.lblClass,
            this.cmbMember,
            this.lblCoach,
            this.cmbCoach});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(936, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // lblReportType
            // 
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(63, 22);
            this.lblReportType.Text = "نوع گزارش";
            // 
            // cmbReportType
            // 
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbReportType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.Size = new System.Drawing.Size(150, 25);
            this.cmbReportType.SelectedIndexChanged += new System.EventHandler(this.cmbReportType_SelectedIndexChanged);
            // 
            // lblMember
            // 
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(59, 22);
            this.lblMember.Text = "نام عضو";
            // 
            // cmbClass
            // 
            this.cmbClass.DropDownHeight = 300;
            this.cmbClass.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbClass.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbClass.HighlightMatches = false;
            this.cmbClass.IntegralHeight = false;
            this.cmbClass.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new System.Drawing.Size(170, 25);
            // 
            // lblClass
            // 
            this.lblClass.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(50, 22);
            this.lblClass.Text = "کلاس";
            // 
            // cmbMember
            // 
            this.cmbMember.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbMember.Name = "cmbMember";
            this.cmbMember.Size = new System.Drawing.Size(170, 22);
            // 
            // lblCoach
            // 
            this.lblCoach.Name = "lblCoach";
            this.lblCoach.Size = new System.Drawing.Size(55, 22);
            this.lblCoach.Text = "مربی";
            // 
            // cmbCoach
            // 
            this.cmbCoach.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbCoach.Name = "cmbCoach";
            this.cmbCoach.Size = new System.Drawing.Size(170, 22);
            // 
            // PersonClassReportForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1162, 492);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PersonClassReportForm";
            this.Text = "ثبت نامی باشگاه";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
