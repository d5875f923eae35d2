using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComboHelpers;
using Formatting;
using HtmlExport;
using MiviZo;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;

namespace ValdaLor.Forms
{
    /// <summary>
    /// The base of the report forms: a date range and the subclass's filters (panel1) above, the
    /// report's columns (a row number and one per sort item), its two sort levels and its paper
    /// beside, and the page in webBrowser1. BeginReport reads the choices: HeadersExcel holds
    /// the ticked columns' captions, and the subclass adds one DataExcel row per record, which
    /// the Excel button writes out.
    /// </summary>
    public class ReportForm : LocalForm
    {
        protected ToolStrip tsReport;
        protected ToolStripButton btnReport;
        protected ToolStripButton btnPrint;
        protected ToolStripButton btnPreview;
        protected ToolStripButton btnExcel;
        protected ToolStripButton btnPdf;
        protected SaveFileDialog saveFileDialogExcel;
        protected FlowLayoutPanel pnlDate;
        protected Label lblDateFrom;
        protected Label lblDateTo;
        protected EasyDateTime faDateFrom;
        protected EasyDateTime faDateTo;
        protected Panel panel1;
        protected SplitContainer splitContainer1;
        protected CheckedListBox chkListItems;
        protected ComboBox cmbSort1;
        protected ComboBox cmbSort2;
        protected CheckBox chkAsc1;
        protected CheckBox chkAsc2;
        protected GroupBox groupOperations;
        protected CheckedListBox chkListOperations;
        protected PageBrowser webBrowser1;

        protected ToolStrip tsFilter;
        protected List<Person> Persons;
        protected EasyMultiColumnToolStripComboBox cbPerson;

        protected List<string> HeadersExcel = new List<string>();
        protected List<string[]> DataExcel = new List<string[]>();
        protected string[] Totals;

        public ReportForm()
        {
            btnReport = new ToolStripButton("گزارش");
            btnPrint = new ToolStripButton("چاپ");
            btnPreview = new ToolStripButton("پیش نمایش");
            btnExcel = new ToolStripButton("اکسل");
            btnPdf = new ToolStripButton("PDF");
            tsReport = new ToolStrip();
            tsReport.Items.AddRange(new ToolStripItem[] { btnReport, btnPrint, btnPreview, btnExcel, btnPdf });
            saveFileDialogExcel = new SaveFileDialog { Filter = "Excel|*.xlsx", DefaultExt = "xlsx" };
            lblDateFrom = new Label { Text = "از تاریخ :", AutoSize = true, Margin = new Padding(3, 7, 3, 0) };
            lblDateTo = new Label { Text = "تا تاریخ :", AutoSize = true, Margin = new Padding(3, 7, 3, 0) };
            faDateFrom = new EasyDateTime { Width = 90, Name = "faDateFrom" };
            faDateTo = new EasyDateTime { Width = 90, Name = "faDateTo" };
            pnlDate = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            pnlDate.Controls.AddRange(new Control[] { lblDateFrom, faDateFrom, lblDateTo, faDateTo });
            panel1 = new Panel { Dock = DockStyle.Top, Height = 25 };
            chkListItems = new CheckedListBox { CheckOnClick = true, Size = new Size(220, 164) };
            cmbSort1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            cmbSort2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            chkAsc1 = new CheckBox { Text = "صعودی", AutoSize = true };
            chkAsc2 = new CheckBox { Text = "صعودی", AutoSize = true };
            chkListOperations = new CheckedListBox { CheckOnClick = true, Location = new Point(2, 16), Size = new Size(216, 68) };
            chkListOperations.Items.Add("کاغذ A4", true);
            groupOperations = new GroupBox { Text = "چاپ", Size = new Size(222, 90) };
            groupOperations.Controls.Add(chkListOperations);
            FlowLayoutPanel settings = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            settings.Controls.AddRange(new Control[] { new Label { Text = "ستون ها", AutoSize = true }, chkListItems, new Label { Text = "مرتب سازی", AutoSize = true }, cmbSort1, chkAsc1, cmbSort2, chkAsc2, groupOperations });
            webBrowser1 = new PageBrowser { Dock = DockStyle.Fill };
            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            splitContainer1.Panel1.Controls.Add(settings);
            splitContainer1.Panel2.Controls.Add(webBrowser1);
            Controls.Add(splitContainer1);
            Controls.Add(panel1);
            Controls.Add(pnlDate);
            Controls.Add(tsReport);
        }

        /// <summary>
        /// Kept from the designer; a report is built only when asked for.
        /// </summary>
        public bool ActivateEnable { get; set; }

        /// <summary>
        /// The number of columns the report shows.
        /// </summary>
        protected int Count { get; private set; }
        protected bool A4 { get; private set; }
        protected SortItem SelectedSort1 { get { return (SortItem)cmbSort1.SelectedItem; } }
        protected SortItem SelectedSort2 { get { return (SortItem)cmbSort2.SelectedItem; } }
        protected bool Asc1 { get { return chkAsc1.Checked; } }
        protected bool Asc2 { get { return chkAsc2.Checked; } }

