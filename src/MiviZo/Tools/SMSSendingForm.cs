/*
 * Shows the prepared messages in a four-column list and sends them one at a time when the button
 * is clicked. Each message goes to Send in a list of its own. Its result, either the service's
 * reply or the exception text, lands in the fourth column of the matching row. The form then
 * closes with OK whatever the results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JalleNex.ir.valdalor.product_sms;
using ValdaLor.Code;

namespace MiviZo.Tools
{
    /// <summary>
    /// Lists the messages about to go out; Send hands each to the SMS service and shows what
    /// it answered.
    /// </summary>
    public class SMSSendingForm : Form
    {
        private readonly List<SMSMessage> messages;
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "lvMessages" };

        public SMSSendingForm(List<SMSMessage> messages)
        {
            this.messages = messages;
            Text = "ارسال پیامک";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 360);
            list.Columns.Add("نام", 120);
            list.Columns.Add("همراه", 110);
            list.Columns.Add("متن", 250);
            list.Columns.Add("نتیجه", 100);
            // Rows are added in the same order as messages, so list row i matches messages[i] in
            // the click handler.
            foreach (SMSMessage m in messages)
            {
                list.Items.Add(new ListViewItem(new[] { m.Name, m.Mobile, m.Text, "" }));
            }
            Button btnSend = new Button { Text = "ارسال", Dock = DockStyle.Bottom, Name = "btnSend" };
            btnSend.Click += (s, e) =>
            {
                for (int i = 0; i < messages.Count; i++)
                {
                    string result;
                    // Sending one message per call means a failure marks only that row and later
                    // messages are still sent. The bool that Send returns is not checked here.
                    Send(new List<SMSMessage> { messages[i] }, out result);
                    list.Items[i].SubItems[3].Text = result;
                }
                DialogResult = DialogResult.OK;
            };
            Controls.Add(list);
            Controls.Add(btnSend);
        }

        /// <summary>
        /// Sends each message through the SMS service; false, with the error, when one fails.
        /// </summary>
        public static bool Send(List<SMSMessage> messages, out string result)
        {
            // With several messages, result keeps only the last reply, because each SendSMS call
            // overwrites it.
            result = "";
            try
            {
                SMSWebService service = new SMSWebService();
                foreach (SMSMessage m in messages)
                {
                    // If SendSMS throws, the remaining messages are not sent and result holds the
                    // exception's message.
                    result = service.SendSMS(m.Mobile, m.Text);
                }
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }
    }
}
