using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// A PDF file, such as the help: the system has no PDF control here, so the file opens in
    /// the system's viewer (xdg-open), or the form says the file is missing.
    /// </summary>
    public class PdfForm : LocalForm
    {
        private readonly string path;
        private Label lblStatus;

        public PdfForm(string path, string title)
        {
            this.path = path;
            Text = title;
            ClientSize = new System.Drawing.Size(500, 120);
            lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Controls.Add(lblStatus);
            Load += new EventHandler(PdfForm_Load);
        }

        private void PdfForm_Load(object sender, EventArgs e)
        {
            if (!File.Exists(path))
            {
                lblStatus.Text = "فایل راهنما یافت نشد\r\n" + path;
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + path + "\"") { UseShellExecute = false });
                lblStatus.Text = "فایل در نمایشگر PDF سیستم باز شد\r\n" + path;
            }
            catch (Exception ex)
            {
                lblStatus.Text = "نمایشگر PDF برای باز کردن فایل یافت نشد\r\n" + ex.Message;
            }
        }
    }
}
