/*
 * Shows the rows of the Pos table in a list view and lets the user add, edit, delete and flag
 * them. ListRefresh reads every row through the shared main OLE DB connection and builds one list
 * item per row, keeping each item both on screen and in a cached list. The search box filters that
 * cache without going back to the database. Each toolbar or keyboard action that changes data
 * opens the connection, runs its SQL, closes it, then calls ListRefresh so the list, the cache and
 * Pos.CurrentPos are rebuilt together.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
namespace MiviZo.Framework {
    public class PosListForm : LocalForm {
        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblRecords;
        private ToolStripStatusLabel stsRec;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDel;
        private ToolStripButton btnDefault;
        private ToolStripButton btnItemDefault;
        private ToolStripButton btnReleaseDefault;
        private ToolStripButton btnWindows;
        private ListView lstPos;
        private ColumnHeader colIcon;
        private ColumnHeader colId;
        private ColumnHeader colName;
        private ColumnHeader colMethod;
        private ColumnHeader colDevice;
        private ColumnHeader colLine;
        private ColumnHeader colCurrency;
        private ColumnHeader colPosId;
        private ColumnHeader colLineNo;
        private ImageList ilsIN;
        private ToolStrip toolStrip3;
        private ToolStripLabel lblSearch;
        private ToolStripTextBox txtSearch;
        private ToolStripButton btnRefresh;
        private ToolStripButton btnClose;
        private ToolStripButton btnResize;
        /// <summary>
        /// Every item built by the last ListRefresh, whether or not the current search shows it;
        /// the search filter rebuilds the visible list from here.
        /// </summary>
        private List<ListViewItem> tmpList = new List<ListViewItem>();
        public PosListForm() {
            InitializeComponent();
            ValdaLor.Classes.ControlTools.SetFormFont(this);
            // A ToolbarImageSize setting of 1 switches the main toolbar's images; any other value
            // keeps the 48-pixel art set up in InitializeComponent.
            if (Utils.DisplayData.ToolbarImageSize == 1) ControlTools.SetToolStripImage(toolStrip1);
        }
        private void Start_Load(object sender, EventArgs e) {
            // The order these images are added sets their indexes: 0 is used for USB rows and 1
            // for LANSD rows in ListRefresh. Art whose resource key is hidden comes back null: a
            // blank image stands in for it.
            ilsIN.Images.Add("", MiviZo.Properties.Resources.Star_16 ?? new Bitmap(16, 16));
            ilsIN.Images.Add("", MiviZo.Properties.Resources.StarSilver_16 ?? new Bitmap(16, 16));
            ListRefresh();
        }
        private void ListRefresh() {
            // Both lists are cleared before reading, so rows deleted in the database do not linger
            // in the view or in the search cache.
            lstPos.Items.Clear();
            tmpList.Clear();
            Utils.OpenConnection();
            #region 検索開始
            string sqlTxt = @"SELECT Pos.* FROM Pos";
            OleDbCommand cmd = new OleDbCommand(sqlTxt, App.Database.DatabaseHelper.MainConnection);
            OleDbDataReader sdr = cmd.ExecuteReader();
            while (sdr.Read()) {
                // The array is sized to the nine columns, and slots 0 to 8 line up with them in
                // order; slot 0 is left blank for the icon column.
                string[] s = new string[lstPos.Columns.Count];
                s[0] = "";
                s[1] = sdr["PosID"].ToString();
                s[2] = sdr["NameP"].ToString();
                // MethodID and DeviceID are read as 1-based positions, so an ID of 1 picks entry 0
                // of each list.
                s[3] = ValdaLor.Classes.Pos.MethodList[int.Parse(sdr["MethodID"].ToString()) - 1];
                s[4] = ValdaLor.Classes.Pos.PosDeviceList[int.Parse(sdr["DeviceID"].ToString()) - 1].Name;
                // ConType picks the text for the line column: 0 is blank, 1 is a first-line label,
                // 2 uses PSPID (0, 1, 2 give full, 1/2, 2/2), and 3 shows block only when PSPID is
                // 0. Any other combination leaves slot 5 unset.
                if (sdr["ConType"].ToString() == "0")
                    s[5] = "";
                else if (sdr["ConType"].ToString() == "1")
                    s[5] = "1 行目";
                else if (sdr["ConType"].ToString() == "2") {
                    if (sdr["PSPID"].ToString() == "0")
                        s[5] = "full";
                    else if (sdr["PSPID"].ToString() == "1")
                        s[5] = "1/2";
                    else if (sdr["PSPID"].ToString() == "2")
                        s[5] = "2/2";
                }
                else if (sdr["ConType"].ToString() == "3" && sdr["PSPID"].ToString() == "0")
                    s[5] = "block";
                s[6] = sdr["BankID"].ToString();
                s[7] = sdr["Terminal"].ToString();
                s[8] = sdr["ConType"].ToString();

                ListViewItem item = new ListViewItem(s);
                // The PosID kept in Tag is what the edit, delete, status and default handlers cast
                // back to int, so they never parse the ID column's text.
                item.Tag = (int)sdr["PosID"];
                // The icon follows the method name shown in column 3, using the image order set up
                // in Start_Load; other methods get no icon.
                if (s[3] == "USB") item.ImageIndex = 0;
                else if (s[3] == "LANSD") item.ImageIndex = 1;
                bool b = (bool)sdr["Status"];
                // Rows whose Status is false are drawn grey; the status toggle relies on this
                // refresh to show its change.
                if (!b) item.BackColor = Color.Silver;
                tmpList.Add(item);

                // The same item instance goes into both lists, so search filtering moves existing
                // items rather than copies.
                lstPos.Items.Add(item);
            }
            sdr.Close();
            App.Database.DatabaseHelper.MainConnection.Close();
            #endregion
            // Reloaded after every refresh so the current POS reflects any default that was just
            // set or cleared.
            Pos.CurrentPos = Pos.GetDefault();
            stsRec.Text = lstPos.Items.Count.ToString();
            // Clearing the list drops the selection, so the buttons that act on a selected row are
            // turned off until SelectionChanged turns them back on.
            btnDel.Enabled = btnEdit.Enabled = btnDefault.Enabled = btnItemDefault.Enabled = btnReleaseDefault.Enabled = false;
            // A search left in the box is applied again to the fresh cache, so a refresh does not
            // silently show every row.
            if (!string.IsNullOrEmpty(txtSearch.Text)) txtSearch_TextChanged(this, new EventArgs());
            // An AutoSizeList value of 2 keeps the designer widths; any other value fits the
            // columns to their contents.
            if (Utils.DisplayData.AutoSizeList != 2) ControlTools.ListAutoSizeColumns(lstPos);
        }
        /// <summary>
        /// MultiSelect is off, so at most one row is selected; every row action reads
        /// SelectedItems[0].
        /// </summary>
        private void Start_SelectedIndexChanged(object sender, EventArgs e) {
            btnReleaseDefault.Enabled = btnDel.Enabled = btnEdit.Enabled = btnDefault.Enabled = btnItemDefault.Enabled = (lstPos.SelectedItems.Count > 0);
        }
        /// <summary>
        /// The comparer is created on the first header click and after that only told the new
        /// column, so it keeps whatever state it holds between clicks.
        /// </summary>
        private void ColumnClick(object sender, ColumnClickEventArgs e) {
            if (lstPos.ListViewItemSorter == null) {
                lstPos.ListViewItemSorter = new ValdaLor.Code.ListViewItemComparer(e.Column);
            } else {
                ((ValdaLor.Code.ListViewItemComparer)lstPos.ListViewItemSorter).UpdateComparer(e.Column);
            }
            lstPos.Sort();
        }
        private void btnAdd_Click(object sender, EventArgs e) {
            // An ID of 0 opens the add dialog for a new record; the list is reloaded only when the
            // dialog returns OK.
            PosAddForm frmAdd = new PosAddForm(0);
            if (frmAdd.ShowDialog() == DialogResult.OK) this.ListRefresh();
        }
        private void Edit_Click(object sender, EventArgs e) {
            int id = (int)lstPos.SelectedItems[0].Tag;
            PosAddForm frmAdd = new PosAddForm(id);
            if (frmAdd.ShowDialog() == DialogResult.OK) this.ListRefresh();
        }
        private void Del_Click(object sender, EventArgs e) {
            int id = (int)lstPos.SelectedItems[0].Tag;
            // Nothing is deleted unless the user answers Yes.
            if (ValdaLor.Controls.MessageBoxFa.Show("削除しますか。", "削除", ValdaLor.Controls.MessageBoxFaButtons.YesNo, ValdaLor.Controls.MessageBoxFaIcon.Information) == ValdaLor.Controls.MBFDialogResult.Yes) {
                Utils.OpenConnection();
                string sqlTxt = "DELETE FROM Pos WHERE PosID =" + id;
                OleDbCommand cmd = new OleDbCommand(sqlTxt, App.Database.DatabaseHelper.MainConnection);
                cmd.ExecuteNonQuery();
                App.Database.DatabaseHelper.MainConnection.Close();
                ListRefresh();
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e) {
            txtSearch.Text = "";
            ListRefresh();
        }
        /// <summary>
        /// Both the query and each cell pass through the same number conversion, so their digits
        /// are compared in one form. Contains is case-sensitive, and an item is added once, on its
        /// first matching cell.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) {
            lstPos.Items.Clear();
            System.Text.StringBuilder sb = new System.Text.StringBuilder(txtSearch.Text);
            string sSQL = Formatting.DateFormatter.ReplaceNumbers(sb.ToString());
            // A query that is empty after conversion shows the whole cache again.
            if (string.IsNullOrEmpty(sSQL)) {
                lstPos.Items.AddRange(tmpList.ToArray());
            } else {
                foreach (ListViewItem item in tmpList) {
                    for (int i = 0; i < item.SubItems.Count; i++) {
                        if (Formatting.DateFormatter.ReplaceNumbers(item.SubItems[i].Text).Contains(sSQL)) {
                            lstPos.Items.Add(item);
                            break;
                        }
                    }
                }
            }
            stsRec.Text = lstPos.Items.Count.ToString();
            // The filtered list may no longer hold the selected row, so the row buttons are turned
            // off.
            btnDel.Enabled = btnEdit.Enabled = btnDefault.Enabled = btnItemDefault.Enabled = btnReleaseDefault.Enabled = false;
        }
        private void btnClose_Click(object sender, EventArgs e) {
            // Hides or shows the main toolbar, and flips the arrow image to point the way the next
            // click will go.
            if (toolStrip1.Visible) {
                toolStrip1.Visible = false;
                this.btnClose.Image = MiviZo.Properties.Resources.down_1_16;
            } else {
                toolStrip1.Visible = true;
                this.btnClose.Image = MiviZo.Properties.Resources.up_1_16;
            }
        }
        private void btnResize_Click(object sender, EventArgs e) {
            ValdaLor.Classes.ControlTools.ListAutoSizeColumns(lstPos);
        }
        private void btnwindows_Click(object sender, EventArgs e) {
            try {
                string winpos = "Control Panel\\Hardware\\ModemsandPOS";
                // Any failure to open the Control Panel page is caught and ignored, so this button
                // never raises an error.
                System.Diagnostics.Process.Start(winpos);
            } catch { }
        }
        /// <summary>
        /// With KeyPreview on, the form sees these keys before the focused control, so the
        /// shortcuts work from the search box as well.
        /// </summary>
        private void lstItem_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F5) {
                txtSearch.Text = "";
                ListRefresh();
            }
            else if (e.Control && e.KeyCode == Keys.N) btnAdd_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.H) btnwindows_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.F) txtSearch.Focus();
            // These shortcuts call handlers that read SelectedItems[0], so they are skipped when
            // nothing is selected.
            if (lstPos.SelectedItems.Count > 0) {
                if (e.Control && e.KeyCode == Keys.E) Edit_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.D) Del_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.Y) btndefault_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.M) btnItemDefault_Click(sender, e);
            }
        }
        private void btndefault_Click(object sender, EventArgs e) {
            int id = (int)lstPos.SelectedItems[0].Tag;
            Utils.OpenConnection();
            string sqlTxt = "SELECT Status FROM Pos WHERE PosID =" + id;
            OleDbCommand cmd = new OleDbCommand(sqlTxt, App.Database.DatabaseHelper.MainConnection);
            // The current Status is read first and its negation written back, so each call flips
            // the stored value whatever the list shows.
            bool Selected = (bool)cmd.ExecuteScalar();
            Selected = !Selected;
            string bSelected = "false";
            if (Selected) bSelected = "true";
            sqlTxt = "UPDATE Pos SET Status =" + bSelected + " WHERE PosID =" + id;
            cmd = new OleDbCommand(sqlTxt, App.Database.DatabaseHelper.MainConnection);
            cmd.ExecuteNonQuery();
            App.Database.DatabaseHelper.MainConnection.Close();
            ListRefresh();
        }
        private void btnItemDefault_Click(object sender, EventArgs e) {
            int id = (int)lstPos.SelectedItems[0].Tag;
            Utils.OpenConnection();
            // Clears every row first, so this id ends up as the only row marked default.
            App.Database.DatabaseHelper.ExecuteCommand("update Pos set [Default] = false");
            App.Database.DatabaseHelper.ExecuteCommand(string.Format("UPDATE Pos SET [Default] = true WHERE PosID ={0}", id));
            App.Database.DatabaseHelper.MainConnection.Close();
            ListRefresh();
        }
        /// <summary>
        /// The first statement clears Default on every row, so once both statements have run no row
        /// is the default.
        /// </summary>
        private void btnReleaseDefault_Click(object sender, EventArgs e) {
            int id = (int)lstPos.SelectedItems[0].Tag;
            Utils.OpenConnection();
            App.Database.DatabaseHelper.ExecuteCommand("update Pos set [Default] = false");
            App.Database.DatabaseHelper.ExecuteCommand(string.Format("UPDATE Pos SET [Default] = false WHERE PosID ={0}", id));
            App.Database.DatabaseHelper.MainConnection.Close();
            ListRefresh();
        }
        protected override void Dispose(bool disposing) {
            // The image list was created with the components container, so it is disposed here
            // along with the form.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the toolbars, status bar and list view and wires their events. The fill-docked
        /// list view is added to Controls first, so the toolbars and status strip dock before it
        /// and it takes the space left between them.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PosListForm));
            this.statusStrip1 = new StatusStrip();
            this.lblRecords = new ToolStripStatusLabel();
            this.stsRec = new ToolStripStatusLabel();
            this.toolStrip1 = new ToolStrip();
            this.btnAdd = new ToolStripButton();
            this.btnEdit = new ToolStripButton();
            this.btnDel = new ToolStripButton();
            this.btnDefault = new ToolStripButton();
            this.btnItemDefault = new ToolStripButton();
            this.btnReleaseDefault = new ToolStripButton();
            this.btnWindows = new ToolStripButton();
            this.lstPos = new ListView();
            this.colIcon = new ColumnHeader();
            this.colId = new ColumnHeader();
            this.colName = new ColumnHeader();
            this.colMethod = new ColumnHeader();
            this.colDevice = new ColumnHeader();
            this.colLine = new ColumnHeader();
            this.colCurrency = new ColumnHeader();
            this.colPosId = new ColumnHeader();
            this.colLineNo = new ColumnHeader();
            this.ilsIN = new ImageList(this.components);
            this.toolStrip3 = new ToolStrip();
            this.lblSearch = new ToolStripLabel();
            this.txtSearch = new ToolStripTextBox();
            this.btnRefresh = new ToolStripButton();
            this.btnClose = new ToolStripButton();
            this.btnResize = new ToolStripButton();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // statusStrip1
            this.statusStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblRecords, this.stsRec });
            this.statusStrip1.Location = new Point(0, 357);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1030, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // lblRecords
            this.lblRecords.Name = "lblRecords";
            this.lblRecords.Size = new Size(77, 17);
            this.lblRecords.Text = "件数:";
            // stsRec
            this.stsRec.Name = "stsRec";
            this.stsRec.Size = new Size(0, 17);
            // toolStrip1
            this.toolStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStrip1.ImageScalingSize = new Size(48, 48);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnAdd, this.btnEdit, this.btnDel, this.btnDefault, this.btnItemDefault, this.btnReleaseDefault, this.btnWindows });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1030, 69);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // btnAdd
            this.btnAdd.Image = MiviZo.Properties.Resources.FolderAdd_48;
            this.btnAdd.ImageScaling = ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(52, 66);
            this.btnAdd.Text = "追加";
            this.btnAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "追加 (Ctrl+N)";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // btnEdit
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = MiviZo.Properties.Resources.FolderEdit_48;
            this.btnEdit.ImageScaling = ToolStripItemImageScaling.None;
            this.btnEdit.ImageTransparentColor = Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(52, 66);
            this.btnEdit.Text = "編集";
            this.btnEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "編集 (Ctrl+E)";
            this.btnEdit.Click += new EventHandler(this.Edit_Click);
            // btnDel
            this.btnDel.Enabled = false;
            this.btnDel.Image = MiviZo.Properties.Resources.FolderDelete_48;
            this.btnDel.ImageScaling = ToolStripItemImageScaling.None;
            this.btnDel.ImageTransparentColor = Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(52, 66);
            this.btnDel.Text = "削除";
            this.btnDel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnDel.ToolTipText = "削除 (Ctrl+D)";
            this.btnDel.Click += new EventHandler(this.Del_Click);
            // btnDefault
            this.btnDefault.Enabled = false;
            this.btnDefault.Image = MiviZo.Properties.Resources.FolderCancel_48;
            this.btnDefault.ImageScaling = ToolStripItemImageScaling.None;
            this.btnDefault.ImageTransparentColor = Color.Magenta;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new Size(82, 66);
            this.btnDefault.Text = "状態切替";
            this.btnDefault.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnDefault.ToolTipText = "状態切替 (Ctrl+Y)";
            this.btnDefault.Click += new EventHandler(this.btndefault_Click);
            // btnItemDefault
            this.btnItemDefault.Enabled = false;
            this.btnItemDefault.Image = MiviZo.Properties.Resources.FolderStar_48;
            this.btnItemDefault.ImageScaling = ToolStripItemImageScaling.None;
            this.btnItemDefault.ImageTransparentColor = Color.Magenta;
            this.btnItemDefault.Name = "btnItemDefault";
            this.btnItemDefault.Size = new Size(82, 66);
            this.btnItemDefault.Text = "既定に設定";
            this.btnItemDefault.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnItemDefault.ToolTipText = "既定に設定 (Ctrl+M)";
            this.btnItemDefault.Click += new EventHandler(this.btnItemDefault_Click);
            // btnReleaseDefault
            this.btnReleaseDefault.Enabled = false;
            this.btnReleaseDefault.Image = MiviZo.Properties.Resources.FolderStarSilver_48;
            this.btnReleaseDefault.ImageScaling = ToolStripItemImageScaling.None;
            this.btnReleaseDefault.ImageTransparentColor = Color.Magenta;
            this.btnReleaseDefault.Name = "btnReleaseDefault";
            this.btnReleaseDefault.Size = new Size(84, 66);
            this.btnReleaseDefault.Text = "既定解除";
            this.btnReleaseDefault.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnReleaseDefault.ToolTipText = "既定解除";
            this.btnReleaseDefault.Click += new EventHandler(this.btnReleaseDefault_Click);
            // btnWindows
            this.btnWindows.Image = MiviZo.Properties.Resources.FolderGreen_48;
            this.btnWindows.ImageScaling = ToolStripItemImageScaling.None;
            this.btnWindows.ImageTransparentColor = Color.Magenta;
            this.btnWindows.Name = "btnWindows";
            this.btnWindows.Size = new Size(52, 66);
            this.btnWindows.Text = "Windows";
            this.btnWindows.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnWindows.ToolTipText = "Windows (Ctrl+H)";
            this.btnWindows.Click += new EventHandler(this.btnwindows_Click);
            // lstPos
            this.lstPos.Columns.AddRange(new ColumnHeader[] { this.colIcon, this.colId, this.colName, this.colMethod, this.colDevice, this.colLine, this.colCurrency, this.colPosId, this.colLineNo });
            this.lstPos.Dock = DockStyle.Fill;
            this.lstPos.FullRowSelect = true;
            this.lstPos.GridLines = true;
            this.lstPos.HideSelection = false;
            this.lstPos.Location = new Point(0, 94);
            this.lstPos.MultiSelect = false;
            this.lstPos.Name = "lstPos";
            this.lstPos.RightToLeftLayout = true;
            this.lstPos.Size = new Size(1030, 263);
            this.lstPos.SmallImageList = this.ilsIN;
            this.lstPos.TabIndex = 2;
            this.lstPos.UseCompatibleStateImageBehavior = false;
            this.lstPos.View = View.Details;
            this.lstPos.ColumnClick += new ColumnClickEventHandler(this.ColumnClick);
            this.lstPos.SelectedIndexChanged += new EventHandler(this.Start_SelectedIndexChanged);
            this.lstPos.DoubleClick += new EventHandler(this.Edit_Click);
            // columns
            this.colIcon.Text = "";
            this.colIcon.Width = 24;
            this.colId.Text = "ID";
            this.colId.Width = 80;
            this.colName.Text = "ポス名";
            this.colName.Width = 100;
            this.colMethod.Text = "メソッド";
            this.colMethod.Width = 100;
            this.colDevice.Text = "ポスログ";
            this.colDevice.Width = 150;
            this.colLine.Text = "行";
            this.colLine.Width = 100;
            this.colCurrency.Text = "通貨";
            this.colCurrency.Width = 100;
            this.colPosId.Text = "ポス機のID";
            this.colPosId.Width = 100;
            this.colLineNo.Text = "行番号";
            this.colLineNo.Width = 100;
            // ilsIN
            this.ilsIN.ColorDepth = ColorDepth.Depth32Bit;
            this.ilsIN.ImageSize = new Size(16, 16);
            this.ilsIN.TransparentColor = Color.Transparent;
            // toolStrip3
            this.toolStrip3.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.lblSearch, this.txtSearch, this.btnRefresh, this.btnClose, this.btnResize });
            this.toolStrip3.Location = new Point(0, 69);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(1030, 25);
            this.toolStrip3.TabIndex = 4;
            this.toolStrip3.Text = "toolStrip3";
            // lblSearch
            this.lblSearch.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(49, 22);
            this.lblSearch.Text = "検索:";
            // txtSearch
            this.txtSearch.BorderStyle = BorderStyle.FixedSingle;
            this.txtSearch.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(100, 25);
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // btnRefresh
            this.btnRefresh.Image = MiviZo.Properties.Resources.Refresh_16;
            this.btnRefresh.ImageTransparentColor = Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(91, 22);
            this.btnRefresh.Text = "更新";
            this.btnRefresh.ToolTipText = "更新 (F5)";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // btnClose
            this.btnClose.Alignment = ToolStripItemAlignment.Right;
            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClose.Image = MiviZo.Properties.Resources.up_1_16;
            this.btnClose.ImageScaling = ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(23, 22);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // btnResize
            this.btnResize.Alignment = ToolStripItemAlignment.Right;
            this.btnResize.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnResize.Image = MiviZo.Properties.Resources.Resize_16;
            this.btnResize.ImageScaling = ToolStripItemImageScaling.None;
            this.btnResize.ImageTransparentColor = Color.Magenta;
            this.btnResize.Name = "btnResize";
            this.btnResize.Size = new Size(23, 22);
            this.btnResize.Text = "列幅調整";
            this.btnResize.Click += new EventHandler(this.btnResize_Click);
            // PosListForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1030, 379);
            this.Controls.Add(this.lstPos);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "PosListForm";
            this.Text = "POS管理";
            this.Load += new EventHandler(this.Start_Load);
            this.KeyDown += new KeyEventHandler(this.lstItem_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
