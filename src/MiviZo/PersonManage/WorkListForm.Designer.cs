namespace MiviZo.PersonManage
{
    partial class WorkListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkListForm));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnEntry = new System.Windows.Forms.ToolStripButton();
            this.btnGroupAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnEditExit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.lblPhoto = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSMS = new System.Windows.Forms.ToolStripButton();
            this.btnGroupSMS = new System.Windows.Forms.ToolStripButton();
            this.filterToolStrip = new System.Windows.Forms.ToolStrip();
            this.lblPerson = new System.Windows.Forms.ToolStripLabel();
            this.cmbPerson = new ValdaLor.Controls.EasyMultiColumnToolStripComboBox();
            this.olvColumn1 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn2 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn3 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn4 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn5 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn6 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn7 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn8 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn9 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn10 = new ValdaLor.Controls.OLVColumn();
            this.olvColumn11 = new ValdaLor.Controls.OLVColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.mainToolStrip.SuspendLayout();
            this.filterToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.filterToolStrip);
            this.panel1.Controls.Add(this.mainToolStrip);
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.panel1.Size = new System.Drawing.Size(961, 94);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(5, 379);
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.olvColumn1);
            this.listView1.AllColumns.Add(this.olvColumn4);
            this.listView1.AllColumns.Add(this.olvColumn5);
            this.listView1.AllColumns.Add(this.olvColumn6);
            this.listView1.AllColumns.Add(this.olvColumn7);
            this.listView1.AllColumns.Add(this.olvColumn8);
            this.listView1.AllColumns.Add(this.olvColumn9);
            this.listView1.AllColumns.Add(this.olvColumn10);
            this.listView1.AllColumns.Add(this.olvColumn2);
            this.listView1.AllColumns.Add(this.olvColumn3);
            this.listView1.AllColumns.Add(this.olvColumn11);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn7,
            this.olvColumn8,
            this.olvColumn9,
            this.olvColumn10,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn11});
            this.listView1.MultiSelect = false;
            this.listView1.Size = new System.Drawing.Size(961, 238);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(-1157458670 ^ -1157457580), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEntry,
            this.btnGroupAdd,
            this.btnEdit,
            this.btnExit,
            this.btnEditExit,
            this.btnDelete,
            this.lblPhoto,
            this.toolStripSeparator1,
            this.btnSMS,
            this.btnGroupSMS});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = Resources2.StringTable.Lookup(374314569 ^ 374340797);
            this.mainToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.mainToolStrip.Size = new System.Drawing.Size(961, 69);
            this.mainToolStrip.TabIndex = 0;
            this.mainToolStrip.Text = Resources2.StringTable.Lookup(unchecked(-(1693002687)) ^ -1693008203);
            // 
            // btnEntry
            // 
            this.btnEntry.Image = global::MiviZo.Properties.Resources.FolderDown_48;
            this.btnEntry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEntry.Name = Resources2.StringTable.Lookup(162344199 ^ 161964945);
            this.btnEntry.Size = new System.Drawing.Size(52, 66);
            this.btnEntry.Text = Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005807796);
            this.btnEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEntry.ToolTipText = Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262254541);
            this.btnEntry.Click += new System.EventHandler(this.btnEntry_Click);
            // 
            // btnGroupAdd
            // 
            this.btnGroupAdd.Image = global::MiviZo.Properties.Resources.FolderAdd_48;
            this.btnGroupAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnGroupAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGroupAdd.Name = Resources2.StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591721103);
            this.btnGroupAdd.Size = new System.Drawing.Size(71, 66);
            this.btnGroupAdd.Text = Resources2.StringTable.Lookup(-1275435421 ^ -1276100939);
            this.btnGroupAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnGroupAdd.ToolTipText = Resources2.StringTable.Lookup(-849624218 << 6 ^ 1459257710);
            this.btnGroupAdd.Click += new System.EventHandler(this.btnGroupAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::MiviZo.Properties.Resources.FolderEdit_48;
            this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1695938476);
            this.btnEdit.Size = new System.Drawing.Size(70, 66);
            this.btnEdit.Text = Resources2.StringTable.Lookup(162344199 ^ 161968075);
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005383352);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnExit
            // 
            this.btnExit.Enabled = false;
            this.btnExit.Image = global::MiviZo.Properties.Resources.FolderUp_48;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = Resources2.StringTable.Lookup(1228991782 ^ 1229631404);
            this.btnExit.Size = new System.Drawing.Size(52, 66);
            this.btnExit.Text = Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18148884);
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.ToolTipText = Resources2.StringTable.Lookup(-8126844 ^ -7755832);
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnEditExit
            // 
            this.btnEditExit.Enabled = false;
            this.btnEditExit.Image = global::MiviZo.Properties.Resources.FolderEdit_48;
            this.btnEditExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEditExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditExit.Name = Resources2.StringTable.Lookup(-428451128 ^ -428074962);
            this.btnEditExit.Size = new System.Drawing.Size(75, 66);
            this.btnEditExit.Text = Resources2.StringTable.Lookup(~1022621565 ^ -1022997630);
            this.btnEditExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditExit.ToolTipText = Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148182169);
            this.btnEditExit.Click += new System.EventHandler(this.btnEditExit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::MiviZo.Properties.Resources.FolderDelete_48;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18842460);
            this.btnDelete.Size = new System.Drawing.Size(52, 66);
            this.btnDelete.Text = Resources2.StringTable.Lookup(285853393 ^ 285227551);
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.ToolTipText = Resources2.StringTable.Lookup(651865786 ^ 651383394);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblPhoto
            // 
            this.lblPhoto.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPhoto.AutoSize = false;
            this.lblPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lblPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblPhoto.Name = Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441665390);
            this.lblPhoto.Size = new System.Drawing.Size(66, 66);
            this.lblPhoto.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423362314);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 69);
            // 
            // btnSMS
            // 
            this.btnSMS.Enabled = false;
            this.btnSMS.Image = global::MiviZo.Properties.Resources.FolderSMS_48;
            this.btnSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSMS.Name = Resources2.StringTable.Lookup(-929966925 ^ -929329875);
            this.btnSMS.Size = new System.Drawing.Size(99, 66);
            this.btnSMS.Text = Resources2.StringTable.Lookup(1807523496 ^ 1807140624);
            this.btnSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSMS.ToolTipText = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240132149);
            this.btnSMS.Click += new System.EventHandler(this.btnSMS_Click);
            // 
            // btnGroupSMS
            // 
            this.btnGroupSMS.Enabled = false;
            this.btnGroupSMS.Image = global::MiviZo.Properties.Resources.FolderSMS_48;
            this.btnGroupSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnGroupSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGroupSMS.Name = Resources2.StringTable.Lookup(1250356520 ^ 1250735348);
            this.btnGroupSMS.Size = new System.Drawing.Size(104, 66);
            this.btnGroupSMS.Text = Resources2.StringTable.Lookup(-1737614412 ^ -1738259904);
            this.btnGroupSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnGroupSMS.ToolTipText = Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065501713);
            this.btnGroupSMS.Click += new System.EventHandler(this.btnGroupSMS_Click);
            // 
            // filterToolStrip
            // 
            this.filterToolStrip.CanOverflow = false;
            this.filterToolStrip.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(-11866580 ^ -11869590), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPerson,
            this.cmbPerson});
            this.filterToolStrip.Location = new System.Drawing.Point(0, 69);
            this.filterToolStrip.Name = Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105746641);
            this.filterToolStrip.Size = new System.Drawing.Size(961, 25);
            this.filterToolStrip.TabIndex = 0;
            // 
            // lblPerson
            // 
            this.lblPerson.Name = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240028233);
            this.lblPerson.Size = new System.Drawing.Size(63, 22);
            this.lblPerson.Text = Resources2.StringTable.Lookup(1807523496 ^ 1807130418);
            // 
            // cmbPerson
            // 
            this.cmbPerson.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634427223), 9F);
            this.cmbPerson.Name = Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1915769441);
            this.cmbPerson.Size = new System.Drawing.Size(170, 22);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1388705797);
            this.olvColumn1.Text = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239454825);
            this.olvColumn1.Width = 150;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158723093);
            this.olvColumn2.Text = Resources2.StringTable.Lookup(1876124041 ^ 1876407039);
            this.olvColumn2.Width = 90;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = Resources2.StringTable.Lookup(-1545971126 ^ -1546643414);
            this.olvColumn3.Text = Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -374209999);
            this.olvColumn3.Width = 90;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = Resources2.StringTable.Lookup(-1754510981 ^ -1754645829);
            this.olvColumn4.Text = Resources2.StringTable.Lookup(929713610 ^ 929668800);
            this.olvColumn4.Width = 90;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = Resources2.StringTable.Lookup(-1754510981 ^ -1754645829);
            this.olvColumn5.Tag = Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123762180);
            this.olvColumn5.Text = Resources2.StringTable.Lookup(-1292197393 ^ -1292205563);
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262301961);
            this.olvColumn6.Tag = Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981195296);
            this.olvColumn6.Text = Resources2.StringTable.Lookup(285853393 ^ 285873609);
            this.olvColumn6.Width = 47;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = Resources2.StringTable.Lookup(-113834527 ^ -113337451);
            this.olvColumn7.Tag = Resources2.StringTable.Lookup(unchecked(-(1693002687)) ^ -1693008479);
            this.olvColumn7.Text = Resources2.StringTable.Lookup(1783396402 ^ 1782959260);
            this.olvColumn7.Width = 48;
            // 
            // olvColumn8
            // 
            this.olvColumn8.AspectName = Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82558656);
            this.olvColumn8.Tag = Resources2.StringTable.Lookup(1360857649 ^ 1360880593);
            this.olvColumn8.Text = Resources2.StringTable.Lookup(1147614120 ^ 1148100556);
            this.olvColumn8.Width = 64;
            // 
            // olvColumn9
            // 
            this.olvColumn9.AspectName = Resources2.StringTable.Lookup(746483386 ^ 746057738);
            this.olvColumn9.Text = Resources2.StringTable.Lookup(-1068713136 ^ -1069090478);
            this.olvColumn9.Width = 150;
            // 
            // olvColumn10
            // 
            this.olvColumn10.AspectName = Resources2.StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304600200);
            this.olvColumn10.Text = Resources2.StringTable.Lookup(-610078298 ^ -610196618);
            this.olvColumn10.Width = 150;
            // 
            // olvColumn11
            // 
            this.olvColumn11.AspectName = Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011816278);
            this.olvColumn11.Text = Resources2.StringTable.Lookup(-1271501576 << 2 ^ -790797304);
            this.olvColumn11.Width = 200;
            // 
            // WorkListForm
            // 
            this.ActivateEnable = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(966, 379);
            this.DisplayDate = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Resources2.StringTable.Lookup(1508667372 ^ 1508641318))));
            this.Name = Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080962652);
            this.Text = Resources2.StringTable.Lookup(1482816939 << 5 ^ 205285252);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WorkListForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.filterToolStrip.ResumeLayout(false);
            this.filterToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip filterToolStrip;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton btnEntry;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private ValdaLor.Controls.OLVColumn olvColumn1;
        private ValdaLor.Controls.OLVColumn olvColumn2;
        private ValdaLor.Controls.OLVColumn olvColumn3;
        private ValdaLor.Controls.OLVColumn olvColumn4;
        private ValdaLor.Controls.OLVColumn olvColumn5;
        private ValdaLor.Controls.OLVColumn olvColumn6;
        private ValdaLor.Controls.OLVColumn olvColumn7;
        private ValdaLor.Controls.OLVColumn olvColumn8;
        private ValdaLor.Controls.OLVColumn olvColumn9;
        private ValdaLor.Controls.OLVColumn olvColumn10;
        private ValdaLor.Controls.OLVColumn olvColumn11;
        private System.Windows.Forms.ToolStripLabel lblPerson;
        private System.Windows.Forms.ToolStripLabel lblPhoto;
        private System.Windows.Forms.ToolStripButton btnEditExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnSMS;
        private System.Windows.Forms.ToolStripButton btnGroupSMS;
        private System.Windows.Forms.ToolStripButton btnGroupAdd;
        private ValdaLor.Controls.EasyMultiColumnToolStripComboBox cmbPerson;
    }
}
