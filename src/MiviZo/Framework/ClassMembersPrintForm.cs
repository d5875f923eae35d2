/*
 * Builds a printable table of the people in one class and shows it as an HTML page in an embedded
 * browser, with toolbar actions to print, preview, set up the page, and export to PDF or Excel.
 * The constructor sorts the list and sets the toolbar's starting choices. Form_Load draws the
 * table once and only then attaches the combo-box change handlers, so those starting choices do
 * not trigger extra redraws. Every later change to a combo box or column checkbox calls ShowIt
 * again, which rebuilds the rendered page and the printData and titles lists that the Excel export
 * reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Tokens;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using PrintRendering;

namespace MiviZo.Framework
{
    #region ClassMembersPrintForm

    public class ClassMembersPrintForm : LocalForm
    {

        #region Field

        /// <summary>
        /// Sorted in place by person code in the constructor, so the caller's own list is reordered
        /// too.
        /// </summary>
        private readonly List<PersonClass> pcList;
        /// <summary>
        /// One string array per table row, data rows then empty rows, rebuilt by each ShowIt call;
        /// the Excel export writes these rows.
        /// </summary>
        private List<string[]> printData;
        /// <summary>
        /// Header texts of the current table, taken from the header row so the Excel columns line
        /// up with printData.
        /// </summary>
        private List<string> titles;
        private IContainer components;
        private ToolStripButton btnPreview;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPageSetup;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox cboPrintMode;
        private ToolStripButton btnPdf;
        private ToolStrip toolStrip3;
        private PageBrowser webBrowserControl;
        private ToolStripLabel labelDocType;
        private ToolStripComboBox comboBoxDocType;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox cboEmptyCount;
        protected ToolStripButton btnExcel;
        protected SaveFileDialog saveFileDialogExcel;
        private ToolStripLabel toolStripLabel5;
        private ToolStripComboBox cboEmptyRow;
        private ToolStrip toolStrip2;
        private ToolStripCheckBox cbCode;
        private ToolStripCheckBox cbMeli;
        private ToolStripCheckBox cbMobile;
        private ToolStripCheckBox tsTel;
        private ToolStripCheckBox cbDesc;

        #endregion



        #region ClassMembersPrintForm

        public ClassMembersPrintForm(List<PersonClass> pcList, PrintTypes mode)
        {
            // Designer setup must run first, because the lines below set SelectedIndex on combo
            // boxes it creates.
            InitializeComponent();
            ControlTools.SetFormFont(this);
            this.pcList = pcList;
            this.pcList.Sort((p1, p2) => p1.PersonInfo.Code.CompareTo(p2.PersonInfo.Code));
            // A5 selects index 1 and any other mode selects index 0, matching the A4/A5 item
            // order.
            cboPrintMode.SelectedIndex = mode == PrintTypes.A5 ? 1 : 0;
            comboBoxDocType.SelectedIndex = 1;
            cboEmptyCount.SelectedIndex = 1;
            cboEmptyRow.SelectedIndex = 0;
        }

        #endregion



        #region Form

        /// <summary>
        /// Handlers are attached after the first ShowIt, so setting SelectedIndex in the
        /// constructor never redraws before the form loads.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            ShowIt();

            cboPrintMode.SelectedIndexChanged += cboPrintMode_SelectedIndexChanged;

            webBrowserControl.PreviewKeyDown += (a, b) =>
            {
                // Escape does not return, but none of the Ctrl checks below can match it.
                if (b.KeyCode == Keys.Escape) Close();
                if (b.Control && b.KeyCode == Keys.P)
                {
                    webBrowserControl.ShowPrintDialog();
                    return;
                }

                if (b.Control && b.KeyCode == Keys.Q)
                {
                    webBrowserControl.ShowPrintPreviewDialog();
                    return;
                }

                if (b.Control && b.KeyCode == Keys.T) btnPdf_Click(a, b);
            };

            comboBoxDocType.SelectedIndexChanged += comboBoxDocType_SelectedIndexChanged;
            cboEmptyCount.SelectedIndexChanged += cboEmptyCount_SelectedIndexChanged;
            cboEmptyRow.SelectedIndexChanged += cboEmptyRow_SelectedIndexChanged;
        }

        #endregion



        #region ShowIt

        private void ShowIt()
        {
            // The combo's items start at 4, so index 1 gives 5 followed by the suffix. The result
            // becomes the caption of each blank header column.
            var comment = cboEmptyCount.SelectedIndex + 4 + "روزه";
            // Reads the first entry's class name, so pcList must hold at least one person.
            var cl = " سطح " + pcList[0].ClassInfo.Name;
            // Three fixed columns (row number, first name, last name) plus one blank column per
            // step of comboBoxDocType. For example, with the default index 1 and only cbCode
            // checked, this gives 4 + 1 = 5.
            var colCnt = comboBoxDocType.SelectedIndex + 3;
            colCnt += cbCode.Checked ? 1 : 0;
            colCnt += cbMobile.Checked ? 1 : 0;
            colCnt += cbMeli.Checked ? 1 : 0;
            colCnt += tsTel.Checked ? 1 : 0;
            colCnt += cbDesc.Checked ? 1 : 0;

            // r is the index of the row being filled in texts: 0 for the title, 1 for the header,
            // then one per data or empty row.
            var r = 0;
            var texts = new List<List<LabeledToken>>
            {
                new List<LabeledToken>()
            };
            // The title cell spans all colCnt columns, so colCnt must match the header cells added
            // below.
            texts[r++].Add(new LabeledToken(cl, CellKind.Title, colCnt));

            printData = new List<string[]>();
            texts.Add(new List<LabeledToken>());
            texts[r].Add(new LabeledToken("ردیف", CellKind.Header, 1, "لیست اسامی شرکت کنندگان"));
            texts[r].Add(new LabeledToken("نام", CellKind.Header, 1));
            texts[r].Add(new LabeledToken("نام خانوادگی", CellKind.Header, 1));
            if (cbCode.Checked) texts[r].Add(new LabeledToken(" کد سیستم", CellKind.Header, 1));
            if (cbMeli.Checked) texts[r].Add(new LabeledToken("کد ملی", CellKind.Header, 1));
            if (cbMobile.Checked) texts[r].Add(new LabeledToken("همراه", CellKind.Header, 1));
            if (tsTel.Checked) texts[r].Add(new LabeledToken("تلفن", CellKind.Header, 1));
            if (cbDesc.Checked) texts[r].Add(new LabeledToken("توضیحات", CellKind.Header, 1));
            // One unnamed header per blank column; each data row adds the same number of empty
            // strings below, so every row keeps colCnt cells.
            for (var i = 0; i < comboBoxDocType.SelectedIndex; i++)
            {
                texts[r].Add(new LabeledToken("", CellKind.Header, 1, comment));
            }
            titles = texts[r].ConvertAll(t => t.Text);

            var cnt = 0;
            foreach (var pc in pcList)
            {
                cnt++;
                var items = new List<string>
                {
                    cnt.ToString(),
                    pc.PersonInfo.FirstName,
                    pc.PersonInfo.LastName
                };

                if (cbCode.Checked) items.Add(pc.PersonInfo.Code);
                if (cbMeli.Checked) items.Add(pc.PersonInfo.NationalCode);
                if (cbMobile.Checked) items.Add(pc.PersonInfo.Mobile);
                if (tsTel.Checked) items.Add(pc.PersonInfo.Tel);
                if (cbDesc.Checked) items.Add(pc.PersonInfo.Desc);
                for (var i = 0; i < comboBoxDocType.SelectedIndex; i++) items.Add("");

                printData.Add(items.ToArray());
                texts.Add(new List<LabeledToken>());
                r++;
                foreach (var item in items) texts[r].Add(new LabeledToken(item, CellKind.Cell, 1));
            }

            // The row counter cnt keeps going, so empty rows are numbered after the last person.
            // Each empty row holds its number plus colCnt - 1 blanks.
            for (var i = 0; i < cboEmptyRow.SelectedIndex; i++)
            {
                cnt++;
                var items = new List<string>
                {
                    cnt.ToString()
                };

                for (var j = 0; j < colCnt - 1; j++) items.Add("");

                printData.Add(items.ToArray());
                texts.Add(new List<LabeledToken>());
                r++;
                foreach (var item in items) texts[r].Add(new LabeledToken(item, CellKind.Cell, 1));
            }

            // Setting DocumentText replaces the previous page; the paper size follows the current
            // print-mode choice.
            webBrowserControl.DocumentText =
                ReceiptPrinter.RenderReceipt(texts, cboPrintMode.SelectedIndex == 0 ? PrintTypes.A4 : PrintTypes.A5, 1);
        }

        #endregion



        #region btnPrint_Click

        private void btnPrint_Click(object sender, EventArgs e)
        {
            webBrowserControl.ShowPrintDialog();
        }

        #endregion
        #region btnPreview_Click

        private void btnPreview_Click(object sender, EventArgs e)
        {
            webBrowserControl.ShowPrintPreviewDialog();
        }

        #endregion
        #region btnPageSetup_Click

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            webBrowserControl.ShowPageSetupDialog();
        }

        #endregion



        #region cboPrintMode_SelectedIndexChanged

        private void cboPrintMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowIt();
        }

        #endregion



        #region btnPdf_Click

        private void btnPdf_Click(object sender, EventArgs e)
        {
            // An empty document shows a warning instead of exporting.
            if (webBrowserControl.DocumentText == "")
               MessageBoxFa.Show( "آموزشی برای چاپ وجود ندارد", "اخطار",
                    MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            else
                Utils.ExportPdf(webBrowserControl);
        }

        #endregion



        #region comboBoxDocType_SelectedIndexChanged

        private void comboBoxDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowIt();
        }

        #endregion
        #region cboEmptyCount_SelectedIndexChanged

        private void cboEmptyCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowIt();
        }

        #endregion
        #region btnExcel_Click

        /// <summary>
        /// Exports the titles and printData built by the most recent ShowIt, so the file matches
        /// what is on screen.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (saveFileDialogExcel.ShowDialog() == DialogResult.OK)
                Utils.ExportExcel(saveFileDialogExcel.FileName, titles, printData);
        }

        #endregion
        #region cbRemark_CheckedChanged

        /// <summary>
        /// All five column checkboxes share this handler, wired in InitializeComponent, so toggling
        /// any of them rebuilds the table with that column added or removed.
        /// </summary>
        private void cbRemark_CheckedChanged(object sender, EventArgs e)
        {
            ShowIt();
        }

        #endregion



        #region cboEmptyRow_SelectedIndexChanged

        private void cboEmptyRow_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowIt();
        }

        #endregion



        #region Compnent Designer

        /// <summary>
        /// Disposes the designer's component container, when one exists, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }



        #region InitializeComponent

        /// <summary>
        /// Creates and lays out the toolbars and the browser control. The checkboxes get their
        /// starting Checked values before their CheckedChanged handlers are attached, so setup
        /// triggers no redraw.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ClassMembersPrintForm));
            btnPreview = new ToolStripButton();
            btnPrint = new ToolStripButton();
            btnPageSetup = new ToolStripButton();
            toolStrip1 = new ToolStrip();
            cboPrintMode = new ToolStripComboBox();
            toolStripSeparator1 = new ToolStripSeparator();
            btnExcel = new ToolStripButton();
            btnPdf = new ToolStripButton();
            toolStrip3 = new ToolStrip();
            labelDocType = new ToolStripLabel();
            comboBoxDocType = new ToolStripComboBox();
            toolStripLabel3 = new ToolStripLabel();
            cboEmptyCount = new ToolStripComboBox();
            toolStripLabel5 = new ToolStripLabel();
            cboEmptyRow = new ToolStripComboBox();
            webBrowserControl = new PageBrowser();
            saveFileDialogExcel = new SaveFileDialog();
            toolStrip2 = new ToolStrip();
            cbCode = new ToolStripCheckBox();
            cbMeli = new ToolStripCheckBox();
            cbMobile = new ToolStripCheckBox();
            tsTel = new ToolStripCheckBox();
            cbDesc = new ToolStripCheckBox();
            toolStrip1.SuspendLayout();
            toolStrip3.SuspendLayout();
            toolStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // btnPreview
            // 
            btnPreview.Image =  Properties.Resources.PrintPreview_16;
            btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPreview.Name = "btnPreview";
            btnPreview.Size = new Size(87, 22);
            btnPreview.Text = "پیش نمایش";
            btnPreview.ToolTipText = "پیش نمایش چاپ (Ctrl+Q)";
            btnPreview.Click += new EventHandler(btnPreview_Click);
            // 
            // btnPrint
            // 
            btnPrint.Image =  Properties.Resources.Print_16;
            btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(49, 22);
            btnPrint.Text = "چاپ";
            btnPrint.ToolTipText = "چاپ (Ctrl+P)";
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // btnPageSetup
            // 
            btnPageSetup.Image =  Properties.Resources.PrintSetup_16;
            btnPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPageSetup.Name = "btnPageSetup";
            btnPageSetup.Size = new Size(101, 22);
            btnPageSetup.Text = "تنظیم صفحه";
            btnPageSetup.Click += new EventHandler(btnPageSetup_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new System.Drawing.Font("B Titr", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnPrint, btnPreview, btnPageSetup, cboPrintMode, toolStripSeparator1, btnExcel, btnPdf });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(784, 25);
            toolStrip1.TabIndex = 5;
            toolStrip1.Text = "toolStrip1";
            // 
            // cboPrintMode
            // 
            cboPrintMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPrintMode.FlatStyle = FlatStyle.Flat;
            cboPrintMode.Font = new System.Drawing.Font("B Titr", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboPrintMode.Items.AddRange(new object[] { "A4", "A5" });
            cboPrintMode.Name = "cboPrintMode";
            cboPrintMode.Size = new Size(100, 25);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Margin = new Padding(5, 0, 5, 0);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btnExcel
            // 
            btnExcel.Image =  Properties.Resources.Excel_16;
            btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnExcel.Name = "btnExcel";
            btnExcel.Size = new Size(102, 22);
            btnExcel.Text = "خروجی اکسل";
            btnExcel.ToolTipText = "ایجاد خروجی از فرم در محبط اکسل";
            btnExcel.Click += new EventHandler(btnExcel_Click);
            // 
            // btnPdf
            // 
            btnPdf.Image =  Properties.Resources.Pdf_16;
            btnPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPdf.Name = "btnPdf";
            btnPdf.Size = new Size(92, 22);
            btnPdf.Text = "خروجی Pdf";
            btnPdf.ToolTipText = "ایجاد خروجی از فرم در فایل Pdf (Ctrl+T)";
            btnPdf.Click += new EventHandler(btnPdf_Click);
            // 
            // toolStrip3
            // 
            toolStrip3.Font = new System.Drawing.Font("B Titr", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip3.Items.AddRange(new ToolStripItem[] { labelDocType, comboBoxDocType, toolStripLabel3, cboEmptyCount, toolStripLabel5, cboEmptyRow });
            toolStrip3.Location = new Point(0, 25);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new Size(784, 25);
            toolStrip3.TabIndex = 6;
            toolStrip3.Text = "toolStrip3";
            // 
            // labelDocType
            // 
            labelDocType.Name = "labelDocType";
            labelDocType.Size = new Size(126, 22);
            labelDocType.Text = "مدت آموزش دیده اند";
            // 
            // comboBoxDocType
            // 
            comboBoxDocType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDocType.FlatStyle = FlatStyle.Flat;
            comboBoxDocType.Font = new System.Drawing.Font("B Titr", 9F);
            comboBoxDocType.Items.AddRange(new object[] {
                    "0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
                    "10", "11", "12", "13", "14", "15", "16", "17", "18", "19",
                    "20", "21", "22", "23", "24", "25", "26", "27", "28", "29",
                    "30", "31"});
            comboBoxDocType.Name = "comboBoxDocType";
            comboBoxDocType.Size = new Size(100, 25);
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Margin = new Padding(0, 1, 5, 2);
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Size = new Size(127, 22);
            toolStripLabel3.Text = "ردیف آخر جدول عمومی";
            // 
            // cboEmptyCount
            // 
            cboEmptyCount.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEmptyCount.FlatStyle = FlatStyle.Flat;
            cboEmptyCount.Font = new System.Drawing.Font("B Titr", 9F);
            cboEmptyCount.Items.AddRange(new object[] { "4 روزه", "5 روزه", "6 روزه", "7 روزه", "8 روزه", "9 روزه", "10 روزه" });
            cboEmptyCount.Name = "cboEmptyCount";
            cboEmptyCount.Size = new Size(100, 25);
            // 
            // toolStripLabel5
            // 
            toolStripLabel5.Name = "toolStripLabel5";
            toolStripLabel5.Size = new Size(118, 22);
            toolStripLabel5.Text = "ردیف خالی در جدول";
            // 
            // cboEmptyRow
            // 
            cboEmptyRow.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEmptyRow.FlatStyle = FlatStyle.Flat;
            cboEmptyRow.Font = new System.Drawing.Font("B Titr", 9F);
            cboEmptyRow.Items.AddRange(new object[] {
                    "0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
                    "10", "11", "12", "13", "14", "15", "16", "17", "18", "19",
                    "20", "21", "22", "23", "24", "25", "26", "27", "29", "30"});
            cboEmptyRow.Name = "cboEmptyRow";
            cboEmptyRow.Size = new Size(100, 25);
            // 
            // webBrowserControl
            // 
            webBrowserControl.Dock = DockStyle.Fill;
            webBrowserControl.Location = new Point(0, 50);
            webBrowserControl.MinimumSize = new Size(20, 20);
            webBrowserControl.Name = "webBrowserControl";
            webBrowserControl.Size = new Size(784, 411);
            webBrowserControl.TabIndex = 7;
            // 
            // saveFileDialogExcel
            // 
            saveFileDialogExcel.FileName = "saveFileDialog1";
            saveFileDialogExcel.Filter = "Excel Files|*.xls| GIF Images|*.gif";
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[] { cbCode, cbMeli, cbMobile, tsTel, cbDesc });
            toolStrip2.Location = new Point(0, 50);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(784, 25);
            toolStrip2.TabIndex = 8;
            toolStrip2.Text = "toolStrip2";
            // 
            // cbCode
            // 
            cbCode.BackColor = Color.Transparent;
            cbCode.Checked = true;
            cbCode.CheckState = CheckState.Checked;
            cbCode.Font = new System.Drawing.Font("B Titr", 9F);
            cbCode.Name = "cbCode";
            cbCode.Size = new Size(78, 22);
            cbCode.Text = " کد سیستم";
            cbCode.CheckedChanged += cbRemark_CheckedChanged;
            // 
            // cbMeli
            // 
            cbMeli.BackColor = Color.Transparent;
            cbMeli.Checked = false;
            cbMeli.CheckState = CheckState.Unchecked;
            cbMeli.Font = new System.Drawing.Font("B Titr", 9F);
            cbMeli.Margin = new Padding(0, 1, 5, 2);
            cbMeli.Name = "cbMeli";
            cbMeli.Size = new Size(65, 22);
            cbMeli.Text = "کد ملی";
            cbMeli.CheckedChanged += cbRemark_CheckedChanged;
            // 
            // cbMobile
            // 
            cbMobile.BackColor = Color.Transparent;
            cbMobile.Checked = false;
            cbMobile.CheckState = CheckState.Unchecked;
            cbMobile.Font = new System.Drawing.Font("B Titr", 9F);
            cbMobile.Margin = new Padding(0, 1, 5, 2);
            cbMobile.Name = "cbMobile";
            cbMobile.Size = new Size(56, 22);
            cbMobile.Text = "همراه";
            cbMobile.CheckedChanged += cbRemark_CheckedChanged;
            // 
            // tsTel
            // 
            tsTel.BackColor = Color.Transparent;
            tsTel.Checked = false;
            tsTel.CheckState = CheckState.Unchecked;
            tsTel.Font = new System.Drawing.Font("B Titr", 9F);
            tsTel.Margin = new Padding(0, 1, 5, 2);
            tsTel.Name = "tsTel";
            tsTel.Size = new Size(48, 22);
            tsTel.Text = "تلفن";
            tsTel.CheckedChanged += cbRemark_CheckedChanged;
            // 
            // cbDesc
            // 
            cbDesc.BackColor = Color.Transparent;
            cbDesc.Checked = false;
            cbDesc.CheckState = CheckState.Unchecked;
            cbDesc.Font = new System.Drawing.Font("B Titr", 9F);
            cbDesc.Margin = new Padding(0, 1, 5, 2);
            cbDesc.Name = "cbDesc";
            cbDesc.Size = new Size(69, 22);
            cbDesc.Text = "توضیحات";
            cbDesc.CheckedChanged += cbRemark_CheckedChanged;
            // 
            // ClassMembersPrintForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 461);
            Controls.Add(toolStrip2);
            Controls.Add(webBrowserControl);
            Controls.Add(toolStrip3);
            Controls.Add(toolStrip1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "ClassMembersPrintForm";
            Text = "چاپ لیست نام شرکت کنندگان در دوره های آموزشی";
            Load += Form_Load;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion



        #endregion

    }

    #endregion

}
