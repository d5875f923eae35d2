/*
 * Shows the instalments of one person in one class. FillMethod reloads them, shows their count and
 * price sum, and clears the selection. ControlsEnable turns the edit, delete and SMS buttons on or
 * off together. Each of those handlers checks its button's Enabled before reading the first
 * selected object. Add and edit open PersonClassDetailAddForm as a dialog and reload only when it
 * returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// The instalments (periods or sessions bought) of one member's enrolment in one class,
    /// with add, edit, delete and the registration SMS of one.
    /// </summary>
    public class PersonClassDetailListForm : ListForm
    {
        private readonly int classId;
        private readonly int personId;
        /// <summary>
        /// The loaded list is kept so the status bar can sum it.
        /// </summary>
        private List<PersonClassDetail> details;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDelete;
        private ToolStripButton btnSMS;

        public PersonClassDetailListForm(int classId, int personId)
        {
            this.classId = classId;
            this.personId = personId;
            InitializeComponent();
            Init(this);
        }

        protected override void FillMethod()
        {
            details = PersonClassDetail.GetList(null, null, classId, personId, null);
            listView1.SetObjects(details);
            statusCount.Text = Utils.ToNumberString(details.Count, false);
            // Example: three rows priced 100, 200 and 300 show a sum of 600 followed by the
            // currency label.
            statusSum.Text = "جمع مبلغ: " + Utils.ToNumberString(details.Sum(x => x.Price), true) + " " + CurrencyLabel.Currency;
            // The selection is cleared after each reload, since the old selection may no longer
            // match the rows.
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = btnSMS.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The enrolment id is looked up from the class and person. A coach of 0 makes the new
            // instalment have no coach.
            PersonClassDetailAddForm form = new PersonClassDetailAddForm(0, PersonClass.GetPersonClassID(classId, personId), 0);
            if (form.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled)
            {
                return;
            }
            // Editing passes only the detail id; the other two arguments are 0 because the dialog
            // then loads the record by id.
            PersonClassDetailAddForm form = new PersonClassDetailAddForm(((PersonClassDetail)listView1.SelectedObjects[0]).ID, 0, 0);
            if (form.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled)
            {
                return;
            }
            PersonClassDetail item = (PersonClassDetail)listView1.SelectedObjects[0];
            // CanDelete is checked before asking for confirmation, so a blocked row never reaches
            // the question.
            if (PersonClassDetail.CanDelete(item.ID) != DeleteStates.OK)
            {
                MessageBoxFa.Show("این ردیف قابل حذف نیست", "حذف", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (MessageBoxFa.Show("از حذف ردیف مورد نظر اطمینان دارید؟", "حذف", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                PersonClassDetail.Delete(item.ID, false);
                FillMethod();
            }
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            if (btnSMS.Enabled)
            {
                // false sends through the SMS section instead of at once.
                PersonClassDetail.SendSMS(((PersonClassDetail)listView1.SelectedObjects[0]).ID, false);
            }
        }

        /// <summary>
        /// Each row of columns pairs an aspect name with a header. The columns are added to
        /// AllColumns and shown by RebuildColumns.
        /// </summary>
        private void InitializeComponent()
        {
            btnAdd = new ToolStripButton("جدید");
            btnEdit = new ToolStripButton("ویرایش");
            btnDelete = new ToolStripButton("حذف");
            btnSMS = new ToolStripButton("پیامک");
            btnAdd.Click += btnAdd_Click;
            btnEdit.Click += btnEdit_Click;
            btnDelete.Click += btnDelete_Click;
            btnSMS.Click += btnSMS_Click;
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnSMS });
            panel1.Controls.Add(toolStrip1);
            panel1.Height = 25;
            string[,] columns = { { "StartDate", "شروع" }, { "FinishDate", "پایان" }, { "Sessions", "جلسات" }, { "Price", "مبلغ" }, { "Desc", "توضیحات" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                OLVColumn column = new OLVColumn { AspectName = columns[i, 0], Text = columns[i, 1], Width = 110 };
                listView1.AllColumns.Add(column);
            }
            listView1.RebuildColumns();
            ActivateEnable = true;
            KeyDown += (s, e) => CheckKeyDown(e);
            ClientSize = new System.Drawing.Size(640, 360);
            Name = "PersonClassDetailListForm";
            Text = "جزئیات ثبت نام";
        }
    }
}
