/*
 * A fixed notice dialog: a label filling the form above an OK button docked to the bottom. The
 * button's DialogResult closes a modal ShowDialog with OK without any click handler, and
 * AcceptButton lets Enter do the same.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// Shown when no PDF printer is installed: says which ones the export can use.
    /// </summary>
    public class PdfPrinterForm : Form
    {
        public PdfPrinterForm()
        {
            Text = "چاپگر PDF";
            // Derives from Form rather than LocalForm, so it sets the right-to-left layout itself.
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 130);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "برای خروجی PDF یکی از این چاپگرها را نصب کنید:\nBullzip PDF Printer, doPDF v7, WinLine PDF, novaPDF v8",
                TextAlign = ContentAlignment.MiddleCenter
            });
            Button btnOk = new Button { Text = "تایید", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
