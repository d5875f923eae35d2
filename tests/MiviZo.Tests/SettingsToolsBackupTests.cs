/*
 * These tests drive the settings tabs, the date-and-clock, game and progress dialogs, the restore
 * and reset dialogs and the finance voucher printout through their own controls. Each test runs on
 * a fresh database copy from TestDatabase. Controls are found by name with Find, rows are seeded
 * and read back with Execute and Scalar, and modal prompts are answered by Dialogs timers whose
 * recorded texts the asserts check. Where a form's call throws a DbException, the test checks the
 * stack trace for where it was thrown. It then closes the main connection so the next step does
 * not inherit the state left by the failure.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Config;
using App.Database;
using MiviZo.Backup;
using MiviZo.Financial;
using MiviZo.Tools;
using ValdaLor.AnalogClock;
using ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.Forms;
using ValdaLor.SettingsUC;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The settings tabs, the tools dialogs (date and clock, games, progress), restore,
    /// reset and the finance vouchers, on rows the tests make.
    /// </summary>
    public class SettingsToolsBackupTests : TestDatabase
    {
        /// <summary>
        /// Runs after the TestDatabase constructor has made Folder and copied the database into it,
        /// so the paths built here lie inside that per-test folder.
        /// </summary>
        public SettingsToolsBackupTests()
        {
            Utils.DisplayData = new DisplayInfo(); // the start reads it with hidden SQL
            Directory.CreateDirectory(Path.Combine(Folder, "هزینه")); // the photo folder beside the program
        }

        /// <summary>
        /// Searches the whole tree below parent, because the true argument includes nested
        /// controls, and casts the first match. A missing name throws InvalidOperationException
        /// from First, and a control of another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        [Fact]
        public void Settings_TabsShowAndSaveTheStoredSettings()
        {
            // The window reads DisplayInfo first (hidden query, DisplayInfo.cs:366), so it doesn't open.
            var failure = Assert.ThrowsAny<DbException>(() => new MainSettingsForm(MainSettingsFormType.SMSGateway));
            // The stack trace pins the failure to the display read rather than to some other
            // database call made while the form is built.
            Assert.Contains("DisplayInfo.Read", failure.StackTrace);
            // Closed after the failure so that the Execute and Scalar calls in Tabs start from a
            // closed connection.
            DatabaseHelper.MainConnection.Close();

            // The tabs change the program-wide templates and patterns; they are put back after.
            var sections = ClubConfiguration.SectionTable.Select(x => Tuple.Create(x, x.Text, x.AutoSend)).ToList();
            // The same snapshot for the patterns: code, reset code and start, held per object.
            var codes = ClubConfiguration.PatternTable.Select(x => Tuple.Create(x, x.PatternCode, x.ResetCode, x.Start)).ToList();
            try
            {
                // Any assert that fails inside Tabs still leads to the restore below.
                Tabs();
            }
            finally
            {
                sections.ForEach(x => { x.Item1.Text = x.Item2; x.Item1.AutoSend = x.Item3; });
                codes.ForEach(x => { x.Item1.PatternCode = x.Item2; x.Item1.ResetCode = x.Item3; x.Item1.Start = x.Item4; });
            }
        }

        /// <summary>
        /// Builds one shown window holding a tab control and the SMS and print settings controls.
        /// For each tab it seeds a row, loads it, checks what the control shows, edits it, presses
        /// save and reads the stored value back with SQL.
        /// </summary>
        private void Tabs()
        {
            // Pattern tab: the stored code shows, an edited one is saved.
            Execute("INSERT INTO Pattern (ID, PatternCode, ResetCode, Start) VALUES (12, 'F-{ID}', '2', 50)");
            // Read after the insert and before the tab is built, so the tab can list the new row.
            Pattern.ReadDB();
            var tabs = new TabControl();
            var sms = new SMSSettings { Dock = DockStyle.Bottom };
            var print = new PrintSettings { Dock = DockStyle.Bottom };
            var window = new Form();
            window.Controls.AddRange(new Control[] { tabs, sms, print });
            window.Show();
            ClubConfiguration.AddPatternSettingsTab(tabs);
            var patterns = Find<DataGridView>(tabs, "gridPatterns");
            // Column 1 of row 0 is read as the pattern code, which expects the inserted row to be
            // the first row of the grid.
            Assert.Equal("F-{ID}", patterns.Rows[0].Cells[1].Value);
            patterns.Rows[0].Cells[1].Value = "G-{ID}";
            Find<Button>(tabs, "btnSave").PerformClick();
            Assert.Equal("G-{ID}", Scalar("SELECT PatternCode FROM Pattern WHERE ID = 12"));

            // SMS tab: the stored template and auto-send flag show, edited ones are saved.
            Execute("INSERT INTO SMSSection (ID, Text, AutoSend) VALUES (2, 'تاریخ {CDATE}', 1)");
            SMS.ReadDB();
            sms.Init();
            var grid = Find<DataGridView>(sms, "gridSections");
            // Row 1 is compared cell by cell as ID, text, auto-send, so section ID 2 is expected
            // as the second grid row.
            Assert.Equal(new object[] { 2, "تاریخ {CDATE}", true }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            grid.Rows[1].Cells[1].Value = "ساعت {CTIME}";
            // Row 0 is taken to be section ID 1, whose auto-send is checked below to be stored as
            // true.
            grid.Rows[0].Cells[2].Value = true;
            Find<Button>(sms, "btnSave").PerformClick();
            Assert.Equal("ساعت {CTIME}", Scalar("SELECT Text FROM SMSSection WHERE ID = 2"));
            Assert.Equal(true, Scalar("SELECT AutoSend FROM SMSSection WHERE ID = 1"));

            // Print tab: shows the print flags held, but saves through DisplayInfo.Save (hidden).
            Utils.DisplayData.FactorA4 = 1;
            print.Init();
            Assert.Equal(1, Find<NumericUpDown>(print, "num0").Value);
            var failure = Assert.ThrowsAny<DbException>(() => Find<Button>(print, "btnSave").PerformClick());
            Assert.Contains("DisplayInfo.Save", failure.StackTrace);
            window.Dispose();
        }

        [Fact]
        public void ZamanForm_ShowsTodayInThreeCalendarsAndARunningClock()
        {
            using (var form = new ZamanForm())
            {
                form.Show();
                // Pumps messages for 100 ms with a condition that never holds, giving the form's
                // load and first timer tick time to fill the labels.
                WaitFor(() => false, 100);
                DateTime today = DateTime.Today;
                var persian = new PersianCalendar();
                var hijri = new HijriCalendar();
                // lblDate must end with the Persian calendar date as a four-digit year, a
                // two-digit month and a two-digit day joined by slashes, after a space.
                Assert.EndsWith(string.Format(" {0:0000}/{1:00}/{2:00}", persian.GetYear(today), persian.GetMonth(today), persian.GetDayOfMonth(today)), Find<Label>(form, "lblDate").Text);
                Assert.Equal(today.ToLongDateString(), Find<Label>(form, "lblPDate").Text);
                // lblQDate must end with the Hijri year, and the text after its first space must
                // start with the Hijri day followed by a space.
                Assert.EndsWith(" " + hijri.GetYear(today), Find<Label>(form, "lblQDate").Text);
                Assert.StartsWith(hijri.GetDayOfMonth(today) + " ", Find<Label>(form, "lblQDate").Text.Split(new[] { ' ' }, 2)[1]);
                string first = Find<Label>(form, "lblTime").Text;
                // Waiting over a second makes sure the seconds shown in lblTime have moved on.
                WaitFor(() => false, 1200);
                string second = Find<Label>(form, "lblTime").Text;
                Assert.NotEqual(first, second);
                // The second reading must parse as a time of day and lie within three seconds of
                // now.
                Assert.True(Math.Abs((DateTime.Now - DateTime.Today.Add(TimeSpan.Parse(second))).TotalSeconds) < 3);
                // The face reads XII at the top and on clockwise, 30 degrees an hour.
                Clock clock = Find<Clock>(form, "analogClock");
                string[] roman = { "XII", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI" };
                // Each symbol's angle maps back to its hour as (450 minus angle) mod 360, divided
                // by 30. Angle 90 gives 360 mod 360 = 0, which is XII. Angle 60 gives 390 mod 360
                // = 30, index 1, which is I. So the angles fall by 30 degrees per hour going
                // clockwise from 90.
                Assert.All(clock.Symbols, s => Assert.Equal(roman[(int)((450 - s.Angle) % 360) / 30], s.Text));
            }
        }

        [Fact]
        public void GameForm_ListsTheGamesAndLinks()
        {
            // The five targets the pictures and links start are hidden (GameForm.cs:44, 53, 61, 69, 77).
            using (var form = new GameForm())
            {
                form.Show();
                // Only direct children of the form are counted: three link labels and two
                // pictures.
                Assert.Equal(3, form.Controls.OfType<LinkLabel>().Count());
                Assert.Equal(2, form.Controls.OfType<PictureBox>().Count());
                // Every link's text must start with '#'.
                Assert.All(form.Controls.OfType<LinkLabel>(), l => Assert.StartsWith("#", l.Text));
            }
        }

        [Fact]
        public void ProgressForm_ShowsTheProgressItsCallerReports()
        {
            using (var form = new ProgressForm())
            {
                // The maximum is set before showing. Two increases from the start give 2 of 4, and
                // ProgressCount then sets the value directly to 3.
                form.ProgressMax = 4;
                form.Show();
                form.IncreaseProgress();
                form.IncreaseProgress();
                var bar = form.Controls.OfType<ProgressBar>().Single();
                Assert.Equal(new[] { 2, 4 }, new[] { bar.Value, bar.Maximum });
                form.ProgressCount = 3;
                Assert.Equal(3, bar.Value);
            }
        }

        /// <summary>
        /// A manual backup, moved out of the backup folder (as to a memory stick): the backup the
        /// restore takes first (BeforeRestore) shares today's folder with a manual one
        /// (DatabaseHelper.cs:1093, "_day_" for both) and would overwrite it.
        /// </summary>
        private string Backup()
        {
            // The folder three levels above the returned backup file is moved whole to
            // Folder/stick, so the restore is pointed at a folder outside the backup area.
            string backup = DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.Manual);
            string folder = Path.Combine(Folder, "stick");
            Directory.Move(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(backup))), folder);
            return folder;
        }

        /// <summary>
        /// Shows a RestoreForm, types the folder into it and presses OK while a Dialogs timer
        /// answers each modal form with answer. The out parameter hands the Dialogs back after
        /// disposal, so its Shown list can still be read, and the return value is every dialog text
        /// joined with '|'.
        /// </summary>
        private static string Restore(string folder, Func<Form, DialogResult> answer, out Dialogs dialogs)
        {
            using (var form = new RestoreForm())
            using (dialogs = new Dialogs(answer))
            {
                form.Show();
                Find<TextBox>(form, "txtBackupPath").Text = folder;
                Find<Button>(form, "btnOk").PerformClick();
            }
            return string.Join("|", dialogs.Shown);
        }

        /// <summary>
        /// Collects the texts of the messages Login answers. Because it is static and never
        /// cleared, it holds entries from every Login call in the run.
        /// </summary>
        private static readonly System.Collections.Generic.List<string> Inner = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Types the user and password into RestorePassForm and presses its OK (a refusal's
        /// message is answered and kept in Inner); cancels it when refused.
        /// </summary>
        private static DialogResult Login(Form form, string password)
        {
            // Any other modal form, such as a confirmation or a message, is answered OK.
            if (form is RestorePassForm)
            {
                Find<TextBox>(form, "txtUser").Text = "admin";
                Find<TextBox>(form, "txtPassword").Text = password;
                // A second timer answers the message the OK click may open, because PerformClick
                // does not return while that modal message is up.
                using (var inner = Dialogs.Answer(DialogResult.OK))
                {
                    Find<Button>(form, "btnOk").PerformClick();
                    Inner.AddRange(inner.Shown);
                }
                // The password form's own result decides the answer: OK only when the login was
                // accepted, Cancel otherwise.
                return form.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
            }
            return DialogResult.OK;
        }

        [Fact]
        public void RestoreForm_RestoresABackupOverTheOpenedDatabase()
        {
            // The bank row and the photo exist when the backup is taken. Afterwards both are
            // removed and the Info row is changed, so the restore is judged by what it brings back
            // and what it leaves alone.
            File.WriteAllText(Path.Combine(Folder, "هزینه", "7.jpg"), "photo");
            Execute("INSERT INTO Banks (BankID, BankName) VALUES (5, 'ملت')");
            string folder = Backup();
            Execute("DELETE FROM Banks");
            Execute("UPDATE Info SET UserName = 'نصب', Version = '1.0.0.0' WHERE Id = 1");
            File.Delete(Path.Combine(Folder, "هزینه", "7.jpg"));

            Dialogs d;
            string shown = Restore(folder, f => Login(f, "admin"), out d);

            Assert.Contains("بازيابی بانک اطلاعاتی با موفقيت به پايان رسيد", shown);
            Assert.Equal("ملت", Scalar("SELECT BankName FROM Banks WHERE BankID = 5"));
            // The Info row keeps the value written after the backup.
            Assert.Equal("نصب", Scalar("SELECT UserName FROM Info WHERE Id = 1"));
            // The deleted photo is back in the photo folder after the restore.
            Assert.True(File.Exists(Path.Combine(Folder, "هزینه", "7.jpg")));
        }

        [Fact]
        public void RestoreForm_RefusesAWrongPasswordABadFileAndAnotherVersion()
        {
            Execute("INSERT INTO Banks (BankID, BankName) VALUES (5, 'ملت')");
            string folder = Backup();
            // The database file inside the moved backup, overwritten with text further down.
            string backup = Path.Combine(folder, "تنفس", "data", "DramevioDb.mdb");
            Execute("DELETE FROM Banks");
            Dialogs d;

            // With the wrong password, Login records exactly one refusal and the bank table stays
            // empty.
            Restore(folder, f => Login(f, "wrong"), out d);
            Assert.Contains("نام کاربری یا کلمه عبور اشتباه است", Inner.Single());
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Banks"));

            // A folder that does not exist is reported with the expected not-found text.
            Assert.Contains("فايل مورد نظر يافت نشد", Restore(Folder + "/none", f => DialogResult.OK, out d));

            // Once the backup's database is plain text, the restore answers with the expected
            // mismatch text.
            File.WriteAllText(backup, "not a database");
            Assert.Contains("نسخه پايگاه داده با نسخه نرم افزار همخوانی ندارد", Restore(folder, f => DialogResult.OK, out d));

            // The version check runs for the server editions, on the backup named BufferText02.
            ClubConfiguration.SelectedSoftware = Softwares.Accounting;
            ClubConfiguration.BufferText02 = "DramevioDb";
            string server = Path.Combine(Folder, "server");
            Directory.CreateDirectory(server);
            // A file that does not open is refused with the older-version text.
            foreach (var version in new[] { "9.0.0.0", "0.9.0.0", "not a database" })
            {
                using (var form = new RestoreForm())
                using (d = Dialogs.Answer(DialogResult.OK))
                {
                    form.Show();
                    Find<CheckBox>(form, "chkClientServer").Checked = true;
                    // The live Info version holds the tested value only while the live file is
                    // copied to the server folder, so the copy carries that version and the live
                    // row returns to 1.0.0.0.
                    Execute("UPDATE Info SET Version = '" + version + "'");
                    File.Copy(Path.Combine(Folder, "تنفس", "data", "DramevioDb.mdb"), Path.Combine(server, "DramevioDb.mdb"), true);
                    Execute("UPDATE Info SET Version = '1.0.0.0'");
                    if (version == "not a database")
                        File.WriteAllText(Path.Combine(server, "DramevioDb.mdb"), version);
                    Find<TextBox>(form, "txtBackupPath").Text = server;
                    Find<Button>(form, "btnOk").PerformClick();
                }
                Assert.Contains(version == "9.0.0.0" ? "نسخه پايگاه داده جديدتر از نسخه نرم افزار" : "لطفا نسخه قديمی تری", string.Join("|", d.Shown));
            }
            // None of the refused restores brought the bank row back.
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Banks"));
        }

        [Fact]
        public void DatabaseResetForm_EachResetKind()
        {
            // Every kind runs DeleteAssociationData, whose statements are hidden
            // (DatabaseResetForm.Designer.cs:43-52): each stops there, after the plain DeleteData.
            foreach (string button in new[] { "btnResetContacts", "btnStartAmateur", "btnStartTotal" })
            {
                // The same three rows are seeded before each kind, because the step at the end of
                // the loop removes them.
                Execute("INSERT INTO users (id, Name, Password) VALUES (2, 'ali', '1')");
                Execute("INSERT INTO Banks (BankID, BankName) VALUES (3, 'ملی')");
                Execute("INSERT INTO Country (ID, Name) VALUES (1, 'ایران')");
                using (var form = new DatabaseResetForm())
                using (var d = Dialogs.Answer(DialogResult.Yes))
                {
                    form.Show();
                    var failure = Assert.ThrowsAny<DbException>(() => Find<Button>(form, button).PerformClick());
                    Assert.Contains("DeleteAssociationData", failure.StackTrace);
                    DatabaseHelper.MainConnection.Close();
                    // Exactly one prompt, the confirmation answered Yes, comes up before the
                    // failure.
                    Assert.Contains("آيا مي خواهيد", d.Shown.Single());
                }
                // After the stop, users is down to one row while Banks and Country are empty.
                Assert.Equal(new[] { 1, 0, 0 }, new[] { "users", "Banks", "Country" }.Select(t => (int)Scalar("SELECT COUNT(*) FROM " + t)));
                // A single backup folder after every pass means the passes share one folder rather
                // than adding one each.
                Assert.Single(Directory.GetDirectories(Path.Combine(Folder, "backup")));
                // Clears the rows for the next kind, keeping the user with id 1, and Sports as
                // well.
                Execute("DELETE FROM users WHERE id > 1; DELETE FROM Banks; DELETE FROM Country; DELETE FROM Sports");
            }
        }

        [Fact]
        public void FinancialPrintForm_VoucherForEachFinanceType()
        {
            // The leading values of every finance insert below, in order: ID 1, Amount 1250, Date,
            // Description, PayDate.
            const string row = "1, 1250, '2024-03-10 00:00', 'شرح', '2024-03-11 00:00'";
            foreach (string table in new[] { "Finance_Cost", "Finance_Income" })
            {
                Execute("INSERT INTO " + table + " (ID, Amount, Date, Description, PayDate, Source, Desktop) VALUES (" + row + ", 1, 'میز')");
            }
            foreach (string table in new[] { "Finance_Loan_Pay", "Finance_Loan_Received", "Finance_Harvest", "Finance_Fund", "Hrm_Wage" })
            {
                Execute("INSERT INTO " + table + " (ID, Amount, Date, Description, PayDate, Source, BankBranch, BankAccount, refrence) VALUES (" + row + ", 2, 'مرکزی', '123', 'ارجاع')");
            }
            Execute("INSERT INTO Finance_Pay_Received (ID, Amount, Date, Description, PayDate, Source, Type, refrence) VALUES (" + row + ", 3, 1, 'ارجاع')");
            Execute("INSERT INTO Finance_Pay_Received (ID, Amount, Date, Description, PayDate, Source, Type, refrence) VALUES (" + row + ", 3, 2, 'ارجاع')");
            Execute("INSERT INTO Finance_Transfer (ID, Amount, Date, Description, PayDate, Credit, Withdrawal) VALUES (" + row + ", 'بانک ملی', 'صندوق')");
            Execute("INSERT INTO Finance_Dealing (ID, Amount, Date, Description, PayDate, SellerName, BuyerName) VALUES (" + row + ", 'فروشنده', 'خریدار')");
            Execute("INSERT INTO Finance_Checks (ID, Amount, Date, Description, PayDate, DoBill, BankID, BuyCustomerID) VALUES (" + row + ", '2024-04-01 00:00', 1, 1)");
            Execute("INSERT INTO Finance_Customers (ID, CustomerName, BankName) VALUES (1, 'رضا', 'ملت')");
            Execute("INSERT INTO Finance_Banks (ID, BankName) VALUES (1, 'ملت')");
            // DisplayInfo.Read's query is hidden: the fonts, slip width and signatures are set here.
            App.Licensing.Bootstrapper.LicenseService = new Licensing2.ApiCredentials(ClubConfiguration.SettingText09);
            // Fifteen font slots, indices 0 to 14, get the same parsed font.
            for (int i = 0; i < 15; i++)
            {
                Utils.DisplayData.Fonts[i] = HtmlExport.ReceiptBuilder.ParseFont("DejaVu Sans, 9pt");
            }
            // Five sign entries, all one shared instance with empty texts.
            Utils.DisplayData.SignDescList = Enumerable.Repeat(new SignDesc { Sign1 = "", Sign2 = "", Desc = "" }, 5).ToArray();
            Utils.DisplayData.FishWidth = "80";
            Utils.DisplayData.FormatMoney = 0;
            // Every FinanceTypes value is printed in both A4 and thermal mode, each for row ID 1.
            foreach (FinanceTypes type in Enum.GetValues(typeof(FinanceTypes)))
            {
                foreach (PrintTypes mode in new[] { PrintTypes.A4, PrintTypes.Thermal })
                {
                    using (var form = new FinancialPrintForm(1, mode, type))
                    {
                        Exception error = null;
                        // Exceptions raised while the form is shown are reported through
                        // Application.ThreadException rather than thrown here. The handler keeps
                        // the error so the assert can name the type and mode that failed.
                        ThreadExceptionEventHandler h = (s, e) => error = e.Exception;
                        Application.ThreadException += h;
                        form.Show();
                        Application.ThreadException -= h;
                        Assert.True(error == null, type + " " + mode + " " + error);
                        string page = Find<ValdaLor.Controls.PageBrowser>(form, "webPrinter").DocumentText;
                        // The same three texts are expected for every type and mode, since all the
                        // rows share one amount and one set of dates.
                        Assert.Contains("یک هزار و دویست و پنجاه", page);
                        Assert.Contains("۱۴۰۲/۱۲/۲۰", page);
                        Assert.Contains("۱۲۵۰", page);
                    }
                }
            }
        }
    }
}
