/*
 * Edits every internet backup field of Utils.DisplayData in one form. The controls are placed one
 * under another by AddRow, with FTP and mail settings shown together whatever the method. Save
 * copies all values back, calls DisplayData.Save, and closes the form with OK.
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
    /// The internet backup settings DatabaseHelper.RunWebBackup reads: on or off, every how many
    /// days, and whether the copy goes to an FTP folder or by mail, with each one's server and
    /// account. They are kept on Utils.DisplayData and stored with it.
    /// </summary>
    public class WebBackupForm : LocalProForm
    {
        private CheckBox chkAuto;
        private NumericUpDown numDays;
        private ComboBox cmbType;
        private TextBox txtFtpServer;
        private TextBox txtFtpUser;
        private TextBox txtFtpPass;
        private TextBox txtMailServer;
        private NumericUpDown numPort;
        private CheckBox chkSsl;
        private TextBox txtMailUser;
        private TextBox txtMailPass;
        private TextBox txtSender;
        private TextBox txtReceiver;
        /// <summary>
        /// A layout cursor used only while the constructor runs. It starts at 40, below the form's
        /// top area, and AddRow moves it down.
        /// </summary>
        private int top = 40;

        public WebBackupForm()
        {
            Text = "پشتیبان گیری اینترنتی";
            ClientSize = new Size(420, 470);
            DisplayInfo data = Utils.DisplayData;
            chkAuto = new CheckBox { Name = "chkAuto", Text = "پشتیبان گیری اینترنتی خودکار فعال باشد", Checked = data.BackupWebAuto };
            AddRow("", chkAuto);
            numDays = new NumericUpDown { Name = "numDays", Maximum = 365, Value = data.BackupWebDays };
            AddRow("هر چند روز:", numDays);
            cmbType = new ComboBox { Name = "cmbType", DropDownStyle = ComboBoxStyle.DropDownList };
            cmbType.Items.AddRange(new object[] { "FTP", "ایمیل" });
            // Stored type 0 selects FTP, and any other value selects mail. Because Save writes
            // SelectedIndex back, a stored value such as 2 becomes 1 once the form is saved.
            cmbType.SelectedIndex = data.BackupWebType == 0 ? 0 : 1;
            AddRow("روش ارسال:", cmbType);
            txtFtpServer = new TextBox { Name = "txtFtpServer", Text = data.BackupWebFtpServer };
            AddRow("سرور FTP:", txtFtpServer);
            txtFtpUser = new TextBox { Name = "txtFtpUser", Text = data.BackupWebFtpUser };
            AddRow("نام کاربری FTP:", txtFtpUser);
            txtFtpPass = new TextBox { Name = "txtFtpPass", Text = data.BackupWebFtpPass, UseSystemPasswordChar = true };
            AddRow("رمز FTP:", txtFtpPass);
            txtMailServer = new TextBox { Name = "txtMailServer", Text = data.BackupWebMailServer };
            AddRow("سرور ایمیل:", txtMailServer);
            // Maximum is set before Value, as with the day count. A stored port outside 0 to
            // 65535, or days outside 0 to 365, throws ArgumentOutOfRangeException while the form
            // is built.
            numPort = new NumericUpDown { Name = "numPort", Maximum = 65535, Value = data.BackupWebPort };
            AddRow("پورت:", numPort);
            chkSsl = new CheckBox { Name = "chkSsl", Text = "SSL", Checked = data.BackupWebSsl };
            AddRow("", chkSsl);
            txtMailUser = new TextBox { Name = "txtMailUser", Text = data.BackupWebMailUser };
            AddRow("نام کاربری ایمیل:", txtMailUser);
            txtMailPass = new TextBox { Name = "txtMailPass", Text = data.BackupWebMailPass, UseSystemPasswordChar = true };
            AddRow("رمز ایمیل:", txtMailPass);
            txtSender = new TextBox { Name = "txtSender", Text = data.BackupWebMailSender };
            AddRow("فرستنده:", txtSender);
            txtReceiver = new TextBox { Name = "txtReceiver", Text = data.BackupWebMailReceiver };
            AddRow("گیرنده:", txtReceiver);
            // Thirteen rows move top from 40 to 430, so the button sits at 435. Its bottom edge at
            // 463 fits inside the 470-pixel client height.
            Button btnSave = new Button { Name = "btnSave", Text = "ذخیره", Location = new Point(160, top + 5), Size = new Size(100, 28) };
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.Add(btnSave);
            Init();
        }

        /// <summary>
        /// A row with a caption puts a 120-pixel label at X 290 and a 270-pixel control at X 10. An
        /// empty caption adds no label and widens the control to 400, which is used for the two
        /// check boxes. Each row moves the cursor down 30 pixels.
        /// </summary>
        private void AddRow(string caption, Control control)
        {
            if (caption != "")
            {
                Controls.Add(new Label { Text = caption, Location = new Point(290, top), Size = new Size(120, 23) });
            }
            control.Location = new Point(10, top);
            control.Size = new Size(caption == "" ? 400 : 270, 23);
            Controls.Add(control);
            top += 30;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DisplayInfo data = Utils.DisplayData;
            data.BackupWebAuto = chkAuto.Checked;
            data.BackupWebDays = (int)numDays.Value;
            // SelectedIndex is 0 for FTP and 1 for mail. The list is DropDownList and an index is
            // set when the form is built, so it cannot be -1 here.
            data.BackupWebType = cmbType.SelectedIndex;
            data.BackupWebFtpServer = txtFtpServer.Text.Trim();
            data.BackupWebFtpUser = txtFtpUser.Text.Trim();
            // The passwords are stored untrimmed, so spaces at their ends are kept, while every
            // other text field is trimmed.
            data.BackupWebFtpPass = txtFtpPass.Text;
            data.BackupWebMailServer = txtMailServer.Text.Trim();
            data.BackupWebPort = (int)numPort.Value;
            data.BackupWebSsl = chkSsl.Checked;
            data.BackupWebMailUser = txtMailUser.Text.Trim();
            data.BackupWebMailPass = txtMailPass.Text;
            data.BackupWebMailSender = txtSender.Text.Trim();
            data.BackupWebMailReceiver = txtReceiver.Text.Trim();
            try
            {
                data.Save();
            }
            catch (Exception ex)
            {
                DatabaseHelper.MainConnection.Close();
                MessageBoxFa.Show("تنظیمات ذخیره نشد\r\n" + ex.Message, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
