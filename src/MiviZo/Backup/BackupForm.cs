/*
 * Makes a manual backup, then writes today's date into Finance.DumpDate, which the backup reminder
 * reads. An empty path box lets DatabaseHelper choose the manual backup folder; otherwise the
 * typed folder is used. The form closes with OK only when both steps succeed. CheckBackupForm
 * relies on that result.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using App.Database;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Backup
{
    /// <summary>
    /// Backs the database up now, into the folder chosen, or the program's backup folder when
    /// none is, and keeps the day in Finance.DumpDate, which the backup reminder reads.
    /// </summary>
    public class BackupForm : LocalProForm
    {
        private TextBox txtPath;
        private Button btnBrowse;
        private Button btnBackup;

        public BackupForm()
        {
            Text = "پشتیبان گیری";
            ClientSize = new Size(420, 130);
            Label lblPath = new Label { Text = "مسیر پشتیبان:", Location = new Point(320, 50), Size = new Size(90, 23) };
            txtPath = new TextBox { Name = "txtPath", Location = new Point(50, 50), Size = new Size(265, 23), Text = Utils.DisplayData.ManualBackupPath };
            btnBrowse = new Button { Name = "btnBrowse", Text = "...", Location = new Point(10, 49), Size = new Size(35, 25) };
            btnBackup = new Button { Name = "btnBackup", Text = "پشتیبان گیری", Location = new Point(160, 90), Size = new Size(100, 28) };
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnBackup.Click += new EventHandler(btnBackup_Click);
            Controls.Add(lblPath);
            Controls.Add(txtPath);
            Controls.Add(btnBrowse);
            Controls.Add(btnBackup);
            Init();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtPath.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            try
            {
                // Both branches pass BackupFolderKind.Manual and return the path of the file
                // written, which is shown in the success message. Whitespace-only input counts as
                // empty.
                string file = txtPath.Text.Trim() == "" ? DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.Manual, "")
                    : DatabaseHelper.CreateBackupAt(txtPath.Text.Trim(), DatabaseHelper.BackupFolderKind.Manual);
                // The flag from EnsureConnectionOpen is handed back to CloseIfOpened, so the
                // connection ends in the same open or closed state it started in.
                bool opened = DatabaseHelper.EnsureConnectionOpen();
                // The UPDATE has no WHERE clause, so it sets DumpDate on every row of Finance.
                OleDbCommand cmd = new OleDbCommand("UPDATE Finance SET DumpDate = @DumpDate", DatabaseHelper.MainConnection);
                // OleDb binds parameters by position, not by name; the command has one placeholder
                // and one value. DateTime.Today carries midnight, so only the day is stored.
                cmd.Parameters.AddWithValue("@DumpDate", DateTime.Today);
                cmd.ExecuteNonQuery();
                DatabaseHelper.CloseIfOpened(opened);
                MessageBoxFa.Show("پشتیبان گیری با موفقیت انجام شد\r\n" + file, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // If the UPDATE throws, CloseIfOpened is never reached. Closing the main
                // connection here keeps it from being left open. The form stays open so the user
                // can try again.
                DatabaseHelper.MainConnection.Close();
                MessageBoxFa.Show("پشتیبان گیری انجام نشد\r\n" + ex.Message, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
        }
    }
}
