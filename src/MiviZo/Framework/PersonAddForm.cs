/*
 * Edits one Person object held for the form's lifetime. The constructors load or create it,
 * ShowPerson copies it into the boxes, and the save handler validates, copies the boxes back and
 * writes it. A person loaded by id keeps its ID and is updated; a new person or a copy has ID 0
 * and is inserted, with the returned ID stored back. InitializeComponent runs before ShowPerson
 * because it fills the sex list that ShowPerson selects in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SSP1126.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// Adds a member (or a coach, when the list's type is the coach type), edits one by id, or
    /// adds a copy of one; the name is required.
    /// </summary>
    public class PersonAddForm : LocalForm
    {
        private readonly Person person;
        private readonly TextBox txtFirstName = new TextBox { Name = "txtFirstName" };
        private readonly TextBox txtLastName = new TextBox { Name = "txtLastName" };
        private readonly ComboBox cmbSex = new ComboBox { Name = "cmbSex", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtMobile = new TextBox { Name = "txtMobile" };
        private readonly TextBox txtTel = new TextBox { Name = "txtTel" };
        private readonly TextBox txtNationalCode = new TextBox { Name = "txtNationalCode" };
        private readonly TextBox txtAddress = new TextBox { Name = "txtAddress" };
        private readonly TextBox txtDesc = new TextBox { Name = "txtDesc" };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "انصراف", DialogResult = DialogResult.Cancel };

        public PersonAddForm(int id, string type)
        {
            InitializeComponent();
            // Any type other than the coach constant becomes a member. A new person is active and
            // starts in an empty group with id 0.
            person = id > 0 ? Person.Get(id) : new Person { Type = type == SoftConst.PERSON_TYPE_COACH ? SoftConst.PERSON_TYPE_COACH : SoftConst.PERSON_TYPE_MEMBER, Status = true, GroupInfo = new PersonGroup(0, "") };
            Text = id > 0 ? "ویرایش شخص" : "شخص جدید";
            ShowPerson();
        }

        public PersonAddForm(Person copy)
        {
            InitializeComponent();
            // The copy is reloaded by its id rather than used as passed. Its ID is then reset to 0
            // so saving inserts a new person instead of overwriting the source.
            person = Person.Get(copy.ID);
            person.ID = 0;
            Text = "کپی شخص";
            ShowPerson();
        }

        private void ShowPerson()
        {
            txtFirstName.Text = person.FirstName;
            txtLastName.Text = person.LastName;
            // Any value other than "زن", empty included, selects index 0; this relies on the item
            // order "مرد", "زن" set in InitializeComponent.
            cmbSex.SelectedIndex = person.Sex == "زن" ? 1 : 0;
            txtMobile.Text = person.Mobile;
            txtTel.Text = person.Tel;
            txtNationalCode.Text = person.NationalCode;
            txtAddress.Text = person.Address;
            txtDesc.Text = person.Desc;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Either part of the name alone is enough; only both blank is refused.
            if (txtFirstName.Text.Trim() == "" && txtLastName.Text.Trim() == "")
            {
                MessageBoxFa.Show("نام شخص را وارد کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Checks run in order: national code, then mobile, then full name. The first match
            // names the field in the message, and a blank national code or mobile skips its own
            // check. For example, a blank national code with a mobile already in use reports the
            // mobile.
            string duplicate = txtNationalCode.Text.Trim() != "" && Person.CheckDuplicateNational(person.ID, txtNationalCode.Text) ? "کد ملی"
                : txtMobile.Text.Trim() != "" && Person.CheckDuplicateMobile(person.ID, txtFirstName.Text.Trim(), txtLastName.Text.Trim(), txtMobile.Text.Trim()) ? "تلفن همراه"
                : Person.CheckDuplicate(person.ID, txtFirstName.Text, txtLastName.Text) ? "نام و نام خانوادگی" : "";
            if (duplicate != "")
            {
                MessageBoxFa.Show(duplicate + " تکراری است", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            person.FirstName = txtFirstName.Text.Trim();
            person.LastName = txtLastName.Text.Trim();
            // Stores the caption of the chosen item, not its index.
            person.Sex = cmbSex.Text;
            person.Mobile = txtMobile.Text.Trim();
            person.Tel = txtTel.Text.Trim();
            person.NationalCode = txtNationalCode.Text.Trim();
            person.Address = txtAddress.Text.Trim();
            person.Desc = txtDesc.Text.Trim();
            if (person.ID > 0)
            {
                Person.Update(person);
            }
            else
            {
                // Insert returns the new id, which is kept on the object.
                person.ID = Person.Insert(person);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Places each caption in column 0 and its box in column 1 on the same row, with the two
        /// buttons on the row after the last box. Enter triggers save and Escape triggers cancel
        /// through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            cmbSex.Items.AddRange(new object[] { "مرد", "زن" });
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            string[] captions = { "نام", "نام خانوادگی", "جنسیت", "تلفن همراه", "تلفن ثابت", "کد ملی", "نشانی", "توضیحات" };
            Control[] boxes = { txtFirstName, txtLastName, cmbSex, txtMobile, txtTel, txtNationalCode, txtAddress, txtDesc };
            for (int i = 0; i < boxes.Length; i++)
            {
                table.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Right }, 0, i);
                boxes[i].Width = 220;
                table.Controls.Add(boxes[i], 1, i);
            }
            table.Controls.Add(btnSave, 0, boxes.Length);
            table.Controls.Add(btnCancel, 1, boxes.Length);
            btnSave.Click += btnSave_Click;
            Controls.Add(table);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Name = "PersonAddForm";
        }
    }
}
