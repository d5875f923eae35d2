using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComboHelpers;
using Formatting;
using MiviZo;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;

namespace ValdaLor.Forms
{
    /// <summary>
    /// The base of the list forms: the subclass's tool strips go in panel1, its rows in
    /// listView1; a date range bar (DisplayDate) with preset intervals, a status bar with the
    /// count and the sum, and the add, edit, delete and refresh handlers the subclass overrides.
    /// Init loads the filters and the list and reloads the list when a filter changes, when
    /// refresh or F5 is pressed, and (ActivateEnable) each time the form is activated.
    /// </summary>
    public class ListForm : LocalForm
    {
        protected Panel panel1;
        protected Panel panel2;
        protected EasyListView listView1;
        protected FlowLayoutPanel pnlDate;
        protected Label lblDateFrom;
        protected Label lblDateTo;
        protected ComboBox cmbInterval;
        protected EasyDateTime faDateFrom;
        protected EasyDateTime faDateTo;
        protected Button btnRefresh;
        protected StatusStrip statusStrip1;
        protected ToolStripStatusLabel statusCount;
        protected ToolStripStatusLabel statusSum;
        private ToolStrip toolStrip;
        private readonly List<ToolStripItem> rowItems = new List<ToolStripItem>();
        private Action addRow;
        private Action editRow;
        private Action deleteRows;