        /// <summary>
        /// Names the report, gives it its size, lists its columns and sort levels
        /// (FillCheckedList under its name) and starts it (Init).
        /// </summary>
        protected void InitReport(string name, string text, SortItem[] columns, int sort1, bool asc1, int sort2, bool asc2)
        {
            Name = name;
            Text = text;
            ClientSize = new Size(896, 402);
            FillCheckedList(name, columns, sort1, asc1, sort2, asc2);
            Init(this);
        }

        protected void Init(Form form)
        {
            form.KeyPreview = true;
            btnReport.Click += btnReport_Click;
            btnPrint.Click += (s, e) => webBrowser1.ShowPrintDialog();
            btnPreview.Click += (s, e) => webBrowser1.ShowPrintPreviewDialog();
            btnPdf.Click += (s, e) => Utils.ExportPdf(webBrowser1);
            btnExcel.Click += btnExcel_Click;
            FillFilters();
        }

        /// <summary>
        /// Lists the report's columns (a row number, then one per sort item, all ticked) and its
        /// sort levels, the defaults given; a sort saved under the report's name, and its column
        /// choice, replace them.
        /// </summary>
        protected void FillCheckedList(string formName, SortItem[] items, int sort1, bool asc1, int sort2, bool asc2)
        {
            chkListItems.Items.Clear();
            chkListItems.Items.Add("ردیف", true);
            cmbSort1.Items.Clear();
            cmbSort2.Items.Clear();
            foreach (SortItem item in items)
            {
                chkListItems.Items.Add(item.FaName, true);
                cmbSort1.Items.Add(item);
                cmbSort2.Items.Add(item);
            }
            cmbSort1.SelectedIndex = sort1;
            cmbSort2.SelectedIndex = sort2;
            chkAsc1.Checked = asc1;
            chkAsc2.Checked = asc2;
            CustomSort saved = CustomSort.Get(formName);
            if (saved != null)
            {
                cmbSort1.SelectedItem = items.FirstOrDefault(x => x.DBName == saved.Level1Name) ?? cmbSort1.SelectedItem;
                cmbSort2.SelectedItem = items.FirstOrDefault(x => x.DBName == saved.Level2Name) ?? cmbSort2.SelectedItem;
                chkAsc1.Checked = saved.Level1Asc;
                chkAsc2.Checked = saved.Level2Asc;
                if (saved.UseCustomShow)
                {
                    List<string> shown = CustomShow.GetList(formName).Select(x => x.ColumnNameFa).ToList();
                    for (int i = 1; i < chkListItems.Items.Count; i++)
                    {
                        chkListItems.SetItemChecked(i, shown.Contains(chkListItems.Items[i].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Starts a report: takes the ticked columns as its headers and empties its rows; with no
        /// column ticked it says so and the report is not made.
        /// </summary>
        protected bool BeginReport()
        {
            HeadersExcel.Clear();
            DataExcel.Clear();
            foreach (object item in chkListItems.CheckedItems)
            {
                HeadersExcel.Add(item.ToString());
            }
            Count = HeadersExcel.Count;
            A4 = chkListOperations.GetItemChecked(0);
            if (Count == 0)
            {
                MessageBoxFa.Show("هیچ ستونی برای گزارش انتخاب نشده است", "گزارش", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }

        protected virtual void FillFilters()
        {
        }

        /// <summary>
        /// Puts a labelled filter on the strip above the report.
        /// </summary>
        protected T AddFilter<T>(string caption, T item) where T : ToolStripItem
        {
            if (tsFilter == null)
            {
                tsFilter = new ToolStrip { CanOverflow = false, Dock = DockStyle.Fill };
                panel1.Controls.Add(tsFilter);
            }
            tsFilter.Items.Add(new ToolStripLabel(caption));
            tsFilter.Items.Add(item);
            return item;
        }

        /// <summary>
        /// A list filter filled with the entities given; nothing chosen means all of them.
        /// </summary>
        protected ToolStripComboBox AddFilter<T>(string caption, List<T> items)
        {
            ToolStripComboBox combo = AddFilter(caption, new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            ControlHelpers.FillEntityToolStripCombo(items, ref combo);
            return combo;
        }

        /// <summary>
        /// The member filter, filled with every person.
        /// </summary>
        protected void AddPersonFilter()
        {
            cbPerson = AddFilter("عضو :", new EasyMultiColumnToolStripComboBox { Size = new Size(170, 22) });
            Persons = Person.GetList();
            ControlHelpers.FillPersonToolStripCombo(ref cbPerson, Persons);
        }

        /// <summary>
        /// The edition whose sales a report reads (Bronze, Silver, Gold, Club, Academy, GameClub),
        /// the running one chosen.
        /// </summary>
        protected ToolStripComboBox AddEditionFilter()
        {
            ToolStripComboBox combo = AddFilter("نسخه :", new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            combo.Items.AddRange(new object[] { "برنزی", "نقره ای", "طلایی", "باشگاه", "آموزشگاه", "گیم نت" });
            Constants.Softwares software = App.Config.ClubConfiguration.SelectedSoftware;
            combo.SelectedIndex = software == Constants.Softwares.Academy ? 4 : software == Constants.Softwares.GameClub ? 5 : 3;
            return combo;
        }

        protected int? SelectedPersonId
        {
            get { return cbPerson == null || cbPerson.ComboBox.SelectedIndex < 0 ? null : (int?)Persons[cbPerson.ComboBox.SelectedIndex].ID; }
        }

        protected static int? SelectedId(ToolStripComboBox combo)
        {
            return combo.SelectedItem == null ? null : (int?)((IEntity)combo.SelectedItem).ID;
        }

        /// <summary>
        /// The chosen sort levels and date range, which each report's list takes.
        /// </summary>
        protected SearchFilter NewFilter()
        {
            return new SearchFilter
            {
                Sort1 = SelectedSort1.DBName,
                SortAsc1 = Asc1,
                Sort2 = SelectedSort2.DBName,
                SortAsc2 = Asc2,
                DateFrom = faDateFrom.Value,
                DateTo = faDateTo.Value,
                PersonID = SelectedPersonId
            };
        }

        /// <summary>
        /// Adds one record to the report: of its cells, one per column of the list, the ticked
        /// columns' cells in order.
        /// </summary>
        protected void AddRow(params string[] row)
        {
            List<string> data = new List<string>();
            for (int j = 0; j < chkListItems.Items.Count; j++)
            {
                if (chkListItems.GetItemChecked(j))
                {
                    data.Add(row[j]);
                }
            }
            DataExcel.Add(data.ToArray());
        }

        /// <summary>
        /// The totals row under the last columns, when there are rows and more columns than sums;
        /// a sum whose column is not ticked is left out.
        /// </summary>
        protected string[] TotalsRow(params double[] sums)
        {
            if (DataExcel.Count == 0 || sums.Length == 0 || Count <= sums.Length)
            {
                return null;
            }
            string[] row = new string[sums.Length + 1];
            row[0] = "جمع";
            for (int i = 0; i < sums.Length; i++)
            {
                row[i + 1] = chkListItems.GetItemChecked(chkListItems.Items.Count - sums.Length + i) ? Utils.ToNumberString(sums[i], true) : "";
            }
            return row;
        }

        /// <summary>
        /// Hands the rows, and the totals row of the sums given, to the page.
        /// </summary>
        protected void ShowReport(params double[] sums)
        {
            Totals = TotalsRow(sums);
            webBrowser1.DocumentText = ReceiptBuilder.BuildReceipt(ReportTitle(), HeadersExcel, DataExcel, Totals, A4);
        }

        /// <summary>
        /// Makes a report (after BeginReport) of the rows read with the filter chosen: one record
        /// a row, its number and then its cells, and the totals row of the sums given.
        /// </summary>
        protected void MakeReport<T>(Func<SearchFilter, IEnumerable<T>> read, Func<T, string[]> cells, params Func<T, double>[] sums)
        {
            if (!BeginReport())
            {
                return;
            }
            List<T> rows = read(NewFilter()).ToList();
            foreach (T row in rows)
            {
                AddRow(new[] { (DataExcel.Count + 1).ToString() }.Concat(cells(row)).ToArray());
            }
            ShowReport(sums.Select(sum => rows.Sum(sum)).ToArray());
        }

        /// <summary>
        /// The report's title: its name and the date range chosen.
        /// </summary>
        protected string ReportTitle()
        {
            string title = "گزارش " + Text;
            if (faDateFrom.Value.HasValue)
            {
                title += " - از تاریخ : " + DateFormatter.ToPersianDigits(DateFormatter.Convert(faDateFrom.Value.Value));
            }
            if (faDateTo.Value.HasValue)
            {
                title += " - تا تاریخ : " + DateFormatter.ToPersianDigits(DateFormatter.Convert(faDateTo.Value.Value));
            }
            return title;
        }

        protected virtual void btnReport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the last report's rows to an Excel file the user names.
        /// </summary>
        protected virtual void btnExcel_Click(object sender, EventArgs e)
        {
            if (DataExcel.Count == 0)
            {
                MessageBoxFa.Show("ابتدا گزارش را تهیه کنید", "اکسل", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (saveFileDialogExcel.ShowDialog() == DialogResult.OK)
            {
                Utils.ExportExcel(saveFileDialogExcel.FileName, HeadersExcel, DataExcel);
            }
        }
    }
}
