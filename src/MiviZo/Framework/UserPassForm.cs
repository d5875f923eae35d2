/*
 * Checks the signed-in user's current password and then saves a new one. The constructor keeps
 * only the user id. Save loads that user and compares the typed current password with the stored
 * one. It then requires a non-blank new password typed the same way twice, writes it with
 * User.Update and closes with DialogResult.OK. Each failed check shows an error and leaves the
 * form open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// Changes a user's password: the current one, then the new one twice.
    /// </summary>
    public class UserPassForm : LocalProForm
    {
        private readonly int userId;
        private readonly TextBox txtOldPass = new TextBox { Name = "txtOldPass", UseSystemPasswordChar = true };
        private readonly TextBox txtNewPass = new TextBox { Name = "txtNewPass", UseSystemPasswordChar = true };
        private readonly TextBox txtRepeatPass = new TextBox { Name = "txtRepeatPass", UseSystemPasswordChar = true };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };

        public UserPassForm(int userId)
        {
            this.userId = userId;
            InitializeComponent();
            Init();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The user is loaded on every press of Save, so the check always uses the record as it
            // stands at that moment.
            User user = User.Get(userId);
            // The comparison is exact and untrimmed, so surrounding spaces count.
            if (txtOldPass.Text != user.Password)
            {
                MessageBoxFa.Show("رمز عبور فعلی اشتباه است", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Only this blank test trims the text; the new password is compared and saved with any
            // spaces it has.
            if (txtNewPass.Text.Trim() == "")
            {
                MessageBoxFa.Show("رمز عبور جدید را وارد کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (txtNewPass.Text != txtRepeatPass.Text)
            {
                MessageBoxFa.Show("تکرار رمز عبور با رمز عبور جدید یکسان نیست", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            user.Password = txtNewPass.Text;
            User.Update(user);
            MessageBoxFa.Show("رمز عبور تغییر کرد", "تغییر رمز عبور", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Three label and box rows come first, with the save button under the boxes; AcceptButton
        /// lets Enter run Save.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            string[] captions = { "رمز عبور فعلی", "رمز عبور جدید", "تکرار رمز عبور" };
            Control[] boxes = { txtOldPass, txtNewPass, txtRepeatPass };
            for (int i = 0; i < boxes.Length; i++)
            {
                table.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Right }, 0, i);
                boxes[i].Width = 180;
                table.Controls.Add(boxes[i], 1, i);
            }
            table.Controls.Add(btnSave, 1, boxes.Length);
            btnSave.Click += btnSave_Click;
            Controls.Add(table);
            table.BringToFront();
            AcceptButton = btnSave;
            ClientSize = new Size(340, 170);
            Name = "UserPassForm";
            Text = "تغییر رمز عبور";
        }
    }
}
