using System;
using System.Drawing;
using System.Windows.Forms;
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

        protected virtual void ControlsEnable(bool en)
        {
        }

        protected virtual void btnRefresh_Click(object sender, EventArgs e)
        {
            FillMethod();
        }

        protected virtual void btnAdd_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnDelete_Click(object sender, EventArgs e)
        {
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
    }
}
