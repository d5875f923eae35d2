/*
 * Copies the application's database file to a temporary file, delivers the copy in the way the
 * constructor chose, and reports the outcome through DialogResult. Each constructor stores its
 * delivery in send, either an FTP upload or an SMTP mail with the copy attached, and then calls
 * Init to build the window. The work starts in the Shown handler, so the status label is already
 * on screen while the copy and the delivery run. Any failure in either step ends in Cancel, with
 * an error box unless silent was set.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Config;
using ValdaLor.Controls;

namespace MiviZo.Backup
{
    /// <summary>
    /// Sends a copy of the database off this machine, to an FTP folder or as a mail attachment,
    /// and closes with OK when it went out.
    /// </summary>
    public class WebBackupLoadingForm : Form
    {
        /// <summary>
        /// Set once by a constructor. It throws on any failure and otherwise returns true, so
        /// failure shows up as an exception rather than as the result.
        /// </summary>
        private readonly Func<string, bool> send;
        private readonly bool silent;
        private readonly Label lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = "در حال ارسال پشتیبان..." };

        public WebBackupLoadingForm(string ftpServer, string ftpUser, string ftpPass, bool silent)
        {
            this.silent = silent;
            send = file =>
            {
                WebClient client = new WebClient { Credentials = new NetworkCredential(ftpUser, ftpPass) };
                // Trailing slashes are trimmed from the server so that exactly one slash separates
                // it from the copy's file name.
                client.UploadFile(ftpServer.TrimEnd('/') + "/" + Path.GetFileName(file), WebRequestMethods.Ftp.UploadFile, file);
                return true;
            };
            Init();
        }

        public WebBackupLoadingForm(string mailServer, int port, bool ssl, string mailUser, string mailPass, string sender, string receiver, bool silent)
        {
            this.silent = silent;
            send = file =>
            {
                // Disposing the message also disposes its attachment. That releases the temporary
                // file before the finally block deletes it.
                using (SmtpClient client = new SmtpClient(mailServer, port) { EnableSsl = ssl, Credentials = new NetworkCredential(mailUser, mailPass) })
                using (MailMessage message = new MailMessage(sender, receiver, ClubConfiguration.SettingText01 + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), ""))
                {
                    message.Attachments.Add(new Attachment(file));
                    client.Send(message);
                }
                return true;
            };
            Init();
        }

        private void Init()
        {
            Text = "پشتیبان گیری اینترنتی";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(320, 80);
            Controls.Add(lblStatus);
            Shown += async (s, e) =>
            {
                // The name is precise to the minute, so a second run in the same minute reuses it;
                // File.Copy is told to overwrite.
                string file = Path.Combine(Path.GetTempPath(), "DramevioDb_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".mdb");
                try
                {
                    File.Copy(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb"), file, true);
                    // Runs the delivery on a pool thread so the window stays responsive. The await
                    // resumes on the UI thread, where DialogResult can be set.
                    await Task.Run(() => send(file));
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    if (!silent)
                    {
                        MessageBoxFa.Show(ex.Message, "پشتیبان گیری اینترنتی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    }
                    DialogResult = DialogResult.Cancel;
                }
                finally
                {
                    // Runs on success and on failure alike. File.Delete does not throw when the
                    // copy was never made.
                    File.Delete(file);
                }
            };
        }
    }
}
