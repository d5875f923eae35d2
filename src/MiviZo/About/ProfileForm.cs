/*
 * Edits the three club details held on Utils.DisplayData. The boxes are filled from it when the
 * form is built. Save writes the trimmed values back to DisplayData and then calls
 * DisplayData.Save to store them. The form closes with OK after a save attempt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Database;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.About
{
    /// <summary>
    /// The club's profile: the name, telephone and address the receipts and reports head with.
    /// They are kept on Utils.DisplayData and stored with it.
    /// </summary>
    public class ProfileForm : LocalProForm
    {
        private TextBox txtName;
        private TextBox txtTel;
        private TextBox txtAddress;

        public ProfileForm()
        {
            Text = "مشخصات مجموعه";
            ClientSize = new Size(420, 200);
            // These values are read once, when the form is built, so changes made elsewhere while
            // it is open are not shown.
            txtName = new TextBox { Name = "txtName", Location = new Point(10, 45), Size = new Size(300, 23), Text = Utils.DisplayData.NameText };
            txtTel = new TextBox { Name = "txtTel", Location = new Point(10, 75), Size = new Size(300, 23), Text = Utils.DisplayData.TelText };
            txtAddress = new TextBox { Name = "txtAddress", Location = new Point(10, 105), Size = new Size(300, 50), Multiline = true, Text = Utils.DisplayData.AddressText };
            Button btnSave = new Button { Name = "btnSave", Text = "ذخیره", Location = new Point(160, 162), Size = new Size(100, 28) };
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "نام مجموعه:", Location = new Point(320, 45), Size = new Size(90, 23) }, txtName,
                new Label { Text = "تلفن:", Location = new Point(320, 75), Size = new Size(90, 23) }, txtTel,
                new Label { Text = "آدرس:", Location = new Point(320, 105), Size = new Size(90, 23) }, txtAddress,
                btnSave
            });
            Init();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The values go into the shared DisplayData object before Save is called. The
            // in-memory settings hold the new text even if Save then throws.
            Utils.DisplayData.NameText = txtName.Text.Trim();
            Utils.DisplayData.TelText = txtTel.Text.Trim();
            Utils.DisplayData.AddressText = txtAddress.Text.Trim();
            try
            {
                Utils.DisplayData.Save();
            }
            catch (Exception ex)
            {
                // If Save fails, the shared main connection is closed before the error message is
                // shown.
                DatabaseHelper.MainConnection.Close();
                MessageBoxFa.Show("تنظیمات ذخیره نشد\r\n" + ex.Message, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
