/*
 * A small fixed dialog that collects a code pattern, a start number and whether to recode
 * everyone. It passes these, together with the type given at construction, to
 * Person.UpdatePersonCode. The field argument changes only the caption shown for the pattern. The
 * dialog closes with OK only after the update call has been made; a refused pattern leaves it
 * open.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// Gives the people of the list's type codes from a pattern ({0} is the counter) counting
    /// from a start number: only those without a code, or everyone.
    /// </summary>
    public class CreatePersonCodeForm : LocalForm
    {
        private readonly string type;
        /// <summary>
        /// The default pattern is the counter alone, starting at 1.
        /// </summary>
        private readonly TextBox txtPattern = new TextBox { Name = "txtPattern", Text = "{0}", Width = 120 };
        private readonly NumericTextBox txtStart = new NumericTextBox { Name = "txtStart", Text = "1", Width = 80 };
        private readonly CheckBox chkUpdate = new CheckBox { Name = "chkUpdate", Text = "کد همه اشخاص از نو", AutoSize = true };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ایجاد کد" };

        public CreatePersonCodeForm(string field, string type)
        {
            this.type = type;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { new Label { Text = field == "" ? "الگوی کد" : "الگوی کد معرفی کننده", AutoSize = true }, txtPattern, new Label { Text = "شروع از", AutoSize = true }, txtStart, chkUpdate, btnSave });
            Controls.Add(panel);
            btnSave.Click += btnSave_Click;
            ClientSize = new System.Drawing.Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "CreatePersonCodeForm";
            Text = "کد خودکار";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The check looks only for the prefix "{0", so a pattern such as "M{0:000}" passes it
            // as well as "M{0}".
            if (!txtPattern.Text.Contains("{0"))
            {
                MessageBoxFa.Show("الگو باید شامل {0} باشد", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // The second argument is null. The start is cast to int, so a fraction is dropped: 5.9
            // starts at 5.
            Person.UpdatePersonCode(type, null, chkUpdate.Checked, txtPattern.Text, (int)txtStart.GetValue());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
