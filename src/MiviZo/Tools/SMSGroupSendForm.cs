/*
 * Builds one SMS for each member of the chosen group who has a mobile number, and passes the batch
 * to SMSSendingForm. The constructor lays out the group combo, the text box and the send button by
 * hand, then calls Init. btnSend_Click checks the input and collects the messages from
 * Person.GetList. It sets its own result to OK only when the sending dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Tools
{
    /// <summary>
    /// One text to every active member of a group that has a mobile number, handed to
    /// SMSSendingForm, which lists the messages and sends them through the SMS service.
    /// </summary>
    public class SMSGroupSendForm : LocalProForm
    {
        private ComboBox cmbGroup;
        private TextBox txtText;

        public SMSGroupSendForm()
        {
            Text = "ارسال پیامک گروهی";
            ClientSize = new Size(420, 210);
            cmbGroup = new ComboBox { Name = "cmbGroup", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 45), Size = new Size(300, 23) };
            // The combo holds PersonGroup objects, so btnSend_Click can cast SelectedItem back to
            // PersonGroup.
            cmbGroup.Items.AddRange(PersonGroup.GetList().ToArray());
            // The first group is preselected only when groups exist. With none, SelectedItem stays
            // null and btnSend_Click refuses.
            if (cmbGroup.Items.Count > 0)
            {
                cmbGroup.SelectedIndex = 0;
            }
            txtText = new TextBox { Name = "txtText", Location = new Point(10, 75), Size = new Size(300, 90), Multiline = true };
            Button btnSend = new Button { Name = "btnSend", Text = "ارسال", Location = new Point(160, 172), Size = new Size(100, 28) };
            btnSend.Click += new EventHandler(btnSend_Click);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "گروه:", Location = new Point(320, 45), Size = new Size(90, 23) }, cmbGroup,
                new Label { Text = "متن پیامک:", Location = new Point(320, 75), Size = new Size(90, 23) }, txtText,
                btnSend
            });
            Init();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            PersonGroup group = cmbGroup.SelectedItem as PersonGroup;
            // Sending stops with a message when no group is chosen or the text is empty or only
            // spaces.
            if (group == null || txtText.Text.Trim() == "")
            {
                MessageBoxFa.Show("گروه و متن پیامک را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            List<SMSMessage> messages = new List<SMSMessage>();
            foreach (Person p in Person.GetList(group.ID, null, true))
            {
                // Members whose mobile is blank after trimming are skipped. Each message gets the
                // trimmed text.
                if (p.Mobile.Trim() != "")
                {
                    messages.Add(new SMSMessage(p.Name, p.Mobile, txtText.Text.Trim()));
                }
            }
            // When no member qualifies, the form stays open with a message and the sending dialog
            // is not shown.
            if (messages.Count == 0)
            {
                MessageBoxFa.Show("در این گروه عضوی با شماره همراه نیست", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            // If the sending dialog is cancelled, this form stays open with its group and text, so
            // the batch can be sent again.
            if (new SMSSendingForm(messages).ShowDialog() == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
