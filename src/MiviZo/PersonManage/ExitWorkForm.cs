/*
 * Sets the end time of a visit in minutes. The constructor fills works and the combo in the same
 * order, so SelectedIndex indexes works directly. Save reads the picked time. If it is earlier
 * than the visit's start, Save adds a day, then updates the visit and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.EasyMaskedTextBox;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// Records (or corrects) the exit time of a visit: the visit given, or with 0 one of the
    /// last day's open visits picked from the list. An exit before the entry counts as after
    /// midnight.
    /// </summary>
    public class ExitWorkForm : LocalForm
    {
        private readonly List<Work> works;
        private readonly ComboBox cmbWork = new ComboBox { Name = "cmbWork", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly EasyTimePicker txtEndTime = new EasyTimePicker { Name = "txtEndTime", Width = 80 };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ثبت خروج" };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "انصراف", DialogResult = DialogResult.Cancel };

        public ExitWorkForm(int workId)
        {
            InitializeComponent();
            // With no id given, only visits from GetLast24H that have no EndTime are listed.
            works = workId > 0 ? new List<Work> { Work.Get(workId) } : Work.GetLast24H(null).Where(w => !w.EndTime.HasValue).ToList();
            foreach (Work work in works)
            {
                cmbWork.Items.Add(work.PersonInfo.Name);
            }
            // With no open visits nothing is selected, and Save refuses.
            cmbWork.SelectedIndex = works.Count > 0 ? 0 : -1;
            // A visit given by id can't be swapped for another.
            cmbWork.Enabled = workId == 0;
            // The default is now; for a given visit that already has an exit, that exit replaces
            // it.
            txtEndTime.Value = DateTime.Now;
            if (workId > 0 && works[0].EndTime.HasValue)
            {
                txtEndTime.SetTime(works[0].EndTime.Value);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbWork.SelectedIndex < 0)
            {
                MessageBoxFa.Show("ورودی برای ثبت خروج انتخاب نشده است", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            Work work = works[cmbWork.SelectedIndex];
            int time = txtEndTime.GetTime();
            // Example: a start of 1380 (23:00) and an exit of 60 (01:00) store 1500. Without a
            // start, the time is kept as picked.
            if (work.StartTime.HasValue && time < work.StartTime.Value)
            {
                time += 1440;
            }
            work.EndTime = time;
            Work.Update(work);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { new Label { Text = "ورود", AutoSize = true }, cmbWork, new Label { Text = "ساعت خروج", AutoSize = true }, txtEndTime, btnSave, btnCancel });
            btnSave.Click += btnSave_Click;
            Controls.Add(panel);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(340, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ExitWorkForm";
            Text = "ثبت خروج";
        }
    }
}
