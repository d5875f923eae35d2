namespace MiviZo.Framework
{
    partial class PersonListForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.tsPerson = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnDisable = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnCardEn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcel = new System.Windows.Forms.ToolStripButton();
            this.btnCreateReminderCode = new System.Windows.Forms.ToolStripButton();
            this.btnReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSMS = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBD = new System.Windows.Forms.ToolStripButton();
            this.lblBG = new System.Windows.Forms.ToolStripLabel();
            this.tsFilter = new System.Windows.Forms.ToolStrip();
            this.lblPersonGroup = new System.Windows.Forms.ToolStripLabel();
            this.copPersonGroup = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.copYear = new System.Windows.Forms.ToolStripLabel();
            this.cmbYear = new System.Windows.Forms.ToolStripComboBox();
            this.olvColumn1 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn2 = new ValdaLor.Controls.OLVColumn();
            this.hFirstName = new ValdaLor.Controls.OLVColumn();
            this.olvColumn3 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn4 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn5 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn6 = new ValdaLor.Controls.OLVColumn();
            this.hSMSCount = new ValdaLor.Controls.OLVColumn();
            this.hIsBirthday = new ValdaLor.Controls.OLVColumn();
            this.hMatrKeeper = new ValdaLor.Controls.OLVColumn();
            this.hAddress = new ValdaLor.Controls.OLVColumn();
            this.olvColumn7 = new ValdaLor.Controls.OLVColumn();
            this.hPhoneNumber = new ValdaLor.Controls.OLVColumn();
            this.olvColumn8 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn9 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn10 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn11 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn12 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn13 = new ValdaLor.Controls.OLVColumn();
            this.hEmail = new ValdaLor.Controls.OLVColumn();
            this.hRegisterHDate = new ValdaLor.Controls.OLVColumn();
            this.olvColumn14 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn15 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn16 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn17 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn18 = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.tsPerson.SuspendLayout();
            this.tsFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.tsFilter);
            this.panel1.Controls.Add(this.tsPerson);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(1108, 94);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(5, 379);
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.olvColumn1);
            this.listView1.AllColumns.Add(this.olvColumn2);
            this.listView1.AllColumns.Add(this.hFirstName);
            this.listView1.AllColumns.Add(this.olvColumn18);
            this.listView1.AllColumns.Add(this.olvColumn3);
            this.listView1.AllColumns.Add(this.olvColumn4);
            this.listView1.AllColumns.Add(this.olvColumn5);
            this.listView1.AllColumns.Add(this.olvColumn6);
            this.listView1.AllColumns.Add(this.hSMSCount);
            this.listView1.AllColumns.Add(this.hIsBirthday);
            this.listView1.AllColumns.Add(this.hMatrKeeper);
            this.listView1.AllColumns.Add(this.hAddress);
            this.listView1.AllColumns.Add(this.olvColumn7);
            this.listView1.AllColumns.Add(this.hPhoneNumber);
            this.listView1.AllColumns.Add(this.olvColumn8);
            this.listView1.AllColumns.Add(this.olvColumn9);
            this.listView1.AllColumns.Add(this.olvColumn10);
            this.listView1.AllColumns.Add(this.olvColumn11);
            this.listView1.AllColumns.Add(this.olvColumn12);
            this.listView1.AllColumns.Add(this.olvColumn13);
            this.listView1.AllColumns.Add(this.hEmail);
            this.listView1.AllColumns.Add(this.hRegisterHDate);
            this.listView1.AllColumns.Add(this.olvColumn14);
            this.listView1.AllColumns.Add(this.olvColumn15);
            this.listView1.AllColumns.Add(this.olvColumn16);
            this.listView1.AllColumns.Add(this.olvColumn17);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.hFirstName,
            this.olvColumn18,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.hSMSCount,
            this.hIsBirthday,
            this.hMatrKeeper,
            this.hAddress,
            this.olvColumn7,
            this.hPhoneNumber,
            this.olvColumn8,
            this.olvColumn9,
            this.olvColumn10,
            this.olvColumn11,
            this.olvColumn12,
            this.olvColumn13,
            this.hEmail,
            this.hRegisterHDate,
            this.olvColumn14,
            this.olvColumn15,
            this.olvColumn16,
            this.olvColumn17});
            this.listView1.HeaderUsesThemes = true;
            this.listView1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listView1.Size = new System.Drawing.Size(1108, 238);
            this.listView1.FormatRow += new System.EventHandler<ValdaLor.Controls.FormatRowEventArgs>(this.NameCell);
            // 
            // tsPerson
            // 
            this.tsPerson.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsPerson.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsPerson.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnDisable,
            this.btnCopy,
            this.toolStripSeparator1,
            this.btnPrint,
            this.btnCardEn,
            this.toolStripSeparator2,
            this.btnExcel,
            this.btnCreateReminderCode,
            this.btnReport,
            this.toolStripSeparator3,
            this.btnSMS,
            this.toolStripSeparator4,
            this.btnBD,
            this.lblBG});
            this.tsPerson.Location = new System.Drawing.Point(0, 0);
            this.tsPerson.Name = "tsPerson";
            this.tsPerson.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.tsPerson.Size = new System.Drawing.Size(1108, 69);
            this.tsPerson.TabIndex = 0;
            this.tsPerson.Text = "tsPerson";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::MiviZo.Properties.Resources.PersonAdd_48;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(52, 66);
            this.btnAdd.Text = "Add";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::MiviZo.Properties.Resources.PersonEdit_48;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(52, 66);
            this.btnEdit.Text = "Edit";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::MiviZo.Properties.Resources.PersonDelete_48;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 66);
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDisable
            // 
            this.btnDisable.Enabled = false;
            this.btnDisable.Image = global::MiviZo.Properties.Resources.PersonDisable_48;
            this.btnDisable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.Size = new System.Drawing.Size(86, 66);
            this.btnDisable.Text = "Enable/Disable";
            this.btnDisable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDisable.ToolTipText = "Enable/Disable";
            this.btnDisable.Click += new System.EventHandler(this.btnDisable_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Image = global::MiviZo.Properties.Resources.PersonCopy_48;
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(52, 66);
            this.btnCopy.Text = "Copy";
            this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopy.ToolTipText = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Image = global::MiviZo.Properties.Resources.PersonPrint_48;
            this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(115, 66);
            this.btnPrint.Text = "Card";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrint.ToolTipText = "Card";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCardEn
            // 
            this.btnCardEn.Enabled = false;
            this.btnCardEn.Image = global::MiviZo.Properties.Resources.PersonPrint_48;
            this.btnCardEn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCardEn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCardEn.Name = "btnCardEn";
            this.btnCardEn.Size = new System.Drawing.Size(123, 66);
            this.btnCardEn.Text = "Card (EN)";
            this.btnCardEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCardEn.ToolTipText = "Card (EN)";
            this.btnCardEn.Visible = false;
            this.btnCardEn.Click += new System.EventHandler(this.btnCardEn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 69);
            this.toolStripSeparator2.Visible = false;
            // 
            // btnExcel
            // 
            this.btnExcel.Image = global::MiviZo.Properties.Resources.PersonExcel_48;
            this.btnExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(77, 66);
            this.btnExcel.Text = "Excel";
            this.btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcel.ToolTipText = "Excel";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnCreateReminderCode
            // 
            this.btnCreateReminderCode.Image = global::MiviZo.Properties.Resources.PersonEdit_48;
            this.btnCreateReminderCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCreateReminderCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateReminderCode.Name = "btnCreateReminderCode";
            this.btnCreateReminderCode.Size = new System.Drawing.Size(114, 66);
            this.btnCreateReminderCode.Text = "Auto code";
            this.btnCreateReminderCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCreateReminderCode.ToolTipText = "Auto code";
            this.btnCreateReminderCode.Click += new System.EventHandler(this.btnCreateAutoCode_Click);
            // 
            // btnReport
            // 
            this.btnReport.Enabled = false;
            this.btnReport.Image = global::MiviZo.Properties.Resources.PersonReport_48;
            this.btnReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(60, 66);
            this.btnReport.Text = "Report";
            this.btnReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReport.ToolTipText = "Report";
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 69);
            // 
            // btnSMS
            // 
            this.btnSMS.Enabled = false;
            this.btnSMS.Image = global::MiviZo.Properties.Resources.PersonSMS_48;
            this.btnSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSMS.Name = "btnSMS";
            this.btnSMS.Size = new System.Drawing.Size(75, 66);
            this.btnSMS.Text = "SMS";
            this.btnSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSMS.ToolTipText = "SMS";
            this.btnSMS.Visible = false;
            this.btnSMS.Click += new System.EventHandler(this.btnSMS_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 69);
            this.toolStripSeparator4.Visible = false;
            // 
            // btnBD
            // 
            this.btnBD.Image = global::MiviZo.Properties.Resources.PersonBirthday_48;
            this.btnBD.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBD.Name = "btnBD";
            this.btnBD.Size = new System.Drawing.Size(111, 66);
            this.btnBD.Text = "Birthdays";
            this.btnBD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBD.ToolTipText = "Birthdays";
            this.btnBD.Click += new System.EventHandler(this.btnBD_Click);
            // 
            // lblBG
            // 
            this.lblBG.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblBG.AutoSize = false;
            this.lblBG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lblBG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblBG.Name = "lblBG";
            this.lblBG.Size = new System.Drawing.Size(66, 66);
            this.lblBG.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // tsFilter
            // 
            this.tsFilter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPersonGroup,
            this.copPersonGroup,
            this.copYear,
            this.cmbYear});
            this.tsFilter.Location = new System.Drawing.Point(0, 69);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.Size = new System.Drawing.Size(1108, 25);
            this.tsFilter.TabIndex = 1;
            this.tsFilter.Text = "tsFilter";
            // 
            // lblPersonGroup
            // 
            this.lblPersonGroup.Name = "lblPersonGroup";
            this.lblPersonGroup.Size = new System.Drawing.Size(71, 22);
            this.lblPersonGroup.Text = "Group:";
            // 
            // copPersonGroup
            // 
            this.copPersonGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.copPersonGroup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.copPersonGroup.HighlightMatches = false;
            this.copPersonGroup.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.copPersonGroup.Name = "copPersonGroup";
            this.copPersonGroup.Size = new System.Drawing.Size(170, 25);
            // 
            // copYear
            // 
            this.copYear.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.copYear.Name = "copYear";
            this.copYear.Size = new System.Drawing.Size(64, 22);
            this.copYear.Text = "Type:";
            this.copYear.Visible = false;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbYear.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(150, 25);
            this.cmbYear.Visible = false;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Column1";
            this.olvColumn1.Text = "Column 1";
            this.olvColumn1.Width = 40;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "Column2";
            this.olvColumn2.Text = "Column 2";
            // 
            // hFirstName
            // 
            this.hFirstName.AspectName = "FirstName";
            this.hFirstName.Text = "First name";
            this.hFirstName.Width = 90;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "Column3";
            this.olvColumn3.Text = "Column 3";
            this.olvColumn3.Width = 100;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "Column4";
            this.olvColumn4.Tag = "";
            this.olvColumn4.Text = "Column 4";
            this.olvColumn4.Width = 100;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "Column5";
            this.olvColumn5.Text = "Column 5";
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "Column6";
            this.olvColumn6.Text = "Column 6";
            // 
            // hSMSCount
            // 
            this.hSMSCount.AspectName = "SMSCount";
            this.hSMSCount.Text = "SMS";
            this.hSMSCount.Width = 80;
            // 
            // hIsBirthday
            // 
            this.hIsBirthday.AspectName = "PreDebt";
            this.hIsBirthday.Tag = "";
            this.hIsBirthday.Text = "Balance";
            this.hIsBirthday.Width = 120;
            // 
            // hMatrKeeper
            // 
            this.hMatrKeeper.AspectName = "MatrKeeper";
            this.hMatrKeeper.Text = "MatrKeeper";
            this.hMatrKeeper.Width = 80;
            // 
            // hAddress
            // 
            this.hAddress.AspectName = "Address";
            this.hAddress.Text = "Address";
            this.hAddress.Width = 80;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = "Column7";
            this.olvColumn7.Text = "Column 7";
            // 
            // hPhoneNumber
            // 
            this.hPhoneNumber.AspectName = "PhoneNumber";
            this.hPhoneNumber.Text = "Phone";
            this.hPhoneNumber.Width = 80;
            // 
            // olvColumn8
            // 
            this.olvColumn8.AspectName = "Column8";
            this.olvColumn8.Text = "Column 8";
            this.olvColumn8.Width = 80;
            // 
            // olvColumn9
            // 
            this.olvColumn9.AspectName = "Column9";
            this.olvColumn9.Text = "Column 9";
            this.olvColumn9.Width = 80;
            // 
            // olvColumn10
            // 
            this.olvColumn10.AspectName = "Column10";
            this.olvColumn10.Text = "Column 10";
            this.olvColumn10.Width = 80;
            // 
            // olvColumn11
            // 
            this.olvColumn11.AspectName = "Column11";
            this.olvColumn11.Text = "Column 11";
            this.olvColumn11.Width = 80;
            // 
            // olvColumn12
            // 
            this.olvColumn12.AspectName = "Column12";
            this.olvColumn12.Text = "Column 12";
            // 
            // olvColumn13
            // 
            this.olvColumn13.AspectName = "Column13";
            this.olvColumn13.Text = "Column 13";
            this.olvColumn13.Width = 90;
            // 
            // hEmail
            // 
            this.hEmail.AspectName = "Email";
            this.hEmail.Text = "Email";
            this.hEmail.Width = 80;
            // 
            // hRegisterHDate
            // 
            this.hRegisterHDate.AspectName = "RegisterHDate";
            this.hRegisterHDate.Text = "Register date";
            this.hRegisterHDate.Width = 80;
            // 
            // olvColumn14
            // 
            this.olvColumn14.AspectName = "Column14";
            this.olvColumn14.Text = "Column 14";
            this.olvColumn14.Width = 100;
            // 
            // olvColumn15
            // 
            this.olvColumn15.AspectName = "Column15";
            this.olvColumn15.Text = "Column 15";
            this.olvColumn15.Width = 80;
            // 
            // olvColumn16
            // 
            this.olvColumn16.AspectName = "Column16";
            this.olvColumn16.Text = "Column 16";
            this.olvColumn16.Width = 100;
            // 
            // olvColumn17
            // 
            this.olvColumn17.AspectName = "Column17";
            this.olvColumn17.Text = "Column 17";
            this.olvColumn17.Width = 150;
            // 
            // olvColumn18
            // 
            this.olvColumn18.AspectName = "Column18";
            this.olvColumn18.Text = "Column 18";
            this.olvColumn18.Width = 100;
            // 
            // PersonListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1113, 379);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PersonListForm";
            this.Text = "اشخاص";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsPerson_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.tsPerson.ResumeLayout(false);
            this.tsPerson.PerformLayout();
            this.tsFilter.ResumeLayout(false);
            this.tsFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ToolStrip tsPerson;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnExcel;
        private ValdaLor.Controls.OLVColumn olvColumn1;
        private ValdaLor.Controls.OLVColumn olvColumn2;
        private ValdaLor.Controls.OLVColumn hFirstName;
        private ValdaLor.Controls.OLVColumn olvColumn3;
        private ValdaLor.Controls.OLVColumn olvColumn4;
        private ValdaLor.Controls.OLVColumn olvColumn5;
        private ValdaLor.Controls.OLVColumn olvColumn6;
        private ValdaLor.Controls.OLVColumn hSMSCount;
        private ValdaLor.Controls.OLVColumn hIsBirthday;
        private ValdaLor.Controls.OLVColumn hMatrKeeper;
        private ValdaLor.Controls.OLVColumn hAddress;
        private ValdaLor.Controls.OLVColumn olvColumn7;
        private ValdaLor.Controls.OLVColumn hPhoneNumber;
        private ValdaLor.Controls.OLVColumn olvColumn8;
        private ValdaLor.Controls.OLVColumn olvColumn9;
        private ValdaLor.Controls.OLVColumn olvColumn10;
        private ValdaLor.Controls.OLVColumn olvColumn11;
        private ValdaLor.Controls.OLVColumn olvColumn12;
        private ValdaLor.Controls.OLVColumn olvColumn13;
        private ValdaLor.Controls.OLVColumn hEmail;
        private ValdaLor.Controls.OLVColumn hRegisterHDate;
        private ValdaLor.Controls.OLVColumn olvColumn14;
        private ValdaLor.Controls.OLVColumn olvColumn15;
        private ValdaLor.Controls.OLVColumn olvColumn16;
        private ValdaLor.Controls.OLVColumn olvColumn17;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnCardEn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnSMS;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnBD;
        private System.Windows.Forms.ToolStrip tsFilter;
        private System.Windows.Forms.ToolStripLabel copYear;
        private System.Windows.Forms.ToolStripComboBox cmbYear;
        private System.Windows.Forms.ToolStripLabel lblPersonGroup;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox copPersonGroup;
        private System.Windows.Forms.ToolStripLabel lblBG;
        private System.Windows.Forms.ToolStripButton btnDisable;
        private System.Windows.Forms.ToolStripButton btnReport;
        private ValdaLor.Controls.OLVColumn olvColumn18;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnCreateReminderCode;
    }
}
