/*
 * Edits one instalment of an enrolment. The constructor either loads the instalment by id or
 * builds a new one for the enrolment, then copies its values into the boxes. Save copies the boxes
 * back. It inserts when the ID is 0 and updates otherwise, then closes with OK.
 */
using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// Adds an instalment to an enrolment (detailId 0, personClassId given) or edits one
    /// (detailId given): its period, sessions, price and notes.
    /// </summary>
    public class PersonClassDetailAddForm : LocalForm
    {
        private readonly PersonClassDetail detail;
        private readonly EasyDateTime txtStart = new EasyDateTime { Name = "txtStart" };
        private readonly EasyDateTime txtFinish = new EasyDateTime { Name = "txtFinish" };
        private readonly NumericTextBox txtSessions = new NumericTextBox { Name = "txtSessions", HasDecimal = true };
        private readonly NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice" };
        private readonly TextBox txtDesc = new TextBox { Name = "txtDesc" };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "انصراف", DialogResult = DialogResult.Cancel };

        public PersonClassDetailAddForm(int detailId, int personClassId, int coachId)
        {
            InitializeComponent();
            if (detailId > 0)
            {
                detail = PersonClassDetail.Get(detailId);
            }
            else
            {
                // A new instalment starts today. A coachId above 0 becomes a Person carrying only
                // that id; 0 leaves no coach.
                detail = new PersonClassDetail { PersonClassID = personClassId, StartDate = DateTime.Today, CoachInfo = coachId > 0 ? new Person(coachId, "") : null };
                // A new instalment gets a receipt object with ID 0 and a bank with ID 0.
                detail.ReceiveInfo = new Receive(0, "") { BankInfo = new Bank(0, "") };
            }
            txtStart.Value = detail.StartDate;
            txtFinish.Value = detail.FinishDate;
            // Sessions accepts decimals, while price does not.
            txtSessions.Text = detail.Sessions.ToString();
            txtPrice.Text = detail.Price.ToString();
            txtDesc.Text = detail.Desc;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the start date is required; an empty finish date is saved as no value.
            if (!txtStart.Value.HasValue)
            {
                MessageBoxFa.Show("تاریخ شروع را مشخص کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            detail.StartDate = txtStart.Value.Value;
            detail.FinishDate = txtFinish.Value;
            detail.Sessions = txtSessions.GetValue();
            // Price and MainPrice both take the typed amount, also when editing.
            detail.Price = detail.MainPrice = txtPrice.GetValue();
            detail.Desc = txtDesc.Text;
            if (detail.ID > 0)
            {
                PersonClassDetail.Update(detail);
            }
            else
            {
                // The id returned by Insert is kept on the detail.
                detail.ID = PersonClassDetail.Insert(detail);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            string[] captions = { "تاریخ شروع", "تاریخ پایان", "تعداد جلسات", "مبلغ", "توضیحات" };
            Control[] boxes = { txtStart, txtFinish, txtSessions, txtPrice, txtDesc };
            for (int i = 0; i < boxes.Length; i++)
            {
                table.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Right }, 0, i);
                boxes[i].Width = 180;
                table.Controls.Add(boxes[i], 1, i);
            }
            table.Controls.Add(btnSave, 0, boxes.Length);
            table.Controls.Add(btnCancel, 1, boxes.Length);
            btnSave.Click += btnSave_Click;
            Controls.Add(table);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "PersonClassDetailAddForm";
            Text = "دوره ثبت نام";
        }
    }
}
