/*
 * Connects the user to the maker's web service through three calls: GetComments fills the
 * read-only list when the form loads, AddComment posts the typed text under the current user's
 * name, and SendComment sends the text with an e-mail address. Each call creates its own
 * WebService instance. Any exception from a call is caught and shown as one error message, so a
 * failed call never closes the form.
 */
using System;
using System.Windows.Forms;
using JalleNex.ir.valdalor.product;
using Licensing2;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.About
{
    /// <summary>
    /// Support through the maker's web service: the program's comments, a new comment added to
    /// them, or a message sent to support with an address to answer to.
    /// </summary>
    public class CommentListForm : LocalForm
    {
        private TextBox txtComments;
        private TextBox txtText;
        private TextBox txtEmail;

        public CommentListForm()
        {
            Text = "پشتیبانی و نظرات";
            ClientSize = new System.Drawing.Size(600, 450);
            // This box fills the space left above the 120-pixel bottom panel. Both are docked, so
            // it grows with the form.
            txtComments = new TextBox { Name = "txtComments", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 120 };
            txtText = new TextBox { Name = "txtText", Location = new System.Drawing.Point(10, 5), Size = new System.Drawing.Size(580, 60), Multiline = true };
            Label lblEmail = new Label { Text = "ایمیل:", Location = new System.Drawing.Point(520, 72), Size = new System.Drawing.Size(70, 23) };
            txtEmail = new TextBox { Name = "txtEmail", Location = new System.Drawing.Point(310, 72), Size = new System.Drawing.Size(200, 23) };
            Button btnAdd = new Button { Name = "btnAdd", Text = "ثبت نظر", Location = new System.Drawing.Point(110, 70), Size = new System.Drawing.Size(90, 28) };
            Button btnSend = new Button { Name = "btnSend", Text = "ارسال به پشتیبانی", Location = new System.Drawing.Point(10, 70), Size = new System.Drawing.Size(95, 28) };
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnSend.Click += new EventHandler(btnSend_Click);
            panel.Controls.AddRange(new Control[] { txtText, lblEmail, txtEmail, btnAdd, btnSend });
            Controls.Add(txtComments);
            Controls.Add(panel);
            Load += new EventHandler(CommentListForm_Load);
        }

        private void CommentListForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A multiline TextBox only breaks lines at "\r\n" on Windows, so bare "\n" from
                // the service is turned into Environment.NewLine. If the call fails, the box keeps
                // its previous text.
                txtComments.Text = new WebService().GetComments(ApiCredentials.ProductName).Replace("\n", Environment.NewLine);
            }
            catch (Exception)
            {
                MessageBoxFa.Show("ارتباط با سرور برقرار نشد", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Text that is blank or only whitespace is rejected before any server call is made.
            if (txtText.Text.Trim() == "")
            {
                MessageBoxFa.Show("متن نظر را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            try
            {
                // AddComment returns a bool. When it is false, nothing happens and no message is
                // shown; the text stays in place so it can be tried again.
                if (new WebService().AddComment(ApiCredentials.ProductName, User.CurrentUser.Name, txtText.Text.Trim()))
                {
                    txtText.Text = "";
                    // The Load handler is called directly to fetch the list again, so the new
                    // comment shows up without reopening the form.
                    CommentListForm_Load(sender, e);
                }
            }
            catch (Exception)
            {
                MessageBoxFa.Show("ارتباط با سرور برقرار نشد", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtText.Text.Trim() == "")
            {
                MessageBoxFa.Show("متن پیام را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            try
            {
                // The e-mail address is trimmed but not checked, so an empty address is sent as it
                // is. After a successful send, only the message text is cleared; the address stays
                // for the next message.
                if (new WebService().SendComment(ApiCredentials.ProductName, User.CurrentUser.Name, txtEmail.Text.Trim(), txtText.Text.Trim()))
                {
                    txtText.Text = "";
                    MessageBoxFa.Show("پیام شما برای پشتیبانی ارسال شد", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                }
            }
            catch (Exception)
            {
                MessageBoxFa.Show("ارتباط با سرور برقرار نشد", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
        }
    }
}
