using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Database;
using MiviZo.Backup;
using ValdaLor.Code;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The about, backup, help, licence and tool screens, opened as the main window opens them.
    /// </summary>
    public class AboutBackupScreensTests : TestDatabase
    {
        public AboutBackupScreensTests()
        {
            Utils.DisplayData = new DisplayInfo();
            // The photo and sound folder the build makes beside the program, which data backups copy.
            Directory.CreateDirectory(Path.Combine(Folder, "هزینه"));
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Call(object form, string name)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Answers the dialogs that come up: a form of a type named gets its handler run once, as
        /// its button would, and is closed after if it stays open; any other dialog gets OK.
        /// </summary>
        private static Dialogs Press(params (Type form, string handler)[] presses)
        {
            HashSet<Form> pressed = new HashSet<Form>();
            return new Dialogs(f =>
            {
                var press = presses.FirstOrDefault(p => p.form == f.GetType());
                if (press.form == null)
                {
                    return DialogResult.OK;
                }
                if (pressed.Add(f))
                {
                    f.BeginInvoke((Action)(() =>
                    {
                        Call(f, press.handler);
                        f.Close();
                    }));
                }
                return DialogResult.None;
            });
        }

        // As the main window calls it, with the connection open.
        private static int BackupAge()
        {
            bool opened = DatabaseHelper.EnsureConnectionOpen();
            int age = DatabaseHelper.CheckLicenseExpiry();
            DatabaseHelper.CloseIfOpened(opened);
            return age;
        }

        private string Database
        {
            get { return Path.Combine(Folder, "تنفس", "data", "DramevioDb.mdb"); }
        }

        [Fact]
        public void BackupForm_BacksUpToTheChosenFolderAndTheCopyRestores()
        {
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (7, 'شنا')");
            Utils.DisplayData.ManualBackupPath = Path.Combine(Folder, "chosen");
            using (Dialogs d = Press((typeof(BackupForm), "btnBackup_Click")))
            {
                new BackupForm().ShowDialog();
                Assert.Contains(d.Shown, s => s.Contains("پشتیبان گیری با موفقیت انجام شد"));
            }
            string copy = Directory.GetFiles(Path.Combine(Folder, "chosen"), "DramevioDb.mdb", SearchOption.AllDirectories).Single();
            Assert.Equal(DateTime.Today, Scalar("SELECT DumpDate FROM Finance"));
            Execute("DELETE FROM PersonGroup");
            File.Copy(copy, Database, true);
            Assert.Equal("شنا", Scalar("SELECT Name FROM PersonGroup WHERE ID = 7"));
        }

        [Fact]
        public void CheckBackupForm_BacksUpAnOldDatabaseAndTheReminderStops()
        {
            Execute("UPDATE Finance SET DumpDate = '" + DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd HH:mm") + "'");
            Assert.Equal(1, BackupAge());
            using (Press((typeof(CheckBackupForm), "btnBackup_Click"), (typeof(BackupForm), "btnBackup_Click")))
            {
                Assert.Equal(DialogResult.OK, new CheckBackupForm().ShowDialog());
            }
            Assert.Single(Directory.GetDirectories(Path.Combine(Folder, "backup")));
            Assert.Equal(0, BackupAge());
        }

        [Fact]
        public void AutoBackupForm_SettingsAreReadByRunAutoBackup()
        {
            using (Dialogs d = Press())
            using (AutoBackupForm form = new AutoBackupForm())
            {
                Field<CheckBox>(form, "chkAuto").Checked = true;
                Field<NumericUpDown>(form, "numDays").Value = 0;
                Field<TextBox>(form, "txtPath").Text = Path.Combine(Folder, "auto");
                Call(form, "btnSave_Click");
            }
            Assert.True(DatabaseHelper.RunAutoBackup());
            Assert.Single(Directory.GetDirectories(Path.Combine(Folder, "auto")));
            Assert.Equal(DateTime.Today, Scalar("SELECT LastBackup FROM Finance"));
        }

        [Fact]
        public void WebBackupForm_SettingsAreReadByRunWebBackup()
        {
            // The FTP server is a folder here: the copy RunWebBackup uploads lands in it.
            string target = Path.Combine(Folder, "web");
            Directory.CreateDirectory(target);
            using (Dialogs d = Press())
            using (WebBackupForm form = new WebBackupForm())
            {
                Field<CheckBox>(form, "chkAuto").Checked = true;
                Field<NumericUpDown>(form, "numDays").Value = 2;
                Field<ComboBox>(form, "cmbType").SelectedIndex = 0;
                Field<TextBox>(form, "txtFtpServer").Text = new Uri(target).AbsoluteUri;
                Call(form, "btnSave_Click");
            }
            using (new Dialogs(f => f is WebBackupLoadingForm ? DialogResult.None : DialogResult.OK))
            {
                Assert.True(DatabaseHelper.RunWebBackup());
            }
            Assert.Single(Directory.GetFiles(target, "DramevioDb_*.mdb"));
            Assert.Equal(DateTime.Today, Scalar("SELECT LastBackupWeb FROM Finance"));
        }

        [Fact]
        public void DatabaseOptimiseForm_CompactsTheFileAndItStillOpens()
        {
            Execute("CREATE TABLE Filler (Text TEXT)");
            Execute("INSERT INTO Filler VALUES ('" + new string('x', 200000) + "')");
            Execute("DROP TABLE Filler");
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (7, 'شنا')");
            long before = new FileInfo(Database).Length;
            using (Dialogs d = Press((typeof(DatabaseOptimiseForm), "btnOptimise_Click")))
            {
                new DatabaseOptimiseForm().ShowDialog();
            }
            Assert.True(new FileInfo(Database).Length < before);
            Assert.Equal("شنا", Scalar("SELECT Name FROM PersonGroup WHERE ID = 7"));
        }
    }
}
