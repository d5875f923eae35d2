using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Code;
using Formatting;
using MiviZo.Tools;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The main window behind the licence check, opened as Bootstrapper opens it after the login.
    /// </summary>
    public class MainWindowTests : TestDatabase
    {
        public MainWindowTests()
        {
            // Utils.InitValues stops at DisplayInfo.Read's hidden SQL: its fallbacks stand in.
            Utils.DisplayData = new DisplayInfo();
            // Bootstrapper's static constructor reads the configuration again: run it first.
            App.Licensing.Bootstrapper.LicenseService = new Licensing2.ApiCredentials(ClubConfiguration.SettingText09);
            ClubConfiguration.AppDirectory = ClubConfiguration.InstallDirectory = Folder;
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        // Opens the window as Bootstrapper does, answering what Load shows.
        private static MainForm Open(Dialogs dialogs = null)
        {
            MainForm form = new MainForm();
            using (dialogs ?? Dialogs.Answer(DialogResult.OK))
            {
                form.Show();
                Application.DoEvents();
            }
            return form;
        }

        // A second user, not the administrator, logged in.
        private static void LoginOther(params string[] denied)
        {
            Execute("INSERT INTO users (id, Name, Password, FirstName, LastName) VALUES (2, 'ali', '1', 'علی', 'رضایی')");
            foreach (string number in denied)
            {
                Execute("INSERT INTO _User_Access (_UserID, AccessNumber, AccessMenu) VALUES (2, '" + number + "', 0)");
            }
            User.CurrentUser = User.Get(2);
        }

        private static void Click(MainForm form, string name)
        {
            Field<ToolStripItem>(form, name).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void MainWindowOpens()
        {
            Execute("INSERT INTO Holiday (ID, Name, Date) VALUES (1, 'عید', '" + DateTime.Today.ToString("yyyy-MM-dd HH:mm") + "')");
            MainForm form = Open();
            Assert.True(form.Visible);
            Assert.Equal(form.Controls.OfType<MdiClient>().Single(), Field<MdiClient>(form, "client"));
            Assert.Contains(DateFormatter.ToPersianDate(DateTime.Today), Field<ToolStripStatusLabel>(form, "dateStatusLabel").Text);
            Assert.Equal("كاربر مدیر سیستم", Field<ToolStripStatusLabel>(form, "userStatusLabel").Text);
            Assert.Equal("عید", Field<ToolStripStatusLabel>(form, "holidayStatusLabel").Text);
            Assert.Equal(15, Field<MenuStrip>(form, "menuStrip1").Items.Count);
            Assert.Equal(10, Field<ToolStrip>(form, "mainToolbar").Items.Count);
            Assert.False(Field<Control>(form, "analogClock").Visible); // the designer starts it hidden
            Assert.False(Field<Control>(form, "mdiTabStrip").Visible);
            Assert.Equal("1-1", Field<ToolStripItem>(form, "recordsMenu").Tag);
            // No licence: the days left show as a negative count.
            Assert.Contains("روز", Field<ToolStripStatusLabel>(form, "licenseStatusLabel").Text);
            // The login backup: no backup yet, so one is written beside the program, with no suffix.
            Assert.EndsWith(DateTime.Now.ToString("yyyyMMdd") + "_other_", Directory.GetDirectories(Path.Combine(Folder, "backup")).Single());
            form.Close();
        }
    
        [Fact]
        public void AccessRulesHideDeniedItems()
        {
            LoginOther("1-1", "9-2");
            MainForm form = Open();
            Assert.False(Field<ToolStripItem>(form, "recordsMenu").Available);
            Assert.False(Field<ToolStripItem>(form, "helpMenu").Enabled);
            Assert.True(Field<ToolStripItem>(form, "contactMenuItem").Enabled);
            Assert.False(Field<ToolStripItem>(form, "adminMenuItem").Enabled);
            Assert.False(Field<ToolStripItem>(form, "developerMenuItem").Enabled);
            Assert.Equal("كاربر علی رضایی", Field<ToolStripStatusLabel>(form, "userStatusLabel").Text);
            form.Close();
        }

        [Fact]
        public void ClosingAsksWhenBackupFails()
        {
            MainForm form = Open();
            Utils.DisplayData = new DisplayInfo { BackupAuto = true, BackupDays = 0, BackupPath = "\0" };
            using (Dialogs d = Dialogs.Answer(DialogResult.No))
            {
                form.Close();
                Assert.Contains("پشتيبان گيري خودکار انجام نشد", d.Shown.Single());
            }
            Assert.True(form.Visible);
        }

        [Fact]
        public void AdminItemsRefuseOtherUser()
        {
            LoginOther();
            MainForm form = Open();
            foreach (string name in new[] { "dataMenuItem", "hashMenuItem", "maintenanceMenuItem", "printGridMenuItem" })
            {
                using (Dialogs d = Dialogs.Answer(DialogResult.OK))
                {
                    Click(form, name);
                    Assert.Contains(PrjString.OnlyAdminErr, d.Shown.Single());
                }
            }
            Assert.Empty(form.MdiChildren);
            form.Close();
        }
    }
}
