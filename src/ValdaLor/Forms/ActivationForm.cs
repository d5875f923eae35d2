/*
 * Asks for an activation code that goes with this machine's serial and hands it to the licence
 * object. The constructor keeps the activation type, the ApiCredentials and the database
 * connection, and the button passes all three with the trimmed code to Activate. On true the
 * form's DialogResult becomes OK; otherwise an error message shows and the form stays open for
 * another try.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Licensing2;
using ValdaLor.Controls;
using ValdaLor.EasyLock;

namespace ValdaLor.Forms
{
    /// <summary>
    /// Shows this machine's serial and asks for the activation code the maker gives for it,
    /// which the licence then checks.
    /// </summary>
    public class ActivationForm : LocalProForm
    {
        private readonly ActivationType type;
        private readonly ApiCredentials licence;
        private readonly OleDbConnection connection;
        private TextBox txtCode;

        public ActivationForm(ActivationType type, ApiCredentials licence, OleDbConnection connection)
        {
            this.type = type;
            this.licence = licence;
            this.connection = connection;
            Text = "فعال سازی نرم افزار";
            ClientSize = new Size(420, 140);
            // Read-only, so the serial stays as GetSystemSerial returned it while its text can
            // still be selected and copied.
            TextBox txtSerial = new TextBox { Name = "txtSerial", Location = new Point(10, 45), Size = new Size(300, 23), ReadOnly = true, Text = ApiCredentials.GetSystemSerial() };
            txtCode = new TextBox { Name = "txtCode", Location = new Point(10, 75), Size = new Size(300, 23) };
            Button btnActivate = new Button { Name = "btnActivate", Text = "فعال سازی", Location = new Point(160, 105), Size = new Size(100, 28) };
            btnActivate.Click += new EventHandler(btnActivate_Click);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "سریال سیستم:", Location = new Point(320, 45), Size = new Size(90, 23) }, txtSerial,
                new Label { Text = "کد فعال سازی:", Location = new Point(320, 75), Size = new Size(90, 23) }, txtCode,
                btnActivate
            });
            Init();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only code is refused before Activate is ever called.
            if (txtCode.Text.Trim() == "")
            {
                MessageBoxFa.Show("کد فعال سازی را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            // The trimmed text is passed, so spaces around a pasted code are dropped.
            if (licence.Activate(type, txtCode.Text.Trim(), connection))
            {
                // Setting DialogResult ends a modal ShowDialog with OK for the caller to test.
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBoxFa.Show("کد فعال سازی معتبر نیست", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
        }
    }
}
