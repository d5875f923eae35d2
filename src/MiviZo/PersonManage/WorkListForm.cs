/*
 * Shows work records filtered by a date range and an optional person, and fills in the overridden
 * ListForm hooks: FillFilters loads the person combo, FillMethod reloads the list, and
 * ControlsEnable switches the buttons that need a selected row. The toolbar buttons and Ctrl
 * shortcuts open entry, exit, group-add and import actions; each modal dialog that returns OK
 * reloads the list through FillMethod. The works and person fields are shared state: FillMethod
 * reads person by combo index and refills works, which the group SMS action then sends to. A
 * selection change loads the chosen person's photo into lblPhoto.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Forms;
using ValdaLor.Controls;

using ValdaLor.Code;
using ValdaLor.Classes;
using App.Config;
using ComboHelpers;

namespace MiviZo.PersonManage
{
    public partial class WorkListForm : ListForm
    {
        /// <summary>
        /// Rows from the last FillMethod call, so group SMS goes to exactly what the current filter
        /// shows.
        /// </summary>
        private List<Work> works;

        /// <summary>
        /// FillMethod indexes this list by cmbPerson.SelectedIndex, so its order must match the
        /// order the combo was filled in.
        /// </summary>
        private List<Person> person;


        public WorkListForm()
        {
            InitializeComponent();
            // Added at runtime rather than in the designer; its handler imports and then reloads
            // the list.
            mainToolStrip.Items.Add(new ToolStripButton("Excel", null, btnExcel_Click, "btnExcel"));

            cmbInterval.SelectedIndex = 1;

            // Builds aspect getters from the Work type, so each column's AspectName reads a Work
            // member.
            TypedObjectListView<Work> objects = new TypedObjectListView<Work>(listView1);

            objects.GenerateAspectGetters();

            Init(this);


            // The designer sizes the photo label 66x66; this setting shrinks it to 23x23.
            if (Utils.DisplayData.ToolbarImageSize == 1)
                lblPhoto.Size = new Size(23, 23);

            cmbInterval.SelectedIndex = 1;
        }

        protected override void FillFilters()
        {
            person = Person.GetList();
            ControlHelpers.FillPersonToolStripCombo(ref cmbPerson, person);
        }

        protected override void FillMethod()
        {
            // Null means no person filter, which happens when the combo has no selection (index
            // -1); index 2 would filter on person[2].ID.
            int? personID = null;

            if (cmbPerson.SelectedIndex >= 0)
                personID = person[cmbPerson.SelectedIndex].ID;

            works = Work.GetList(faDateFrom.Value, faDateTo.Value, personID);

            listView1.SetObjects(works);

            statusCount.Text = Utils.ToNumberString(works.Count, false);
        }

        protected override void ControlsEnable(bool en)
        {
            // The six buttons that act on a selected row switch together; btnEntry and btnGroupAdd
            // are left out and stay usable with no selection.
            btnSMS.Enabled = btnGroupSMS.Enabled = en;

            btnDelete.Enabled = en;

            btnEditExit.Enabled = en;

            btnEdit.Enabled = en;

            btnExit.Enabled = en;
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void btnEntry_Click(object sender, EventArgs e)
        {
            // The guard keeps a direct call, such as from the key handler, from acting while the
            // button is disabled.
            if (btnEntry.Enabled)
            {
                // Id 0 opens the dialog for a new record.
                EntryWorkForm win = new EntryWorkForm(0);

                if (win.ShowDialog() == DialogResult.OK)
                    FillMethod();
            }
        }


        protected override void btnExcel_Click(object sender, EventArgs e)
        {
            Work.ImportExcel();
            FillMethod();
        }

        protected override void btnGroupAdd_Click(object sender, EventArgs e)
        {
            if (btnGroupAdd.Enabled)
            {
                // Opened modeless as an MDI child, so the list is not reloaded when it closes.
                EntryGroupAddForm win = new EntryGroupAddForm();
                win.MdiParent = ParentForm;
                win.Show();
            }
        }
        /// <summary>
        /// 退场
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (btnExit.Enabled)
            {
                // With no selected row the exit dialog receives 0.
                int pw = 0;

                if (listView1.SelectedObjects.Count > 0)
                    pw = ((Work)listView1.SelectedObjects[0]).ID;

                ExitWorkForm win = new ExitWorkForm(pw);

                if (win.ShowDialog() == DialogResult.OK)
                    FillMethod();
            }
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
            {
                // MultiSelect is off, so the first selected object is the only one.
                int id = ((Work)listView1.SelectedObjects[0]).ID;

                EntryWorkForm win = new EntryWorkForm(id);
                if (win.ShowDialog() == DialogResult.OK)
                    FillMethod();
            }
        }

        private void btnEditExit_Click(object sender, EventArgs e)
        {
            if (btnEditExit.Enabled)
            {
                Work w = ((Work)listView1.SelectedObjects[0]);
                // A record with no EndTime has not exited yet; a message is shown and no dialog
                // opens.
                if (w.EndTime == null)
                {
                    MessageBoxFa.Show("请先退场,再修改", "提示", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    return;
                }
                ExitWorkForm win = new ExitWorkForm(w.ID);

                if (win.ShowDialog() == DialogResult.OK)
                    FillMethod();
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;

            Work work = (Work)listView1.SelectedObjects[0];

            DeleteStates st = Work.CanDelete(work.ID);

            // Only an OK state leads to the confirmation; any other state leaves the record
            // untouched with no message.
            if (st == DeleteStates.OK)
            {
                if (MessageBoxFa.Show("您确认要删除该工作人员？", "提示", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information)
                    == MBFDialogResult.Yes)
                {
                    Work.Delete(work, false);

                    FillMethod();
                }
            }
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            if (btnSMS.Enabled)
            {
                SendEntrySMS(new List<Work> { (Work)listView1.SelectedObjects[0] }, false);
            }
        }
        private void btnGroupSMS_Click(object sender, EventArgs e)
        {
            // Sends for every loaded row with auto set to true.
            SendEntrySMS(works, true);
        }

        /// <summary>
        /// Each visit's entry SMS as the entry forms send it, to the member's row with the visit's
        /// enrolment: auto sends at once where the section sends on its own, else the sending
        /// form shows the message.
        /// </summary>
        internal static void SendEntrySMS(List<Work> visits, bool auto)
        {
            foreach (Work work in visits)
            {
                string result = "";
                // The person is loaded again by ID, the class only when the visit has one
                // (otherwise null), and each result string is discarded.
                Work.SendEntrySMS(Person.Get(work.PersonInfo.ID), work, work.PersonClassInfo == null ? null : PersonClass.Get(work.PersonClassInfo.ID), "", auto, ref result);
            }
        }
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedObjects.Count > 0)
            {
                int q = ((Work)listView1.SelectedObjects[0]).PersonInfo.ID;

                // The photo path is built from the application directory, a configured folder
                // setting and the selected row's person ID.
                string e3 = ClubConfiguration.AppDirectory
                    + Resources2.StringTable.Lookup(27563423 ^ 27561739)
                    + ClubConfiguration.SettingText06
                    + Resources2.StringTable.Lookup(-(-585647274) ^ 585653822)
                    + q.ToString()
                    + Resources2.StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489504111);

                ControlHelpers.SetBackgroundImage(lblPhoto, e3, Resources2.StringTable.Lookup(1327501961 ^ 1328171523));
            }
            else
                ControlHelpers.SetBackgroundImage(lblPhoto, "", Resources2.StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016074389));
        }

        private void WorkListForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Base key handling runs first; the Ctrl shortcuts below fire only while their button
            // is enabled. For example, Ctrl+D with no row selected does nothing, because btnDelete
            // is disabled.
            CheckKeyDown(e);

            if (e.Control)
            {
                if (e.KeyCode == Keys.I && btnEntry.Enabled)
                    btnEntry_Click(this, e);
                else if (e.KeyCode == Keys.O && btnExit.Enabled)
                    btnExit_Click(this, e);
                else if (e.KeyCode == Keys.E && btnEdit.Enabled)
                    btnEdit_Click(this, e);
                else if (e.KeyCode == Keys.K && btnEditExit.Enabled)
                    btnEditExit_Click(this, e);
                else if (e.KeyCode == Keys.D && btnDelete.Enabled)
                    btnDelete_Click(this, e);
                else if (e.KeyCode == Keys.P && btnGroupSMS.Enabled)
                    btnGroupSMS_Click(this, e);
            }
        }
    }
}
