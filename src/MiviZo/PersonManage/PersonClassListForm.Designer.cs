namespace MiviZo.PersonManage
{
    public partial class PersonClassListForm
    {
        private int classId = 0;
        private int memberId = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStripA;
        private System.Windows.Forms.ToolStrip toolStripB;
        private System.Windows.Forms.ToolStripButton btnAddGroupClass;
        private System.Windows.Forms.ToolStripButton btnEditGroupClass;
        private System.Windows.Forms.ToolStripButton btnDeleteGroupClass;
        private System.Windows.Forms.ToolStripButton btnContinue;
        private ValdaLor.Controls.OLVColumn colPersonTypeText;
        private ValdaLor.Controls.OLVColumn colPersonClassType;
        private ValdaLor.Controls.OLVColumn colGym;
        private ValdaLor.Controls.OLVColumn colUnit;
        private ValdaLor.Controls.OLVColumn colClassPrice;
        private ValdaLor.Controls.OLVColumn colMPrice;
        private ValdaLor.Controls.OLVColumn colSumCost;
        private ValdaLor.Controls.OLVColumn colRenewalPrice;
        private ValdaLor.Controls.OLVColumn colCourseType;
        private ValdaLor.Controls.OLVColumn colState;
        private ValdaLor.Controls.OLVColumn colTotalTs;
        private ValdaLor.Controls.OLVColumn colBeginDate;
        private ValdaLor.Controls.OLVColumn colEndDate;
        private ValdaLor.Controls.OLVColumn colDeferStart;
        private ValdaLor.Controls.OLVColumn colDeferEnd;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private ValdaLor.Controls.EasyCompletionToolStripComboBox toolStripCbClasses;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblHint;
        private System.Windows.Forms.ToolStripButton btnPrintPcForm;
        private System.Windows.Forms.ToolStripButton btnInvalidCert;
        private System.Windows.Forms.ToolStripButton btnChangePerson;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnReEntry;
        private System.Windows.Forms.ToolStripButton btnDetail;
        private ValdaLor.Controls.OLVColumn colDistributor;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox toolStripCbPersons;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonClassListForm));
            this.toolStripA = new System.Windows.Forms.ToolStrip();
            this.btnChangePerson = new System.Windows.Forms.ToolStripButton();
            this.btnContinue = new System.Windows.Forms.ToolStripButton();
            this.btnAddGroupClass = new System.Windows.Forms.ToolStripButton();
            this.btnEditGroupClass = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteGroupClass = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDetail = new System.Windows.Forms.ToolStripButton();
            this.lblHint = new System.Windows.Forms.ToolStripLabel();
            this.btnPrintPcForm = new System.Windows.Forms.ToolStripButton();
            this.btnInvalidCert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReEntry = new System.Windows.Forms.ToolStripButton();
            this.toolStripB = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripCbClasses = new ValdaLor.Controls.EasyCompletionToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripCbPersons = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.colPersonTypeText = new ValdaLor.Controls.OLVColumn();
            this.colPersonClassType = new ValdaLor.Controls.OLVColumn();
            this.colGym = new ValdaLor.Controls.OLVColumn();
            this.colUnit = new ValdaLor.Controls.OLVColumn();
            this.colClassPrice = new ValdaLor.Controls.OLVColumn();
            this.colMPrice = new ValdaLor.Controls.OLVColumn();
            this.colSumCost = new ValdaLor.Controls.OLVColumn();
            this.colRenewalPrice = new ValdaLor.Controls.OLVColumn();
            this.colCourseType = new ValdaLor.Controls.OLVColumn();
            this.colState = new ValdaLor.Controls.OLVColumn();
            this.colTotalTs = new ValdaLor.Controls.OLVColumn();
            this.colBeginDate = new ValdaLor.Controls.OLVColumn();
            this.colEndDate = new ValdaLor.Controls.OLVColumn();
            this.colDeferStart = new ValdaLor.Controls.OLVColumn();
            this.colDeferEnd = new ValdaLor.Controls.OLVColumn();
            this.colDistributor = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.toolStripA.SuspendLayout();
            this.toolStripB.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.toolStripB);
            this.panel1.Controls.Add(this.toolStripA);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.panel1.Size = new System.Drawing.Size(920, 94);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(5, 379);
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.colPersonTypeText);
            this.listView1.AllColumns.Add(this.colPersonClassType);
            this.listView1.AllColumns.Add(this.colGym);
            this.listView1.AllColumns.Add(this.colUnit);
            this.listView1.AllColumns.Add(this.colClassPrice);
            this.listView1.AllColumns.Add(this.colMPrice);
            this.listView1.AllColumns.Add(this.colSumCost);
            this.listView1.AllColumns.Add(this.colRenewalPrice);
            this.listView1.AllColumns.Add(this.colDistributor);
            this.listView1.AllColumns.Add(this.colCourseType);
            this.listView1.AllColumns.Add(this.colState);
            this.listView1.AllColumns.Add(this.colTotalTs);
            this.listView1.AllColumns.Add(this.colBeginDate);
            this.listView1.AllColumns.Add(this.colEndDate);
            this.listView1.AllColumns.Add(this.colDeferStart);
            this.listView1.AllColumns.Add(this.colDeferEnd);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPersonTypeText,
            this.colPersonClassType,
            this.colGym,
            this.colUnit,
            this.colClassPrice,
            this.colMPrice,
            this.colSumCost,
            this.colRenewalPrice,
            this.colDistributor,
            this.colCourseType,
            this.colState,
            this.colTotalTs,
            this.colBeginDate,
            this.colEndDate,
            this.colDeferStart,
            this.colDeferEnd});
            this.listView1.MultiSelect = false;
            this.listView1.Size = new System.Drawing.Size(920, 238);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // toolStripA
            // 
            this.toolStripA.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripA.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddGroupClass,
            this.btnChangePerson,
            this.btnContinue,
            this.btnEditGroupClass,
            this.btnDeleteGroupClass,
            this.toolStripSeparator1,
            this.btnDetail,
            this.lblHint,
            this.btnPrintPcForm,
            this.btnInvalidCert,
            this.toolStripSeparator2,
            this.btnReEntry});
            this.toolStripA.Location = new System.Drawing.Point(0, 0);
            this.toolStripA.Name = "toolStripA";
            this.toolStripA.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.toolStripA.Size = new System.Drawing.Size(920, 69);
            this.toolStripA.TabIndex = 0;
            this.toolStripA.Text = "代码";
            // 
            // btnChangePerson
            // 
            this.btnChangePerson.Image = global::MiviZo.Properties.Resources.SansAdd_48;
            this.btnChangePerson.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnChangePerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangePerson.Name = "btnChangePerson";
            this.btnChangePerson.Size = new System.Drawing.Size(89, 66);
            this.btnChangePerson.Text = "换人";
            this.btnChangePerson.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnChangePerson.ToolTipText = "换人 (Ctrl+M)";
            this.btnChangePerson.Visible = false;
            this.btnChangePerson.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Image = global::MiviZo.Properties.Resources.SansAdd_48;
            this.btnContinue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnContinue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(108, 66);
            this.btnContinue.Text = "续费";
            this.btnContinue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnContinue.ToolTipText = "续费 (Ctrl+M)";
            this.btnContinue.Visible = false;
            this.btnContinue.Click += new System.EventHandler(this.btnChangePerson_Click);
            // 
            // btnAddGroupClass
            // 
            this.btnAddGroupClass.Enabled = false;
            this.btnAddGroupClass.Image = global::MiviZo.Properties.Resources.SansAdd_48;
            this.btnAddGroupClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddGroupClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddGroupClass.Name = "btnAddGroupClass";
            this.btnAddGroupClass.Size = new System.Drawing.Size(52, 66);
            this.btnAddGroupClass.Text = "新增";
            this.btnAddGroupClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddGroupClass.ToolTipText = "新增 (Ctrl+N)";
            this.btnAddGroupClass.Click += new System.EventHandler(this.btnAddGroupClass_Click);
            // 
            // btnEditGroupClass
            // 
            this.btnEditGroupClass.Enabled = false;
            this.btnEditGroupClass.Image = global::MiviZo.Properties.Resources.SansEdit_48;
            this.btnEditGroupClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEditGroupClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditGroupClass.Name = "btnEditGroupClass";
            this.btnEditGroupClass.Size = new System.Drawing.Size(52, 66);
            this.btnEditGroupClass.Text = "修改";
            this.btnEditGroupClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditGroupClass.ToolTipText = "修改 (Ctrl+E)";
            this.btnEditGroupClass.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDeleteGroupClass
            // 
            this.btnDeleteGroupClass.Enabled = false;
            this.btnDeleteGroupClass.Image = global::MiviZo.Properties.Resources.SansDelete_48;
            this.btnDeleteGroupClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteGroupClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteGroupClass.Name = "btnDeleteGroupClass";
            this.btnDeleteGroupClass.Size = new System.Drawing.Size(52, 66);
            this.btnDeleteGroupClass.Text = "删除";
            this.btnDeleteGroupClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDeleteGroupClass.ToolTipText = "删除 (Ctrl+D)";
            this.btnDeleteGroupClass.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
            // 
            // btnDetail
            // 
            this.btnDetail.Enabled = false;
            this.btnDetail.Image = global::MiviZo.Properties.Resources.SansDetail_48;
            this.btnDetail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(117, 66);
            this.btnDetail.Text = "明细";
            this.btnDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDetail.ToolTipText = "明细 (Ctrl+J)";
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // lblHint
            // 
            this.lblHint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblHint.AutoSize = false;
            this.lblHint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lblHint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(66, 66);
            this.lblHint.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnPrintPcForm
            // 
            this.btnPrintPcForm.Enabled = false;
            this.btnPrintPcForm.Image = global::MiviZo.Properties.Resources.ClassPrint_48;
            this.btnPrintPcForm.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrintPcForm.Name = "btnPrintPcForm";
            this.btnPrintPcForm.Size = new System.Drawing.Size(87, 66);
            this.btnPrintPcForm.Text = "打印单据";
            this.btnPrintPcForm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrintPcForm.ToolTipText = "打印单据 (Ctrl+K)";
            this.btnPrintPcForm.Click += new System.EventHandler(this.btnPrintPcForm_Click);
            // 
            // btnInvalidCert
            // 
            this.btnInvalidCert.Enabled = false;
            this.btnInvalidCert.Image = global::MiviZo.Properties.Resources.ClassScore_48;
            this.btnInvalidCert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInvalidCert.Name = "btnInvalidCert";
            this.btnInvalidCert.Size = new System.Drawing.Size(87, 66);
            this.btnInvalidCert.Text = "作废单据";
            this.btnInvalidCert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnInvalidCert.ToolTipText = "作废单据 (Ctrl+L)";
            this.btnInvalidCert.Click += new System.EventHandler(this.btnInvalidCert_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 69);
            this.toolStripSeparator2.Visible = false;
            // 
            // btnReEntry
            // 
            this.btnReEntry.Image = global::MiviZo.Properties.Resources.ClassEntry_48;
            this.btnReEntry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReEntry.Name = "btnReEntry";
            this.btnReEntry.Size = new System.Drawing.Size(91, 66);
            this.btnReEntry.Text = "会员入场";
            this.btnReEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReEntry.ToolTipText = "会员入场 (Ctrl+I)";
            this.btnReEntry.Visible = false;
            this.btnReEntry.Click += new System.EventHandler(this.btnReEntry_Click);
            // 
            // toolStripB
            // 
            this.toolStripB.CanOverflow = false;
            this.toolStripB.Font = new System.Drawing.Font("紫牛堂细代码体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripCbClasses,
            this.toolStripLabel2,
            this.toolStripCbPersons});
            this.toolStripB.Location = new System.Drawing.Point(0, 69);
            this.toolStripB.Name = "toolStripB";
            this.toolStripB.Size = new System.Drawing.Size(920, 25);
            this.toolStripB.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(59, 22);
            this.toolStripLabel1.Text = "课程名称";
            // 
            // toolStripCbClasses
            // 
            this.toolStripCbClasses.DropDownHeight = 300;
            this.toolStripCbClasses.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripCbClasses.Font = new System.Drawing.Font("宋体", 9F);
            this.toolStripCbClasses.HighlightMatches = false;
            this.toolStripCbClasses.IntegralHeight = false;
            this.toolStripCbClasses.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.toolStripCbClasses.Name = "toolStripCbClasses";
            this.toolStripCbClasses.Size = new System.Drawing.Size(170, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(50, 22);
            this.toolStripLabel2.Text = "会员姓名";
            // 
            // toolStripCbPersons
            // 
            this.toolStripCbPersons.Font = new System.Drawing.Font("紫牛堂细代码体", 9F);
            this.toolStripCbPersons.Name = "toolStripCbPersons";
            this.toolStripCbPersons.Size = new System.Drawing.Size(170, 22);
            // 
            // colPersonTypeText
            // 
            this.colPersonTypeText.AspectName = "ClassInfo.ClassType";
            this.colPersonTypeText.Text = "类别";
            this.colPersonTypeText.Width = 120;
            // 
            // colPersonClassType
            // 
            this.colPersonClassType.AspectName = "PC_Text";
            this.colPersonClassType.Text = "会员类型";
            this.colPersonClassType.Width = 80;
            // 
            // colGym
            // 
            this.colGym.AspectName = "ClassInfo.Name";
            this.colGym.Text = "课程名称";
            this.colGym.Width = 150;
            // 
            // colUnit
            // 
            this.colUnit.AspectName = "UnitText";
            this.colUnit.Text = "单位";
            this.colUnit.Width = 80;
            // 
            // colClassPrice
            // 
            this.colClassPrice.AspectName = "Availablets";
            this.colClassPrice.Text = "剩余课时";
            // 
            // colMPrice
            // 
            this.colMPrice.AspectName = "MPrice";
            this.colMPrice.Text = "状态";
            this.colMPrice.Width = 80;
            // 
            // colSumCost
            // 
            this.colSumCost.AspectName = "SumCost";
            this.colSumCost.Text = "合同价格";
            this.colSumCost.Width = 100;
            // 
            // colRenewalPrice
            // 
            this.colRenewalPrice.AspectName = "MPrice_Renewal";
            this.colRenewalPrice.Text = "续费价格";
            this.colRenewalPrice.Width = 100;
            // 
            // colCourseType
            // 
            this.colCourseType.AspectName = "CT";
            this.colCourseType.Text = "课程类型";
            this.colCourseType.Width = 80;
            // 
            // colState
            // 
            this.colState.AspectName = "StateText";
            this.colState.Text = "会籍情况";
            this.colState.Width = 140;
            // 
            // colTotalTs
            // 
            this.colTotalTs.AspectName = "TotalTs";
            this.colTotalTs.Text = "总课时";
            this.colTotalTs.Width = 90;
            // 
            // colBeginDate
            // 
            this.colBeginDate.AspectName = "BeginDateTT";
            this.colBeginDate.Tag = "t开始时间";
            this.colBeginDate.Text = "开始时间";
            this.colBeginDate.Width = 110;
            // 
            // colEndDate
            // 
            this.colEndDate.AspectName = "EndDateTT";
            this.colEndDate.Tag = "结束时间";
            this.colEndDate.Text = "结束时间";
            this.colEndDate.Width = 110;
            // 
            // colDeferStart
            // 
            this.colDeferStart.AspectName = "DeferStartDateTT";
            this.colDeferStart.Tag = "延期开始";
            this.colDeferStart.Text = "延期开始";
            this.colDeferStart.Width = 110;
            // 
            // colDeferEnd
            // 
            this.colDeferEnd.AspectName = "DeferEndDateTT";
            this.colDeferEnd.Tag = "延期结束";
            this.colDeferEnd.Text = "延期结束";
            this.colDeferEnd.Width = 110;
            // 
            // colDistributor
            // 
            this.colDistributor.AspectName = "Distributor";
            this.colDistributor.Text = "终端(id)";
            this.colDistributor.Width = 80;
            // 
            // PersonClassListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 379);
            this.DisplayDate = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PersonClassListForm";
            this.Text = "会员管理";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PersonClassListForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.toolStripA.ResumeLayout(false);
            this.toolStripA.PerformLayout();
            this.toolStripB.ResumeLayout(false);
            this.toolStripB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
