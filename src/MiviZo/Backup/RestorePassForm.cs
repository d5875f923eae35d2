/*
 * A modal check placed before a restore. The caller passes the user name and password read from
 * the backup, and the form closes with OK only when the typed values match both. A wrong pair
 * keeps it open with an error message, and Cancel closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;

namespace MiviZo.Backup
{
    /// <summary>
    /// Asks for the user name and password stored in the backup before it is restored: OK only
    /// when both match.
    /// </summary>
    public class RestorePassForm : ValdaLor.Forms.LocalForm
    {
        private readonly string user;
        private readonly string password;
        private readonly TextBox txtUser = new TextBox { Name = "txtUser", Location = new Point(12, 12), Width = 200 };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(12, 42), Width = 200, UseSystemPasswordChar = true };

        public RestorePassForm(string user, string password)
        {
            this.user = user;
            this.password = password;
            Text = "کلمه عبور پشتیبان";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 110);
            Button btnOk = new Button { Name = "btnOk", Text = "تایید", Location = new Point(12, 75) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "انصراف", Location = new Point(100, 75), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(new Label { Text = "نام کاربری", Location = new Point(220, 15), AutoSize = true });
            Controls.Add(new Label { Text = "کلمه عبور", Location = new Point(220, 45), AutoSize = true });
            Controls.AddRange(new Control[] { txtUser, txtPassword, btnOk, btnCancel });
            // The OK button has no DialogResult of its own, so Enter runs btnOk_Click and the form
            // closes only through the check below.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The typed values are trimmed, but the stored ones are not. The comparison is exact
            // and case-sensitive. A stored value that is null, or that has spaces at either end,
            // can never match.
            if (txtUser.Text.Trim() == user && txtPassword.Text.Trim() == password)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBoxFa.Show("نام کاربری یا کلمه عبور اشتباه است", "بازیابی");
        }
    }
}
