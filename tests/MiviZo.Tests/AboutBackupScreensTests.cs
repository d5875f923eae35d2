/*
 * Drives the about, backup, help, licence, comment, SMS and tool screens against the test
 * database. Each form is opened modally or as an MDI child, and its dialogs are answered through
 * Dialogs. Press runs a named handler on forms of listed types, so one ShowDialog call can walk
 * through a whole screen, or through a chain of screens. Call reaches either a private handler or
 * a button. StartService points the service settings at a free port and starts LoopbackService
 * there, so comment and SMS traffic can be checked from its recorded Calls. Backup results are
 * checked by the files they leave and by the stamps in Finance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Config;
using App.Database;
using MiviZo.About;
using MiviZo.Backup;
using MiviZo.Tools;
using ValdaLor.Code;
using ValdaLor.Forms;
using UpdateServiceStandIn;
using WebServiceStandIn;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The about, backup, help, licence and tool screens, opened as the main window opens them.
    /// </summary>
    public class AboutBackupScreensTests : TestDatabase
    {
        /// <summary>
        /// Each test gets a new DisplayInfo, because Utils.DisplayData is static and tests write
        /// backup paths and profile fields into it.
        /// </summary>
        public AboutBackupScreensTests()
        {
            Utils.DisplayData = new DisplayInfo();
            // The photo and sound folder the build makes beside the program, which data backups copy.
            Directory.CreateDirectory(Path.Combine(Folder, "هزینه"));
        }

        // Runs the handler named, or clicks the button named where the form wires a lambda.
        internal static void Call(Form form, string name)
        {
            // A handler is taken as a private instance method with the (sender, EventArgs) shape.
            // When no method has this name, the name is read as a control name instead.
            MethodInfo handler = form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // Find searches nested containers too. Single throws when the name matches no control
            // or more than one, so a wrong name fails the test instead of doing nothing.
            if (handler == null)
            {
                ((Button)form.Controls.Find(name, true).Single()).PerformClick();
                return;
            }
            // The form itself is passed as sender. An exception thrown inside the handler arrives
            // wrapped in a TargetInvocationException.
            handler.Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // The loopback stand-in service on a free port, the settings pointed at it.
        internal static LoopbackService StartService()
        {
            // PointAt runs before the service starts and before any proxy is built, so the forms
            // opened afterwards read the loopback address with this same port.
            int port = FreePort();
            ServiceSettings.PointAt(port);
            LoopbackService service = new LoopbackService(port);
            service.Start();
            return service;
        }

        /// <summary>
        /// Answers the dialogs that come up: a form of a type named gets its handler run once, as
        /// its button would, and is closed after if it stays open; any other dialog gets OK.
        /// </summary>
        internal static Dialogs Press(params (Type form, string handler)[] presses)
        {
            // Holds the forms already handled, so a handler is queued at most once per form,
            // however often the callback sees that form.
            HashSet<Form> pressed = new HashSet<Form>();
            return new Dialogs(f =>
            {
                // The match is on the exact runtime type, so a subclass of a listed form falls
                // through to OK. When nothing matches, FirstOrDefault gives the default tuple,
                // whose form is null.
                var press = presses.FirstOrDefault(p => p.form == f.GetType());
                if (press.form == null)
                {
                    return DialogResult.OK;
                }
                if (pressed.Add(f))
                {
                    // BeginInvoke posts the handler to the form's message loop. The callback
                    // therefore returns at once, and the handler runs once the modal loop is
                    // pumping.
                    f.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            Call(f, press.handler);
                        }
                        finally
                        {
                            // Closing in finally ends the modal loop even when the handler throws
                            // or leaves the form open, so ShowDialog can't hang.
                            f.Close();
                        }
                    }));
                }
                // None keeps the listed form open until the posted handler has run on it.
                return DialogResult.None;
            });
        }

        // As the main window calls it, with the connection open.
        private static int BackupAge()
        {
            // EnsureConnectionOpen reports whether it opened the connection itself, so
            // CloseIfOpened closes only what this call opened. The tests read the age as -1 with
            // no stamp, 1 for a ten-day-old backup and 0 just after a backup.
            bool opened = DatabaseHelper.EnsureConnectionOpen();
            int age = DatabaseHelper.CheckLicenseExpiry();
            DatabaseHelper.CloseIfOpened(opened);
            return age;
        }

        private string Database
        {
            // This is the live data file. Copying a backup over it restores whatever that copy
            // holds.
            get { return Path.Combine(Folder, "تنفس", "data", "DramevioDb.mdb"); }
        }

        [Fact]
        public void BackupForm_BacksUpToTheChosenFolderAndTheCopyRestores()
        {
            // The row goes in before the backup and is deleted after it, so finding it again
            // proves that the copy carries the data.
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (7, 'شنا')");
            Utils.DisplayData.ManualBackupPath = Path.Combine(Folder, "chosen");
            using (Dialogs d = Press((typeof(BackupForm), "btnBackup_Click")))
            {
                new BackupForm().ShowDialog();
                Assert.Contains(d.Shown, s => s.Contains("پشتیبان گیری با موفقیت انجام شد"));
            }
            // The copy can sit in a subfolder of the chosen path, so the search is recursive.
            // Single requires exactly one copy.
            string copy = Directory.GetFiles(Path.Combine(Folder, "chosen"), "DramevioDb.mdb", SearchOption.AllDirectories).Single();
            // A successful backup also stamps Finance.DumpDate with today's date.
            Assert.Equal(DateTime.Today, Scalar("SELECT DumpDate FROM Finance"));
            Execute("DELETE FROM PersonGroup");
            // Overwriting the live file with the copy brings the deleted row back.
            File.Copy(copy, Database, true);
            Assert.Equal("شنا", Scalar("SELECT Name FROM PersonGroup WHERE ID = 7"));
        }

        [Fact]
        public void BackupForm_AFolderThatCantBeMadeGivesTheMessageAndNoStamp()
        {
            // A plain file stands where the backup folder should be, so no folder can be made at
            // that path.
            File.WriteAllText(Path.Combine(Folder, "file"), "");
            Utils.DisplayData.ManualBackupPath = Path.Combine(Folder, "file");
            using (Dialogs d = Press((typeof(BackupForm), "btnBackup_Click")))
            {
                // On failure the dialog result is not OK.
                Assert.NotEqual(DialogResult.OK, new BackupForm().ShowDialog());
                Assert.Contains(d.Shown, s => s.Contains("پشتیبان گیری انجام نشد"));
            }
            // No stamp is written, so the age stays -1.
            Assert.Equal(DBNull.Value, Scalar("SELECT DumpDate FROM Finance"));
            Assert.Equal(-1, BackupAge());
        }

        [Fact]
        public void CheckBackupForm_BacksUpAnOldDatabaseAndTheReminderStops()
        {
            // A stamp ten days old makes BackupAge return 1, which is the case the reminder form
            // handles.
            Execute("UPDATE Finance SET DumpDate = '" + DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd HH:mm") + "'");
            Assert.Equal(1, BackupAge());
            // CheckBackupForm's handler opens BackupForm, which Press answers in turn, so one
            // ShowDialog carries both forms.
            using (Press((typeof(CheckBackupForm), "btnBackup_Click"), (typeof(BackupForm), "btnBackup_Click")))
            {
                Assert.Equal(DialogResult.OK, new CheckBackupForm().ShowDialog());
            }
            // The copy lands in exactly one new folder under backup in the test folder, and the
            // new stamp brings the age to 0.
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
                // With zero days the backup is due at once, so RunAutoBackup acts right after the
                // save.
                Field<NumericUpDown>(form, "numDays").Value = 0;
                Field<TextBox>(form, "txtPath").Text = Path.Combine(Folder, "auto");
                Call(form, "btnSave_Click");
            }
            // RunAutoBackup reads the saved switch, interval and path. It makes one folder under
            // auto and stamps LastBackup.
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
                // AbsoluteUri turns the folder path into a file: URI, which the upload then treats
                // as the server address.
                Field<TextBox>(form, "txtFtpServer").Text = new Uri(target).AbsoluteUri;
                Call(form, "btnSave_Click");
            }
            // WebBackupLoadingForm is left open while the upload runs, and every other dialog gets
            // OK.
            using (new Dialogs(f => f is WebBackupLoadingForm ? DialogResult.None : DialogResult.OK))
            {
                Assert.True(DatabaseHelper.RunWebBackup());
            }
            // The upload is a single file whose name starts with DramevioDb_. LastBackupWeb is
            // stamped with today's date.
            Assert.Single(Directory.GetFiles(target, "DramevioDb_*.mdb"));
            Assert.Equal(DateTime.Today, Scalar("SELECT LastBackupWeb FROM Finance"));
        }

        [Fact]
        public void DatabaseOptimiseForm_CompactsTheFileAndItStillOpens()
        {
            // A large row that is inserted and then dropped leaves dead space in the file for
            // compacting to reclaim. The kept row checks that the data survives.
            Execute("CREATE TABLE Filler (Text TEXT)");
            Execute("INSERT INTO Filler VALUES ('" + new string('x', 200000) + "')");
            Execute("DROP TABLE Filler");
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (7, 'شنا')");
            long before = new FileInfo(Database).Length;
            using (Dialogs d = Press((typeof(DatabaseOptimiseForm), "btnOptimise_Click")))
            {
                new DatabaseOptimiseForm().ShowDialog();
            }
            // The file must shrink, and the database must still open and return the kept row.
            Assert.True(new FileInfo(Database).Length < before);
            Assert.Equal("شنا", Scalar("SELECT Name FROM PersonGroup WHERE ID = 7"));
        }
    
        [Fact]
        public void AboutForm_HistoryForm_ShowTheProgramAndItsVersionHistory()
        {
            // Every dialog is answered OK, and Shown keeps each one's text. That text must carry
            // the product name, the version and the configured setting text.
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            {
                new AboutForm().ShowDialog();
                Assert.Contains(d.Shown, s => s.Contains("MiviZo") && s.Contains("نسخه v3.5.0.0") && s.Contains(ClubConfiguration.SettingText10));
            }
            // HistoryForm is an MDI child, so it needs a shown MDI container.
            using (Form main = new Form { IsMdiContainer = true })
            {
                main.Show();
                Form form = new HistoryForm { MdiParent = main };
                form.Show();
                // The history is a hidden text: the stand-in's markers stand in its place.
                Assert.Equal(ClubConfiguration.BuildChangelogText(), form.Controls["txtHistory"].Text);
            }
        }

        [Fact]
        public void UpdateForm_SaysThereIsNoUpdate()
        {
            // VersionService serves the newest version for the check. At first the version is not
            // newer, so the check shows no dialog.
            using (VersionService service = new VersionService())
            using (Dialogs d = Dialogs.Answer(DialogResult.Cancel))
            {
                service.Start();
                Utils.CheckUpdatesNet();
                Assert.Empty(d.Shown);
                // Opening UpdateForm directly shows exactly one message, the one saying the
                // program is up to date.
                new UpdateForm(false).ShowDialog();
                Assert.Contains("نرم افزار به روز است.", d.Shown.Single());
                // Raising Newest to 99.0 makes the next check find an update and show the
                // new-version message, which Cancel declines.
                service.Newest = new Version(99, 0);
                Utils.CheckUpdatesNet();
                Assert.Contains("نسخه جدید نرم افزار آماده است.", d.Shown.Last());
            }
        }

        [Fact]
        public void ProfileForm_SetsTheProfileTheReceiptsHeadWith()
        {
            Utils.DisplayData.NameText = "باشگاه قدیم";
            using (Dialogs d = Press())
            using (ProfileForm form = new ProfileForm())
            {
                // The form loads its name field from Utils.DisplayData.
                Assert.Equal("باشگاه قدیم", Field<TextBox>(form, "txtName").Text);
                Field<TextBox>(form, "txtName").Text = "باشگاه نو";
                Field<TextBox>(form, "txtTel").Text = "021-123";
                Call(form, "btnSave_Click");
                // DisplayInfo.Save's command is a hidden string, which the database refuses.
                Assert.Contains(d.Shown, s => s.Contains("تنظیمات ذخیره نشد"));
            }
            // The new name and phone stay in memory even though the database write fails, and the
            // connection is closed again afterwards.
            Assert.Equal("باشگاه نو", Utils.DisplayData.NameText);
            Assert.Equal("021-123", Utils.DisplayData.TelText);
            Assert.Equal(System.Data.ConnectionState.Closed, DatabaseHelper.MainConnection.State);
        }

        [Fact]
        public void CommentListForm_ListsAddsAndSendsComments()
        {
            // StartService runs before the form opens, so its proxy reaches the loopback port.
            // Opening the list makes exactly one GetComments call.
            using (LoopbackService service = StartService())
            using (Dialogs d = Press())
            using (Form main = new Form { IsMdiContainer = true })
            {
                main.Show();
                CommentListForm form = new CommentListForm { MdiParent = main };
                form.Show();
                Assert.Equal("GetComments", service.Calls.Single().Method);
                Field<TextBox>(form, "txtText").Text = "برنامه خوبی است";
                // btnAdd_Click sends AddComment and reloads the list. The loopback answers
                // GetComments with one line of the form "user: text" for each comment with the
                // same productName, so the new comment reads back as "admin: text".
                Call(form, "btnAdd_Click");
                Assert.Equal("admin: برنامه خوبی است", Field<TextBox>(form, "txtComments").Text);
                Field<TextBox>(form, "txtText").Text = "راهنما";
                Field<TextBox>(form, "txtEmail").Text = "club@example.org";
                // btnSend_Click sends SendComment, whose field values come back in the request's
                // element order: product, user, email, text.
                Call(form, "btnSend_Click");
                Assert.Equal(new[] { "MiviZo", "admin", "club@example.org", "راهنما" }, service.Calls.Last().Fields.Values.ToArray());
                Assert.Contains(d.Shown, s => s.Contains("پیام شما برای پشتیبانی ارسال شد"));
            }
        }

        [Fact]
        public void SMSGroupSendForm_SendsTheTextToTheGroupsMembers()
        {
            // Group 7 has two members, only one of them with a mobile, and group 8 has one member
            // with a mobile. A single SendSMS to the first number therefore shows both the group
            // filter and the skipping of empty mobiles.
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (7, 'شنا')");
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (8, 'کشتی')");
            Person.Insert(new Person(0, "سارا", "کریمی", "09120000001", "", "1") { GroupInfo = new PersonGroup(7, ""), Type = "Member", Sex = "0" });
            Person.Insert(new Person(0, "علی", "رضایی", "", "", "2") { GroupInfo = new PersonGroup(7, ""), Type = "Member", Sex = "0" });
            Person.Insert(new Person(0, "مینا", "احمدی", "09120000003", "", "3") { GroupInfo = new PersonGroup(8, ""), Type = "Member", Sex = "0" });
            using (LoopbackService service = StartService())
            using (Press((typeof(SMSGroupSendForm), "btnSend_Click"), (typeof(SMSSendingForm), "btnSend")))
            {
                SMSGroupSendForm form = new SMSGroupSendForm();
                Field<TextBox>(form, "txtText").Text = "کلاس فردا تعطیل است";
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                LoopbackService.Call call = service.Calls.Single();
                Assert.Equal("SendSMS", call.Method);
                // The call's fields are the mobile number and the text, in that order.
                Assert.Equal(new[] { "09120000001", "کلاس فردا تعطیل است" }, call.Fields.Values.ToArray());
            }
        }

        [Fact]
        public void SMSGroupSendForm_AGroupWithoutMobilesSendsNothing()
        {
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (7, 'شنا')");
            // The group's only member has no mobile. The form shows its message and the loopback
            // records no call.
            Person.Insert(new Person(0, "علی", "رضایی", "", "", "2") { GroupInfo = new PersonGroup(7, ""), Type = "Member", Sex = "0" });
            using (LoopbackService service = StartService())
            using (Dialogs d = Press((typeof(SMSGroupSendForm), "btnSend_Click")))
            {
                SMSGroupSendForm form = new SMSGroupSendForm();
                Field<TextBox>(form, "txtText").Text = "سلام";
                form.ShowDialog();
                Assert.Contains(d.Shown, s => s.Contains("در این گروه عضوی با شماره همراه نیست"));
                Assert.Empty(service.Calls);
            }
        }

        [Fact]
        public void PdfForm_OpensTheHelpInTheSystemViewerOrSaysItIsMissing()
        {
            using (Form main = new Form { IsMdiContainer = true })
            {
                main.Show();
                // The help file doesn't exist yet, so the status label starts with the not-found
                // message.
                Form missing = new PdfForm(Path.Combine(Folder, "help.pdf"), "راهنما") { MdiParent = main };
                missing.Show();
                Assert.StartsWith("فایل راهنما یافت نشد", missing.Controls["lblStatus"].Text);
                // The system's viewer, here a script that notes the file it was asked to open.
                File.WriteAllText(Path.Combine(Folder, "help.pdf"), "%PDF-1.4");
                // A script named xdg-open is placed first on PATH. It writes the argument it gets
                // into the file named opened. chmod makes it executable, so this test needs a
                // system with sh and chmod.
                string bin = Directory.CreateDirectory(Path.Combine(Folder, "bin")).FullName;
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + Path.Combine(Folder, "opened") + "\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                Form help = new PdfForm(Path.Combine(Folder, "help.pdf"), "راهنما") { MdiParent = main };
                help.Show();
                // PATH is restored right after Show, so the opener must already have been started
                // by then. The loop waits up to 100 × 50 ms, which is 5 s, for the script's file.
                Environment.SetEnvironmentVariable("PATH", path);
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(Folder, "opened")); i++)
                {
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Equal(Path.Combine(Folder, "help.pdf"), File.ReadAllText(Path.Combine(Folder, "opened")).Trim());
            }
        }

        [Fact]
        public void ActivationForm_RefusesTheCodeAndTheLicenceStaysRefused()
        {
            Licensing2.ApiCredentials licence = new Licensing2.ApiCredentials(ClubConfiguration.SettingText09);
            using (Dialogs d = Press((typeof(ActivationForm), "btnActivate_Click")))
            {
                ActivationForm form = new ActivationForm(ValdaLor.EasyLock.ActivationType.Extension, licence, DatabaseHelper.LocalConnection);
                // The code is built from the machine serial, five zeros and GetCuur's value. The
                // test expects this code to be refused, with a dialog result other than OK and the
                // invalid-code message.
                Field<TextBox>(form, "txtCode").Text = Licensing2.ApiCredentials.GetSystemSerial() + "00000" + Licensing2.ApiCredentials.GetCuur();
                Assert.NotEqual(DialogResult.OK, form.ShowDialog());
                Assert.Contains(d.Shown, s => s.Contains("کد فعال سازی معتبر نیست"));
            }
            // After the refusal, neither the licence object nor the Acted flag in Setting records
            // a registration.
            Assert.False(licence.IsRegistered);
            Assert.False((bool)Scalar("SELECT Acted FROM Setting"));
        }
    }
}
