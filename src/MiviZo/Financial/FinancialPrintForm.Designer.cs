namespace MiviZo.Financial
{
    partial class FinancialPrintForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiviZo.Financial.FinancialPrintForm));
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnPrintSetup = new System.Windows.Forms.ToolStripButton();
            this.tlsMain = new System.Windows.Forms.ToolStrip();
            this.tssPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmbPage = new System.Windows.Forms.ToolStripComboBox();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.tlsExtra = new System.Windows.Forms.ToolStrip();
            this.chbLanguage = new ValdaLor.Controls.ToolStripCheckBox();
            this.chbDescription = new ValdaLor.Controls.ToolStripCheckBox();
            this.chbUser = new ValdaLor.Controls.ToolStripCheckBox();
            this.chbDateTime = new ValdaLor.Controls.ToolStripCheckBox();
            this.chbCard = new ValdaLor.Controls.ToolStripCheckBox();
            this.webPrinter = new ValdaLor.Controls.PageBrowser();
            this.tlsMain.SuspendLayout();
            this.tlsExtra.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPreview
            // 
            this.btnPreview.Image = global::MiviZo.Properties.Resources.PrintPreview_16;
            this.btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(87, 22);
            this.btnPreview.Text = "پیش نمایش";
            this.btnPreview.ToolTipText = "نمایش صفحه جهت چاپ استاندارد";
            this.btnPreview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::MiviZo.Properties.Resources.Print_16;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(49, 22);
            this.btnPrint.Text = "چاپ";
            this.btnPrint.ToolTipText = "ارسال صفحه جهت چاپ";
            this.btnPrint.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrintSetup
            // 
            this.btnPrintSetup.Image = global::MiviZo.Properties.Resources.PrintSetup_16;
            this.btnPrintSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintSetup.Name = "btnPrintSetup";
            this.btnPrintSetup.Size = new System.Drawing.Size(101, 22);
            this.btnPrintSetup.Text = "تنظیمات چاپگر";
            this.btnPrintSetup.Click += new System.EventHandler(this.btnPretting_Setup);
            // 
            // tlsMain
            // 
            this.tlsMain.Font = new System.Drawing.Font("B Titr", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnPreview,
            this.btnPrintSetup,
            this.tssPrint,
            this.cmbPage,
            this.btnExport});
            this.tlsMain.Location = new System.Drawing.Point(0, 0);
            this.tlsMain.Name = "tlsMain";
            this.tlsMain.Size = new System.Drawing.Size(735, 25);
            this.tlsMain.TabIndex = 5;
            this.tlsMain.Text = "toolStrip2";
            // 
            // tssPrint
            // 
            this.tssPrint.Name = "tssPrint";
            this.tssPrint.Size = new System.Drawing.Size(6, 25);
            // 
            // cmbPage
            // 
            this.cmbPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbPage.Font = new System.Drawing.Font("B Lotus", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPage.Items.AddRange(new object[] {
            "A4",
            "A5"});
            this.cmbPage.Name = "cmbPage";
            this.cmbPage.Size = new System.Drawing.Size(100, 25);
            // 
            // btnExport
            // 
            this.btnExport.Image = global::MiviZo.Properties.Resources.Pdf_16;
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(92, 22);
            this.btnExport.Text = "صدور PDF";
            this.btnExport.ToolTipText = "تبدیل این فاکتور به فرمت قابل چاپ";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tlsExtra
            // 
            this.tlsExtra.Font = new System.Drawing.Font("B Lotus", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlsExtra.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chbLanguage,
            this.chbDescription,
            this.chbUser,
            this.chbDateTime,
            this.chbCard});
            this.tlsExtra.Location = new System.Drawing.Point(0, 25);
            this.tlsExtra.Name = "tlsExtra";
            this.tlsExtra.Size = new System.Drawing.Size(735, 25);
            this.tlsExtra.TabIndex = 6;
            this.tlsExtra.Text = "toolStrip3";
            // 
            // chbLanguage
            // 
            this.chbLanguage.BackColor = System.Drawing.Color.Transparent;
            this.chbLanguage.Checked = true;
            this.chbLanguage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLanguage.Font = new System.Drawing.Font("B Lotus", 9F);
            this.chbLanguage.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.chbLanguage.Name = "chbLanguage";
            this.chbLanguage.Size = new System.Drawing.Size(79, 22);
            this.chbLanguage.Text = "حروف فارسی";
            this.chbLanguage.CheckedChanged += new System.EventHandler(this.Load_ToolstripLanguage);
            // 
            // chbDescription
            // 
            this.chbDescription.BackColor = System.Drawing.Color.Transparent;
            this.chbDescription.Checked = true;
            this.chbDescription.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDescription.Font = new System.Drawing.Font("B Lotus", 9F);
            this.chbDescription.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.chbDescription.Name = "chbDescription";
            this.chbDescription.Size = new System.Drawing.Size(147, 22);
            this.chbDescription.Text = "توضیحات بانک / حساب";
            this.chbDescription.CheckedChanged += new System.EventHandler(this.Load_ToolstripLanguage);
            // 
            // chbUser
            // 
            this.chbUser.BackColor = System.Drawing.Color.Transparent;
            this.chbUser.Checked = false;
            this.chbUser.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chbUser.Font = new System.Drawing.Font("B Lotus", 9F);
            this.chbUser.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.chbUser.Name = "chbUser";
            this.chbUser.Size = new System.Drawing.Size(69, 22);
            this.chbUser.Text = "توضیحات";
            this.chbUser.CheckedChanged += new System.EventHandler(this.Load_ToolstripLanguage);
            // 
            // chbDateTime
            // 
            this.chbDateTime.BackColor = System.Drawing.Color.Transparent;
            this.chbDateTime.Checked = true;
            this.chbDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDateTime.Font = new System.Drawing.Font("B Lotus", 9F);
            this.chbDateTime.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.chbDateTime.Name = "chbDateTime";
            this.chbDateTime.Size = new System.Drawing.Size(88, 22);
            this.chbDateTime.Text = "تاریخ و ساعت";
            this.chbDateTime.CheckedChanged += new System.EventHandler(this.Load_ToolstripLanguage);
            // 
            // chbCard
            // 
            this.chbCard.BackColor = System.Drawing.Color.Transparent;
            this.chbCard.Checked = true;
            this.chbCard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCard.Font = new System.Drawing.Font("B Lotus", 9F);
            this.chbCard.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.chbCard.Name = "chbCard";
            this.chbCard.Size = new System.Drawing.Size(60, 22);
            this.chbCard.Text = "شماره کارت";
            this.chbCard.CheckedChanged += new System.EventHandler(this.Load_ToolstripLanguage);
            // 
            // webPrinter
            // 
            this.webPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webPrinter.Location = new System.Drawing.Point(0, 50);
            this.webPrinter.MinimumSize = new System.Drawing.Size(20, 20);
            this.webPrinter.Name = "webPrinter";
            this.webPrinter.Size = new System.Drawing.Size(735, 343);
            this.webPrinter.TabIndex = 7;
            // 
            // FinancialPrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 393);
            this.Controls.Add(this.webPrinter);
            this.Controls.Add(this.tlsExtra);
            this.Controls.Add(this.tlsMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FinancialPrintForm";
            this.Text = "FinancialPrintForm";
            this.Load += new System.EventHandler(this.Load_Form);
            this.tlsMain.ResumeLayout(false);
            this.tlsMain.PerformLayout();
            this.tlsExtra.ResumeLayout(false);
            this.tlsExtra.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
