/*
 * Builds a work-record report and shows it as an HTML receipt in the embedded browser. FillFilters
 * loads the people into a toolbar combo. Report then queries works using the chosen sorts, the
 * date range and the optional person. It adds only the checked columns of each work to DataExcel
 * and may append a totals row. getReportFilter writes the caption that describes the active
 * filters. Persons and cbPerson must keep the same order, because both methods look people up by
 * the combo's SelectedIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HtmlExport;
using ComboHelpers;
using Formatting;
using Resources2;
using ValdaLor.Controls;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Report
{
    public class WorkReportForm : ReportForm
    {
        /// <summary>
        /// People shown in cbPerson, in the same order as the combo's items.
        /// </summary>
        private List<Person> Persons;

        private IContainer components;
        private ToolStripLabel lblPerson;
        private ToolStrip toolStrip1;
        private EasyMultiColumnToolStripComboBox cbPerson;
        public WorkReportForm()
        {
            InitializeComponent();
            // The checked column list must exist before Init runs, so InitializeComponent comes
            // first.
            FillCheckedList(Text, Work.SortItems, 4, false, 0, false);
            Init(this);
        }

        protected override void FillFilters()
        {
            Persons = Person.GetList();
            // The combo is filled from the same list object that is stored in Persons, which keeps
            // the indexes aligned.
            ControlHelpers.FillPersonToolStripCombo(ref cbPerson, Persons);
        }

        protected override void btnReport_Click(object sender, EventArgs e)
        {
            Report();
        }

        private string getReportFilter()
        {
            // With no person selected (index -1), the person part is empty, but the status title
            // is still added to the caption.
            string filter1 = cbPerson.SelectedIndex < 0 ? "" : LanguageUtils.FilterTitlePerson + Persons[cbPerson.SelectedIndex].Name;
            string data = LanguageUtils.FilterTitleStatus + filter1;

            // Each date bound is added only when it has a value, so an open range leaves that
            // bound out.
            if (faDateFrom.Value.HasValue)
                data += LanguageUtils.DateFilterFrom + DateFormatter.ToPersianDigits(faDateFrom.Value.Value.KDateToStr());
            if (faDateTo.Value.HasValue)
                data += LanguageUtils.DateFilterTo + DateFormatter.ToPersianDigits(faDateTo.Value.Value.KDateToStr());

            return data;
        }

        private void Report()
        {
            if (!BeginReport()) return;

            // Totals row with three cells: a label, the summed duration and the holiday count.
            string[] row6 = new string[] { LanguageUtils.FilterHolidaysTotal, "", "" };
            int holidayCount = 0,
                totalDuration = 0;

            var list = Work.GetList(
                new SearchFilter()
                {
                    Sort1 = SelectedSort1.DBName,
                    SortAsc1 = Asc1,
                    Sort2 = SelectedSort2.DBName,
                    SortAsc2 = Asc2,
                    DateFrom = faDateFrom.Value,
                    DateTo = faDateTo.Value,
                    PersonID = cbPerson.SelectedIndex < 0 ? null : (int?)Persons[cbPerson.SelectedIndex].ID
                });
            int i = 0;
            foreach (var work in list)
            {
                i++;
                // The cells follow the order of chkListItems, so check item j selects row[j].
                string[] row = new string[]
                {
                    i.ToString(),
                    ControlHelpers.FormatDate(work.RegTime),
                    work.PersonInfo.Code,
                    work.PersonInfo.Name,
                    work.ClassName,
                    work.Date.KDateToStr(),
                    work.StartTime == null ? "" : work.StartTime.Value.GetTime(),
                    work.EndTime == null ? "" : work.EndTime.Value.GetTime(),
                    work.Duration == null ? "" : work.Duration.Value.GetTime(),
                    work.Holiday ? LanguageUtils.Yes : "",
                };
                // The checked cells are packed to the left. For example, if items 0, 3 and 8 are
                // checked, data becomes {number, name, duration}. HeadersExcel.Count must be at
                // least the number of checked items.
                string[] data = new string[HeadersExcel.Count];
                int pos = 0;
                for (int j = 0; j < chkListItems.Items.Count; j++)
                    if (chkListItems.GetItemChecked(j))
                    {
                        data[pos] = row[j];
                        pos++;
                    }
                DataExcel.Add(data);
                // A missing duration counts as zero in the total.
                totalDuration += work.Duration ?? 0;
                if (work.Holiday) holidayCount++;
            }
            // The totals row needs Count above 1 and at least two listed works. Otherwise it is
            // dropped.
            if (Count > 1 && i > 1)
            {
                // The last two check items match the duration and holiday cells of row.
                if (chkListItems.GetItemChecked(chkListItems.Items.Count - 2))
                    row6[1] = totalDuration.GetTime() + LanguageUtils.TotalIn + i + LanguageUtils.Workout;
                if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1))
                    row6[2] = holidayCount + LanguageUtils.Count;
                // If neither total column is shown, the row would carry only its label, so it is
                // removed.
                if (!chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && !chkListItems.GetItemChecked(chkListItems.Items.Count - 2))
                    row6 = null;
            }
            else
                row6 = null;
            // A null row6 is passed when there is no totals row.
            webBrowser1.DocumentText = ReceiptBuilder.BuildReceipt(getReportFilter(), HeadersExcel, DataExcel, row6, A4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkReportForm));
            toolStrip1 = new ToolStrip();
            lblPerson = new ToolStripLabel();
            cbPerson = new EasyMultiColumnToolStripComboBox();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupOperations.SuspendLayout();
            panel1.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Margin = new Padding(4, 5, 4, 5);
            splitContainer1.Size = new Size(896, 402);
            splitContainer1.SplitterWidth = 6;
            // 
            // groupOperations
            // 
            groupOperations.Margin = new Padding(2);
            groupOperations.Padding = new Padding(2);
            // 
            // chkListOperations
            // 
            chkListOperations.Location = new Point(2, 16);
            chkListOperations.Margin = new Padding(4, 5, 4, 5);
            chkListOperations.Size = new Size(216, 68);
            // 
            // chkListItems
            // 
            chkListItems.Margin = new Padding(6, 8, 6, 8);
            chkListItems.Size = new Size(220, 164);
            // 
            // panel1
            // 
            panel1.Controls.Add(toolStrip1);
            panel1.Margin = new Padding(4, 5, 4, 5);
            panel1.Size = new Size(670, 25);
            // 
            // toolStrip1
            // 
            toolStrip1.CanOverflow = false;
            toolStrip1.Items.AddRange(new ToolStripItem[] { lblPerson, cbPerson });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = StringTable.Lookup(1797080488 ^ 1797114826);
            toolStrip1.Size = new Size(670, 25);
            toolStrip1.TabIndex = 0;
            // 
            // lblPerson
            // 
            lblPerson.Font = new Font(StringTable.Lookup(746483386 ^ 746480380), 9f);
            lblPerson.Name = StringTable.Lookup(1508667372 ^ 1508217450);
            lblPerson.Size = new Size(63, 22);
            lblPerson.Text = StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -4193037);
            // 
            // cbPerson
            // 
            cbPerson.Font = new Font(StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016743001), 9f);
            cbPerson.Name = StringTable.Lookup(1994105257 ^ 1993449829);
            cbPerson.Size = new Size(170, 22);
            // 
            // WorkReportForm
            // 
            ActivateEnable = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(896, 402);
            Icon = (Icon)resources.GetObject(StringTable.Lookup(-2069325192 ^ -2069299278));
            Name = StringTable.Lookup(-1754510981 ^ -1754895847);
            Text = StringTable.Lookup(-1737614412 ^ -1737634090);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            groupOperations.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
