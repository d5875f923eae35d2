/*
 * Edits three fields of Utils.DisplayData: the on/off flag, the day interval and the target
 * folder. The controls are filled from those fields when the form is built. The browse button only
 * changes the path box. Save copies all three back and calls DisplayData.Save, then closes the
 * form with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Database;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Backup
{
    /// <summary>
    /// The automatic backup settings DatabaseHelper.RunAutoBackup reads: on or off, every how
    /// many days, and into which folder. They are kept on Utils.DisplayData and stored with it.
    /// </summary>
    public class AutoBackupForm : LocalProForm
    {
        private CheckBox chkAuto;
        private NumericUpDown numDays;
        private TextBox txtPath;

        public AutoBackupForm()
        {
            Text = "پشتیبان گیری خودکار";
            ClientSize = new Size(420, 170);
            chkAuto = new CheckBox { Name = "chkAuto", Text = "پشتیبان گیری خودکار فعال باشد", Location = new Point(150, 45), Size = new Size(260, 23), Checked = Utils.DisplayData.BackupAuto };
            Label lblDays = new Label { Text = "هر چند روز:", Location = new Point(320, 75), Size = new Size(90, 23) };
            // Object initializers assign in the order written, so Maximum becomes 365 before Value
            // is set. With the default maximum of 100, a stored value of 200 would throw. Any
            // stored BackupDays below 0 or above 365 still throws ArgumentOutOfRangeException
            // here, because the minimum stays at 0.
            numDays = new NumericUpDown { Name = "numDays", Location = new Point(230, 75), Size = new Size(80, 23), Maximum = 365, Value = Utils.DisplayData.BackupDays };
            Label lblPath = new Label { Text = "مسیر پشتیبان:", Location = new Point(320, 105), Size = new Size(90, 23) };
            txtPath = new TextBox { Name = "txtPath", Location = new Point(50, 105), Size = new Size(265, 23), Text = Utils.DisplayData.BackupPath };
            Button btnBrowse = new Button { Name = "btnBrowse", Text = "...", Location = new Point(10, 104), Size = new Size(35, 25) };
            Button btnSave = new Button { Name = "btnSave", Text = "ذخیره", Location = new Point(160, 135), Size = new Size(100, 28) };
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.AddRange(new Control[] { chkAuto, lblDays, numDays, lblPath, txtPath, btnBrowse, btnSave });
            Init();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current text. A cancelled dialog leaves the box as it was.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtPath.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Utils.DisplayData.BackupAuto = chkAuto.Checked;
            // NumericUpDown.Value is a decimal. With no DecimalPlaces set it holds whole numbers
            // from 0 to 365, so the cast loses nothing.
            Utils.DisplayData.BackupDays = (int)numDays.Value;
            Utils.DisplayData.BackupPath = txtPath.Text.Trim();
            try
            {
                Utils.DisplayData.Save();
            }
            catch (Exception ex)
            {
                // The main connection is closed before the error message is shown.
                DatabaseHelper.MainConnection.Close();
                MessageBoxFa.Show("تنظیمات ذخیره نشد\r\n" + ex.Message, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
