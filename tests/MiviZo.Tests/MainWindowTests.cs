using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    public class MainWindowTests : TestDatabase, IDisposable
    {
        public MainWindowTests()
        {
            // Utils.InitValues stops at DisplayInfo.Read's hidden SQL: its fallbacks stand in.
            Utils.DisplayData = new DisplayInfo();
            // Bootstrapper's static constructor reads the configuration again: run it first.
            App.Licensing.Bootstrapper.LicenseService = new Licensing2.ApiCredentials(ClubConfiguration.SettingText09);
            ClubConfiguration.AppDirectory = ClubConfiguration.InstallDirectory = Folder;
            // Load starts the hash check on a thread of its own, which ends the program with no
            // activation: it is held here, as while another task runs, so that the window stays.
            SystemHash.RunningTask = true;
        }

        // The held hash check runs to its end, with the window closed: no activation, so it
        // shows its five messages, each followed by an exit.
        void IDisposable.Dispose()
        {
            RunToExit(() => SystemHash.RunningTask = false, 5);
            Dispose();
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
    
        // The handler each item's Click runs.
        private static string Handler(ToolStripItem item)
        {
            object key = typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            Delegate handler = events[key];
            return handler == null ? null : handler.Method.Name;
        }

        [Fact]
        public void EveryMenuToolbarAndBackgroundItemOpensItsScreen()
        {
            MainForm form = Open();
            // Commands, not screens, and the screens whose SQL is hidden (Work, DisplayInfo.Read):
            // those stop in their constructor, and the half-made form upsets the ones after.
            string[] skipped = { "RestartApplication", "ExitApplication", "ToggleToolBar", "ToggleClock", "OpenHelpLink", "OpenWebsite", "CloseAllChildren",
                "ShowWorkList", "ShowWorkDetailList", "ShowMainSettings", "ShowAdvancedSettings" };
            List<string> failed = new List<string>();
            int clicked = 0;
            foreach (FieldInfo field in typeof(MainForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(ToolStripItem).IsAssignableFrom(f.FieldType)))
            {
                string handler = Handler((ToolStripItem)field.GetValue(form));
                if (handler == null || skipped.Contains(handler))
                {
                    continue;
                }
                clicked++;
                List<string> opened = new List<string>();
                using (new Dialogs(f => { opened.Add(f.GetType().Name); return DialogResult.Cancel; }))
                {
                    Click(form, field.Name);
                }
                opened.AddRange(form.MdiChildren.Select(c => c.GetType().Name));
                // A plain Form is a message box: a refusal or an error, not the screen.
                if (!opened.Any(name => name != "Form"))
                {
                    failed.Add(field.Name + " " + handler);
                }
                foreach (Form child in form.MdiChildren)
                {
                    child.Close();
                }
            }
            Assert.Empty(failed);
            Assert.Equal(81, clicked);
            form.Close();
        }

        [Fact]
        public void StartOpensUnreadRemindersHistoryAndBackupCheck()
        {
            Execute("INSERT INTO Reminder (ID, Name, Date, Status, UserID) VALUES (1, 'تمدید', '" + DateTime.Today.ToString("yyyy-MM-dd") + "', FALSE, 1)");
            Execute("UPDATE Finance SET DBVersion = '0.0.0.1', DumpDate = '" + DateTime.Today.AddDays(-8).ToString("yyyy-MM-dd") + "'");
            List<string> dialogs = new List<string>();
            MainForm form = Open(new Dialogs(f => { dialogs.Add(f.GetType().Name); return DialogResult.Cancel; }));
            Assert.Equal(new[] { "CheckBackupForm" }, dialogs);
            Assert.Equal(new[] { "ReminderListForm", "HistoryForm" }, form.MdiChildren.Select(c => c.GetType().Name).OrderByDescending(n => n).ToArray());
            Assert.NotEqual("0.0.0.1", Scalar("SELECT DBVersion FROM Finance"));
            // The locked list holds the window open until every reminder is read.
            Reminder.ChangeStatus(1);
            form.Close();
            Assert.False(form.Visible);
        }

        [Fact]
        public void WindowCommandsCloseTabsAndToggleToolbarAndClock()
        {
            MainForm form = Open();
            Click(form, "clientsToolButton");
            Click(form, "printToolButton");
            Click(form, "servicesToolButton");
            Assert.Equal(3, form.MdiChildren.Length);
            Assert.True(Field<Control>(form, "mdiTabStrip").Visible);
            // Ctrl+W closes the active tab only.
            typeof(MainForm).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.W) });
            Assert.Equal(2, form.MdiChildren.Length);
            Click(form, "sortMenuItem");
            Assert.Empty(form.MdiChildren);
            Assert.False(Field<Control>(form, "mdiTabStrip").Visible);
            Click(form, "letterMenuItem");
            Assert.False(Field<Control>(form, "mainToolbar").Visible);
            Click(form, "clockStatusLabel");
            Assert.True(Field<Control>(form, "analogClock").Visible);
            // Exit closes the window, running the closing backups.
            using (Dialogs.Answer(DialogResult.Yes))
            {
                Click(form, "clientsMenu");
            }
            Assert.False(form.Visible);
        }

        [Fact]
        public void RestartExitsWithoutTheClosingPrompts()
        {
            MainForm form = Open();
            // A failing backup asks before a user's close; a restart doesn't ask.
            Utils.DisplayData = new DisplayInfo { BackupAuto = true, BackupDays = 0, BackupPath = "\0" };
            using (Dialogs d = Dialogs.Answer(DialogResult.No))
            {
                Click(form, "copyMenuItem");
                Assert.Empty(d.Shown);
            }
            Assert.True(Utils.AutoExit);
            Assert.False(form.Visible);
        }
    }
}
