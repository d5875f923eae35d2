/*
 * Compacts the Jet database file under ClubConfiguration.AppDirectory in two stages. First JRO's
 * CompactDatabase writes a compacted copy next to the file. Then the original is deleted and the
 * copy is renamed to take its place. Both shared connections are closed first, and the label
 * reports the size before and after in kilobytes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Backup
{
    /// <summary>
    /// Compacts the database file: Jet's compaction writes a compacted copy beside it, which
    /// then takes the file's place.
    /// </summary>
    public class DatabaseOptimiseForm : LocalProForm
    {
        private Label lblResult;
        private Button btnOptimise;

        public DatabaseOptimiseForm()
        {
            Text = "بهینه سازی پایگاه داده";
            ClientSize = new Size(400, 150);
            Label lblInfo = new Label { Text = "پیش از بهینه سازی سایر کاربران از برنامه خارج شوند.", Location = new Point(10, 45), Size = new Size(380, 25) };
            lblResult = new Label { Name = "lblResult", Location = new Point(10, 75), Size = new Size(380, 25) };
            btnOptimise = new Button { Name = "btnOptimise", Text = "بهینه سازی", Location = new Point(150, 110), Size = new Size(100, 28) };
            btnOptimise.Click += new EventHandler(btnOptimise_Click);
            Controls.Add(lblInfo);
            Controls.Add(lblResult);
            Controls.Add(btnOptimise);
            Init();
        }

        private void btnOptimise_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb");
            string compacted = Path.Combine(Path.GetDirectoryName(path), "DramevioDb_compact.mdb");
            // Source and target use the same provider prefix with the same database password, and
            // only the path after Data Source differs.
            string provider = "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + ClubConfiguration.SettingText10 + ";Data Source=";
            try
            {
                long before = new FileInfo(path).Length;
                // Both shared connections must be closed, or the file stays open and cannot be
                // compacted, deleted or moved.
                DatabaseHelper.MainConnection.Close();
                DatabaseHelper.LocalConnection.Close();
                // CompactDatabase fails if its target already exists, so a leftover copy from an
                // earlier run is removed first. File.Delete does not throw when the file is
                // missing.
                File.Delete(compacted);
                new JRO.JetEngine().CompactDatabase(provider + path, provider + compacted);
                // The original is deleted only after compaction has succeeded. If CompactDatabase
                // throws, the original file is left in place.
                File.Delete(path);
                File.Move(compacted, path);
                // Integer division rounds the sizes down to whole kilobytes; for example,
                // 5,243,000 bytes shows as 5120. Disabling the button allows only one run per
                // showing.
                lblResult.Text = "حجم پایگاه داده از " + before / 1024 + " به " + new FileInfo(path).Length / 1024 + " کیلوبایت رسید";
                btnOptimise.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBoxFa.Show("بهینه سازی انجام نشد\r\n" + ex.Message, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
        }
    }
}
