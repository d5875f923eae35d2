using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.EasyMaskedTextBox;

namespace MiviZo.PersonManage
{
    partial class EntryGroupAddForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryGroupAddForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.runValidation1 = new ValdaLor.Controls.ValidatorExtender(this.components);
            this.easyDateTime1 = new ValdaLor.EasyDateTime();
            this.cboClass = new ValdaLor.Controls.EasyCompletionComboBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.easyGroupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNotHasClass = new System.Windows.Forms.CheckBox();
            this.chkExpiration = new System.Windows.Forms.CheckBox();
            this.chkHasClass = new System.Windows.Forms.CheckBox();
            this.timePicker1 = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.easyGroupBox2 = new System.Windows.Forms.GroupBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.listCheckedBox1 = new ValdaLor.Controls.EasyListCheckedBox();
            this.easyGroupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAgin = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lvResult = new System.Windows.Forms.ListView();
            this.colRow = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colClass = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colSms = new System.Windows.Forms.ColumnHeader();
            this.easyGroupBox1.SuspendLayout();
            this.easyGroupBox2.SuspendLayout();
            this.easyGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(1681624609 ^ 1681621607), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(429, 30);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(155, 45);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = Resources2.StringTable.Lookup(1994105257 ^ 1994350875);
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(-1261680216 ^ -1261681170), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(6, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(155, 45);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602016252);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // runValidation1
            // 
            this.runValidation1.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.RunValidation1ValidatePro);
            // 
            // easyDateTime1
            // 
            this.easyDateTime1.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.easyDateTime1.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.easyDateTime1.Enabled = false;
            this.easyDateTime1.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(27563423 ^ 27564505), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.easyDateTime1.Location = new System.Drawing.Point(102, 31);
            this.easyDateTime1.Name = "easyDateTime1";
            this.runValidation1.SetRequired(this.easyDateTime1, true);
            this.easyDateTime1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.easyDateTime1.Size = new System.Drawing.Size(175, 22);
            this.easyDateTime1.TabIndex = 1;
            this.easyDateTime1.UsePersianFormat = true;
            // 
            // cboClass
            // 
            this.cboClass.HighlightMatches = false;
            this.cboClass.Location = new System.Drawing.Point(10, 32);
            this.cboClass.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cboClass.Name = "cboClass";
            this.runValidation1.SetRequired(this.cboClass, true);
            this.cboClass.Size = new System.Drawing.Size(231, 21);
            this.cboClass.TabIndex = 1;
            this.cboClass.SelectedIndexChanged += new System.EventHandler(this.cboClass_SelectedIndexChanged);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(283, 35);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(32, 13);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = Resources2.StringTable.Lookup(-707680340 ^ -707025324);
            // 
            // txtDesc
            // 
            this.txtDesc.AcceptsReturn = true;
            this.txtDesc.Location = new System.Drawing.Point(9, 175);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(268, 60);
            this.txtDesc.TabIndex = 8;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(283, 178);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(51, 13);
            this.lblDesc.TabIndex = 7;
            this.lblDesc.Text = Resources2.StringTable.Lookup(1797080488 ^ 1796686264);
            // 
            // easyGroupBox1
            // 
            this.easyGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.easyGroupBox1.Controls.Add(this.chkNotHasClass);
            this.easyGroupBox1.Controls.Add(this.chkExpiration);
            this.easyGroupBox1.Controls.Add(this.chkHasClass);
            this.easyGroupBox1.Controls.Add(this.timePicker1);
            this.easyGroupBox1.Controls.Add(this.lblTime);
            this.easyGroupBox1.Controls.Add(this.easyDateTime1);
            this.easyGroupBox1.Controls.Add(this.lblDesc);
            this.easyGroupBox1.Controls.Add(this.txtDesc);
            this.easyGroupBox1.Controls.Add(this.lblDate);
            this.easyGroupBox1.Location = new System.Drawing.Point(12, 304);
            this.easyGroupBox1.Name = "easyGroupBox1";
            this.easyGroupBox1.Size = new System.Drawing.Size(360, 245);
            this.easyGroupBox1.TabIndex = 1;
            this.easyGroupBox1.TabStop = false;
            this.easyGroupBox1.Text = Resources2.StringTable.Lookup(-1737614412 ^ -1738263260);
            // 
            // chkNotHasClass
            // 
            this.chkNotHasClass.AutoSize = true;
            this.chkNotHasClass.Location = new System.Drawing.Point(9, 147);
            this.chkNotHasClass.Name = "chkNotHasClass";
            this.chkNotHasClass.Size = new System.Drawing.Size(268, 17);
            this.chkNotHasClass.TabIndex = 6;
            this.chkNotHasClass.Text = Resources2.StringTable.Lookup(~-355483394 ^ 356127169);
            this.chkNotHasClass.UseVisualStyleBackColor = true;
            // 
            // chkExpiration
            // 
            this.chkExpiration.AutoSize = true;
            this.chkExpiration.Location = new System.Drawing.Point(50, 119);
            this.chkExpiration.Name = "chkExpiration";
            this.chkExpiration.Size = new System.Drawing.Size(227, 17);
            this.chkExpiration.TabIndex = 5;
            this.chkExpiration.Text = Resources2.StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222505415);
            this.chkExpiration.UseVisualStyleBackColor = true;
            // 
            // chkHasClass
            // 
            this.chkHasClass.AutoSize = true;
            this.chkHasClass.Location = new System.Drawing.Point(67, 91);
            this.chkHasClass.Name = "chkHasClass";
            this.chkHasClass.Size = new System.Drawing.Size(210, 17);
            this.chkHasClass.TabIndex = 4;
            this.chkHasClass.Text = Resources2.StringTable.Lookup(~1591802442 ^ -1592448485);
            this.chkHasClass.UseVisualStyleBackColor = true;
            // 
            // timePicker1
            // 
            this.timePicker1.ByDigit = false;
            this.timePicker1.CaretVisible = true;
            this.timePicker1.CaretWrapsAround = true;
            this.timePicker1.ChopRunningText = false;
            this.timePicker1.Cursor = System.Windows.Forms.Cursors.Default;
            this.timePicker1.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.timePicker1.DeleteKeyShiftsTextLeft = true;
            this.timePicker1.EscapeKeyRevertsValue = false;
            this.timePicker1.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262929169), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timePicker1.ImmediateValueChange = true;
            this.timePicker1.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.timePicker1.KeepSelectedIncludesWhitespace = false;
            this.timePicker1.KeepTokenSelected = false;
            this.timePicker1.Location = new System.Drawing.Point(102, 59);
            this.timePicker1.Mask = Resources2.StringTable.Lookup(1327501961 ^ 1328168315);
            this.timePicker1.MilliDigitsCount = 0;
            this.timePicker1.Name = "timePicker1";
            this.timePicker1.PromptChar = '0';
            this.timePicker1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.timePicker1.ShowClock = false;
            this.timePicker1.ShowSeconds = false;
            this.timePicker1.ShowUpDown = true;
            this.timePicker1.Size = new System.Drawing.Size(175, 21);
            this.timePicker1.SplitChars = null;
            this.timePicker1.TabIndex = 3;
            this.timePicker1.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.timePicker1.Use24Hour = true;
            this.timePicker1.UseMaxValueIfTooLarge = false;
            this.timePicker1.ValuesCarryOver = false;
            this.timePicker1.ValuesWrapAround = true;
            this.timePicker1.ValuesWrapIfNoCarryRoom = true;
            this.timePicker1.ValueTooLargeFixMode = default(ValdaLor.EasyMaskedTextBox.ValueFixMode);
            this.timePicker1.ValueTooSmallFixMode = default(ValdaLor.EasyMaskedTextBox.ValueFixMode);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(283, 62);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(64, 13);
            this.lblTime.TabIndex = 2;
            this.lblTime.Text = Resources2.StringTable.Lookup(961115649 ^ 960710161);
            // 
            // easyGroupBox2
            // 
            this.easyGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.easyGroupBox2.Controls.Add(this.cboClass);
            this.easyGroupBox2.Controls.Add(this.lblClass);
            this.easyGroupBox2.Controls.Add(this.listCheckedBox1);
            this.easyGroupBox2.Location = new System.Drawing.Point(12, 12);
            this.easyGroupBox2.Name = "easyGroupBox2";
            this.easyGroupBox2.Size = new System.Drawing.Size(360, 286);
            this.easyGroupBox2.TabIndex = 0;
            this.easyGroupBox2.TabStop = false;
            this.easyGroupBox2.Text = Resources2.StringTable.Lookup(-11866580 ^ -12525976);
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(247, 35);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(56, 13);
            this.lblClass.TabIndex = 0;
            this.lblClass.Text = Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441670072);
            // 
            // listCheckedBox1
            // 
            this.listCheckedBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listCheckedBox1.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389360843), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listCheckedBox1.Location = new System.Drawing.Point(6, 58);
            this.listCheckedBox1.Name = "listCheckedBox1";
            this.listCheckedBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.listCheckedBox1.Size = new System.Drawing.Size(348, 222);
            this.listCheckedBox1.TabIndex = 2;
            // 
            // easyGroupBox3
            // 
            this.easyGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.easyGroupBox3.Controls.Add(this.btnAgin);
            this.easyGroupBox3.Controls.Add(this.progressBar1);
            this.easyGroupBox3.Controls.Add(this.lvResult);
            this.easyGroupBox3.Controls.Add(this.btnAdd);
            this.easyGroupBox3.Controls.Add(this.btnCancel);
            this.easyGroupBox3.Location = new System.Drawing.Point(378, 12);
            this.easyGroupBox3.Name = "easyGroupBox3";
            this.easyGroupBox3.Size = new System.Drawing.Size(594, 537);
            this.easyGroupBox3.TabIndex = 4;
            this.easyGroupBox3.TabStop = false;
            this.easyGroupBox3.Text = Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22481123);
            // 
            // btnAgin
            // 
            this.btnAgin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAgin.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(162344199 ^ 162341185), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgin.Location = new System.Drawing.Point(268, 30);
            this.btnAgin.Name = "btnAgin";
            this.btnAgin.Size = new System.Drawing.Size(155, 45);
            this.btnAgin.TabIndex = 6;
            this.btnAgin.Text = Resources2.StringTable.Lookup(~1022621565 ^ -1023019840);
            this.btnAgin.UseVisualStyleBackColor = true;
            this.btnAgin.Click += new System.EventHandler(this.btnAgin_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(6, 81);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(578, 19);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 5;
            // 
            // lvResult
            // 
            this.lvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRow,
            this.colName,
            this.colClass,
            this.colStatus,
            this.colSms});
            this.lvResult.FullRowSelect = true;
            this.lvResult.GridLines = true;
            this.lvResult.HideSelection = false;
            this.lvResult.Location = new System.Drawing.Point(6, 106);
            this.lvResult.MultiSelect = false;
            this.lvResult.Name = "lvResult";
            this.lvResult.RightToLeftLayout = true;
            this.lvResult.Size = new System.Drawing.Size(578, 421);
            this.lvResult.TabIndex = 4;
            this.lvResult.UseCompatibleStateImageBehavior = false;
            this.lvResult.View = System.Windows.Forms.View.Details;
            // 
            // colRow
            // 
            this.colRow.Text = Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392277861);
            this.colRow.Width = 40;
            // 
            // colName
            // 
            this.colName.Text = Resources2.StringTable.Lookup(350225000 ^ 350475374);
            this.colName.Width = 150;
            // 
            // colClass
            // 
            this.colClass.Text = Resources2.StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634603969);
            this.colClass.Width = 100;
            // 
            // colStatus
            // 
            this.colStatus.Text = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -857736024);
            this.colStatus.Width = 250;
            // 
            // colSms
            // 
            this.colSms.Text = Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1760661356);
            this.colSms.Width = 200;
            // 
            // EntryGroupAddForm
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.easyGroupBox3);
            this.Controls.Add(this.easyGroupBox2);
            this.Controls.Add(this.easyGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835617621))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 550);
            this.Name = "EntryGroupAddForm";
            this.Text = Resources2.StringTable.Lookup(1327501961 ^ 1328161727);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryGroupAdd_FormClosing);
            this.Load += new System.EventHandler(this.EntryGroupAdd_Load);
            this.easyGroupBox1.ResumeLayout(false);
            this.easyGroupBox1.PerformLayout();
            this.easyGroupBox2.ResumeLayout(false);
            this.easyGroupBox2.PerformLayout();
            this.easyGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ValdaLor.Controls.ValidatorExtender runValidation1;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.GroupBox easyGroupBox1;
        private ValdaLor.EasyDateTime easyDateTime1;
        private System.Windows.Forms.GroupBox easyGroupBox2;
        private ValdaLor.Controls.EasyListCheckedBox listCheckedBox1;
        private System.Windows.Forms.Label lblClass;
        private ValdaLor.EasyMaskedTextBox.EasyTimePicker timePicker1;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.CheckBox chkHasClass;
        private System.Windows.Forms.CheckBox chkExpiration;
        private System.Windows.Forms.CheckBox chkNotHasClass;
        private ValdaLor.Controls.EasyCompletionComboBox cboClass;
        private System.Windows.Forms.GroupBox easyGroupBox3;
        private System.Windows.Forms.ListView lvResult;
        private System.Windows.Forms.ColumnHeader colRow;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colClass;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colSms;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnAgin;
    }
}