        public ListForm()
        {
            panel1 = new Panel { Dock = DockStyle.Top, Height = 70 };
            panel2 = new Panel { Dock = DockStyle.Right, Width = 5 };
            listView1 = new EasyListView { Dock = DockStyle.Fill, Name = "listView1" };
            lblDateFrom = new Label { Text = "از تاریخ :", AutoSize = true, Margin = new Padding(3, 7, 3, 0) };
            lblDateTo = new Label { Text = "تا تاریخ :", AutoSize = true, Margin = new Padding(3, 7, 3, 0) };
            cmbInterval = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cmbInterval.Items.AddRange(new object[] { "دلخواه", "امروز", "این هفته", "این ماه", "امسال", "از تاریخ", "تا تاریخ", "همه" });
            faDateFrom = new EasyDateTime { Width = 90, Name = "faDateFrom" };
            faDateTo = new EasyDateTime { Width = 90, Name = "faDateTo" };
            btnRefresh = new Button { Text = "نمایش", AutoSize = true };
            pnlDate = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, Visible = false };
            pnlDate.Controls.AddRange(new Control[] { cmbInterval, lblDateFrom, faDateFrom, lblDateTo, faDateTo, btnRefresh });
            statusCount = new ToolStripStatusLabel();
            statusSum = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { new ToolStripStatusLabel("تعداد :"), statusCount, statusSum });
            Controls.Add(listView1);
            Controls.Add(panel2);
            Controls.Add(pnlDate);
            Controls.Add(panel1);
            Controls.Add(statusStrip1);
        }

        /// <summary>
        /// Reload the list each time the form is activated.
        /// </summary>
        public bool ActivateEnable { get; set; }

        /// <summary>
        /// Show the date range bar.
        /// </summary>
        public bool DisplayDate { get; set; }

        protected void Init(Form form)
        {
            form.KeyPreview = true;
            pnlDate.Visible = DisplayDate;
            if (DisplayDate)
            {
                cmbInterval.SelectedIndex = 3;
                SetInterval();
                cmbInterval.SelectedIndexChanged += (s, e) =>
                {
                    SetInterval();
                    FillMethod();
                };
            }
            btnRefresh.Click += btnRefresh_Click;
            listView1.SelectedIndexChanged += (s, e) => ControlsEnable(listView1.SelectedIndices.Count > 0);
            form.Activated += (s, e) =>
            {
                if (ActivateEnable)
                {
                    FillMethod();
                }
            };
            FillFilters();
            foreach (Control control in panel1.Controls)
            {
                if (control is ToolStrip)
                {
                    foreach (ToolStripItem item in ((ToolStrip)control).Items)
                    {
                        if (item is ToolStripComboBox)
                        {
                            ((ToolStripComboBox)item).SelectedIndexChanged += btnRefresh_Click;
                        }
                        else if (item is EasyMultiColumnToolStripComboBox)
                        {
                            ((EasyMultiColumnToolStripComboBox)item).ComboBox.SelectedIndexChanged += btnRefresh_Click;
                        }
                    }
                }
            }
            ControlsEnable(false);
            FillMethod();
        }

        private void SetInterval()
        {
            DateTime? from = faDateFrom.Value, to = faDateTo.Value;
            Utils.SetDates(cmbInterval.SelectedIndex, ref from, ref to);
            faDateFrom.Value = from;
            faDateTo.Value = to;
        }

        /// <summary>
        /// The list's own keys: F5 reloads, Ctrl+N adds, Ctrl+E edits, Ctrl+D deletes.
        /// </summary>
        protected void CheckKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                btnRefresh_Click(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.N)
            {
                btnAdd_Click(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                btnEdit_Click(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                btnDelete_Click(this, e);
            }
        }

        protected void DeselectAll()
        {
            listView1.DeselectAll();
            ControlsEnable(false);
        }

        protected virtual void FillFilters()
        {
        }

        protected virtual void FillMethod()
        {
        }

        /// <summary>
        /// Enables the tool strip items that act on the selected row (AddTool's onRow).
        /// </summary>
        protected virtual void ControlsEnable(bool en)
        {
            foreach (ToolStripItem item in rowItems)
            {
                item.Enabled = en;
            }
        }

        protected virtual void btnRefresh_Click(object sender, EventArgs e)
        {
            FillMethod();
        }

        protected virtual void btnAdd_Click(object sender, EventArgs e)
        {
            addRow?.Invoke();
        }

        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
            if (editRow != null && listView1.SelectedIndices.Count > 0)
            {
                editRow();
            }
        }

        protected virtual void btnDelete_Click(object sender, EventArgs e)
        {
            deleteRows?.Invoke();
        }

        protected virtual void btnCopy_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnGroupAdd_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnExcel_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnSMS_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds an item to the form's tool strip in panel1; an item that acts on the selected row
        /// (onRow) is enabled only while a row is selected.
        /// </summary>
        protected T AddTool<T>(T item, bool onRow) where T : ToolStripItem
        {
            if (toolStrip == null)
            {
                toolStrip = new ToolStrip { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
                panel1.Controls.Add(toolStrip);
                panel1.Height = 27;
            }
            toolStrip.Items.Add(item);
            if (onRow)
            {
                rowItems.Add(item);
            }
            return item;
        }

        protected ToolStripButton AddButton(string name, string text, EventHandler click, bool onRow)
        {
            ToolStripButton button = new ToolStripButton(text) { Name = name };
            button.Click += click;
            return AddTool(button, onRow);
        }

        /// <summary>
        /// The add, edit and delete buttons with their keys; a double click edits. Add opens edit
        /// on the row create makes, edit on the selected row; delete deletes the selected rows as
        /// DeleteSelected does.
        /// </summary>
        protected void AddEditButtons<T>(Func<T> create, Action<T> edit, Func<int, string> reason, Action<int> delete)
        {
            addRow = () => edit(create());
            editRow = () => edit(Selected<T>());
            deleteRows = () => DeleteSelected(reason, delete);
            AddButton("btnAdd", "جدید", btnAdd_Click, false);
            AddButton("btnEdit", "ویرایش", btnEdit_Click, true);
            AddButton("btnDelete", "حذف", btnDelete_Click, true);
            KeyDown += (s, e) => CheckKeyDown(e);
            listView1.DoubleClick += (s, e) => btnEdit_Click(s, e);
        }

        /// <summary>
        /// A filter on the tool strip: its caption and a list whose first entry, "همه", filters
        /// nothing. Init reloads the list when the choice changes.
        /// </summary>
        protected ToolStripComboBox AddFilter(string caption, IEnumerable items)
        {
            AddTool(new ToolStripLabel(caption), false);
            ToolStripComboBox combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.Add("همه");
            combo.Items.AddRange(items.Cast<object>().ToArray());
            combo.SelectedIndex = 0;
            return AddTool(combo, false);
        }

        /// <summary>
        /// The id of the entity chosen in a filter, null for "همه".
        /// </summary>
        protected static int? IdOf(ToolStripComboBox filter)
        {
            return (filter.SelectedItem as IEntity)?.ID;
        }

        /// <summary>
        /// The status chosen in a filter of "فعال" and "غیرفعال", null for "همه".
        /// </summary>
        protected static bool? StatusOf(ToolStripComboBox filter)
        {
            return filter.SelectedIndex <= 0 ? (bool?)null : filter.SelectedIndex == 1;
        }

        /// <summary>
        /// The columns, as pairs of aspect name and caption: dates show in the Persian calendar,
        /// amounts as money.
        /// </summary>
        protected void AddColumns(params string[] columns)
        {
            for (int i = 0; i + 1 < columns.Length; i += 2)
            {
                listView1.AllColumns.Add(new OLVColumn { AspectName = columns[i], Text = columns[i + 1], Width = 130, AspectToStringConverter = ShowValue });
            }
            listView1.RebuildColumns();
        }

        private static string ShowValue(object value)
        {
            if (value is DateTime)
            {
                return DateFormatter.Convert((DateTime)value);
            }
            if (value is double)
            {
                return Utils.ToNumberString((double)value, true);
            }
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// A button that switches the selected row's status (changeStatus), then reloads the list;
        /// rows not active get the disabled row colour.
        /// </summary>
        protected void AddStatusSwitch<T>(Func<T, bool> active, Action<int> changeStatus, string name = "btnStatus", string text = "فعال / غیرفعال") where T : IEntity
        {
            AddButton(name, text, (s, e) =>
            {
                changeStatus(Selected<T>().ID);
                FillMethod();
            }, true);
            ShowDisabled(active);
        }

        /// <summary>
        /// Rows whose object is not active get the disabled row colour.
        /// </summary>
        protected void ShowDisabled<T>(Func<T, bool> active)
        {
            listView1.FormatRow += (s, e) =>
            {
                if (e.Model != null && !active((T)e.Model))
                {
                    e.Item.BackColor = listView1.DisabledRowBackColor;
                }
            };
        }

        /// <summary>
        /// Shows the rows with their count (and the sum of price, when given) and clears the
        /// selection.
        /// </summary>
        protected void ShowRows<T>(List<T> rows, Func<T, double> price = null)
        {
            listView1.SetObjects(rows);
            statusCount.Text = Utils.ToNumberString(rows.Count, false);
            if (price != null)
            {
                statusSum.Text = "جمع مبلغ: " + Utils.ToNumberString(rows.Sum(price), true) + " " + CurrencyLabel.Currency;
            }
            DeselectAll();
        }

        protected T Selected<T>()
        {
            return (T)listView1.SelectedObjects[0];
        }

        /// <summary>
        /// Deletes the selected rows after the question: reason tells why a row can't go ("" when
        /// it can). The list reloads when something was deleted.
        /// </summary>
        protected void DeleteSelected(Func<int, string> reason, Action<int> delete)
        {
            if (ControlHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, reason, delete))
            {
                FillMethod();
            }
        }

        /// <summary>
        /// The message on a harmless mistake; false keeps the dialog open.
        /// </summary>
        protected static bool Refuse(string text)
        {
            MessageBoxFa.Show(text, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            return false;
        }

        /// <summary>
        /// A drop-down list of entities with the one whose id is given chosen.
        /// </summary>
        protected static ComboBox EntityBox<T>(string name, List<T> items, int id) where T : IEntity
        {
            ComboBox box = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList };
            box.Items.AddRange(items.Cast<object>().ToArray());
            box.SelectedIndex = items.FindIndex(x => x.ID == id);
            return box;
        }

        /// <summary>
        /// The member groups, none chosen, for a dialog that adds a record for each member.
        /// </summary>
        protected static ComboBox GroupBox()
        {
            return EntityBox("cmbGroup", PersonGroup.GetList(), -1);
        }

        /// <summary>
        /// The members of the group chosen in a GroupBox.
        /// </summary>
        protected static List<Person> Members(ComboBox groupBox)
        {
            return Person.GetList(((PersonGroup)groupBox.SelectedItem).ID, null, null);
        }

        /// <summary>
        /// The plain add/edit dialog: a caption and a box a row, then Save and Cancel. Save runs
        /// save, which returns false (after its message) to keep the dialog open. True when saved;
        /// the list then reloads.
        /// </summary>
        protected bool ShowEditDialog(string title, string[] captions, Control[] boxes, Func<bool> save)
        {
            using (LocalForm form = new LocalForm { Name = "EditForm", Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MaximizeBox = false, MinimizeBox = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
                for (int i = 0; i < boxes.Length; i++)
                {
                    table.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Right }, 0, i);
                    boxes[i].Width = 220;
                    table.Controls.Add(boxes[i], 1, i);
                }
                Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };
                Button btnCancel = new Button { Name = "btnCancel", Text = "انصراف", DialogResult = DialogResult.Cancel };
                btnSave.Click += (s, e) =>
                {
                    if (save())
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                };
                table.Controls.Add(btnSave, 0, boxes.Length);
                table.Controls.Add(btnCancel, 1, boxes.Length);
                form.Controls.Add(table);
                form.AcceptButton = btnSave;
                form.CancelButton = btnCancel;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            FillMethod();
            return true;
        }

        /// <summary>
        /// The add/edit dialog of an amount on a date: whom (or what) it is for in forBox, the
        /// date, the amount (more than nothing), the bank in bankBox (none where null) and a
        /// description; all but the description are required. save gets the date, the amount and
        /// the description and writes the row.
        /// </summary>
        protected bool ShowAmountDialog(string title, string forCaption, ComboBox forBox, ComboBox bankBox, DateTime date, double price, string desc, Action<DateTime, double, string> save)
        {
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = price.ToString() };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = desc };
            List<string> captions = new List<string> { forCaption, "تاریخ", "مبلغ", "بانک", "توضیحات" };
            List<Control> boxes = new List<Control> { forBox, txtDate, txtPrice, bankBox, txtDesc };
            if (bankBox == null)
            {
                captions.RemoveAt(3);
                boxes.RemoveAt(3);
            }
            return ShowEditDialog(title, captions.ToArray(), boxes.ToArray(), () =>
            {
                if (forBox.SelectedItem == null)
                    return Refuse(forCaption + " را انتخاب کنید");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (txtPrice.GetValue() <= 0)
                    return Refuse("مبلغ را وارد کنید");
                if (bankBox != null && bankBox.SelectedItem == null)
                    return Refuse("بانک را انتخاب کنید");
                save(txtDate.Value.Value, txtPrice.GetValue(), txtDesc.Text.Trim());
                return true;
            });
        }
    }
}
