/*
 * Sends a typed price to a card terminal and shows the terminal's reply. btnSend_Click checks the
 * amount, gets a terminal from Pos.CreateCopy, subscribes ShowResult and calls PosSend. ShowResult
 * then moves the reply onto the UI thread before writing it to the label.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Tools
{
    /// <summary>
    /// Sends a price typed here to the default card terminal, through a copy of it, and shows
    /// the terminal's answer.
    /// </summary>
    public class PosPriceForm : LocalForm
    {
        private readonly NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Width = 200 };
        private readonly Button btnSend = new Button { Name = "btnSend", Text = "ارسال به کارتخوان", AutoSize = true };
        private readonly Label lblResult = new Label { Name = "lblResult", Dock = DockStyle.Bottom, Height = 60 };

        public PosPriceForm()
        {
            InitializeComponent();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // A price of zero or less is refused before any terminal is created.
            if (txtPrice.GetValue() <= 0)
            {
                MessageBoxFa.Show("مبلغ را وارد کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Each click makes a new copy with its own ShowResult subscription. The label shows a
            // waiting text until that copy answers.
            Pos pos = Pos.CreateCopy();
            pos.ResultReceived += ShowResult;
            lblResult.Text = "در انتظار پاسخ کارتخوان";
            pos.PosSend(txtPrice.GetValue());
        }

        /// <summary>
        /// The answer may come from a worker thread.
        /// </summary>
        private void ShowResult(string res)
        {
            // A reply that arrives after the form has closed is dropped, so disposed controls are
            // not touched.
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Re-enters ShowResult on the UI thread with the same text, and the second pass
                // writes the label.
                BeginInvoke(new Pos.ResultReceivedHandler(ShowResult), res);
                return;
            }
            lblResult.Text = res;
        }

        /// <summary>
        /// AcceptButton lets Enter send the price.
        /// </summary>
        private void InitializeComponent()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            panel.Controls.Add(new Label { Text = "مبلغ", AutoSize = true });
            panel.Controls.Add(txtPrice);
            panel.Controls.Add(btnSend);
            btnSend.Click += btnSend_Click;
            Controls.Add(panel);
            Controls.Add(lblResult);
            AcceptButton = btnSend;
            ClientSize = new System.Drawing.Size(360, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "PosPriceForm";
            Text = "پرداخت با کارتخوان";
        }
    }
}
