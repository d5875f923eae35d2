using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.Backup
{
    /// <summary>
    /// The reminder the start shows when the last backup is more than a week old: it opens the
    /// backup form, or lets the user go on without one.
    /// </summary>
    public class CheckBackupForm : LocalProForm
    {
        public CheckBackupForm()
        {
            Text = "یادآوری پشتیبان گیری";
            ClientSize = new Size(380, 130);
            Label lblMessage = new Label { Text = "بیش از یک هفته از آخرین پشتیبان گیری گذشته است. برای حفظ اطلاعات اکنون پشتیبان بگیرید.", Location = new Point(10, 40), Size = new Size(360, 45) };
            Button btnBackup = new Button { Name = "btnBackup", Text = "پشتیبان گیری", Location = new Point(200, 92), Size = new Size(100, 28) };
            Button btnLater = new Button { Name = "btnLater", Text = "بعدا", DialogResult = DialogResult.Cancel, Location = new Point(80, 92), Size = new Size(100, 28) };
            btnBackup.Click += new EventHandler(btnBackup_Click);
            Controls.Add(lblMessage);
            Controls.Add(btnBackup);
            Controls.Add(btnLater);
            CancelButton = btnLater;
            Init();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            using (BackupForm form = new BackupForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
