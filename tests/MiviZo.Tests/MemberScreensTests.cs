/*
 * Drives the member, enrolment and attendance screens directly, without the main window. Each test
 * seeds rows through the domain Insert methods or raw SQL, builds a form, shows it, and then sets
 * its private controls and invokes its private handlers by reflection. Modal forms opened during a
 * step are answered by a Dialogs scope: its callback receives each form and returns its result,
 * and its Shown list collects the message texts that assertions inspect. The static helpers are
 * internal, so other test classes in the assembly can reuse them. Outcomes are checked both on the
 * form and in the database through Scalar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiviZo.Framework;
using ValdaLor;
using MiviZo.PersonManage;
using MiviZo.Report;
using App.Config;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The member, enrolment and attendance screens, opened as their menus open them.
    /// </summary>
    public class MemberScreensTests : TestDatabase
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so LogIn runs again before each one.
        /// </summary>
        public MemberScreensTests()
        {
            LogIn();
        }

        /// <summary>
        /// The display data and the licence service a login leaves.
        /// </summary>
        internal static void LogIn()
        {
            Utils.DisplayData = new DisplayInfo(); // the login reads it with hidden SQL: its fonts and signatures as DisplayInfo.Read's fallbacks
            // Indexes 0 to 14 each get their own 10-point Font instance, so no two slots share one
            // object.
            for (int i = 0; i < 15; i++)
            {
                Utils.DisplayData.Fonts[i] = new System.Drawing.Font("DejaVu Sans", 10f);
            }
            // Indexes 0 to 4 each get a fresh SignDesc.
            for (int i = 0; i < 5; i++)
            {
                Utils.DisplayData.SignDescList[i] = new SignDesc();
            }
            // The same licence service MainWindowTests sets, built from
            // ClubConfiguration.SettingText09.
            App.Licensing.Bootstrapper.LicenseService = new Licensing2.ApiCredentials(ClubConfiguration.SettingText09);
        }

        /// <summary>
        /// Looks up the method by name among public and non-public instance members. An overloaded
        /// name makes GetMethod throw AmbiguousMatchException. An unknown name yields null, and the
        /// Invoke call then fails. Exceptions from the invoked method arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>
        /// Passes the form itself as the sender, not the button a real click would pass.
        /// </summary>
        internal static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Person.Insert's return is used as the new person's ID, both by Get and in SQL filters.
        /// Phone "0912" and Sex "0" are fixed, and the group defaults to 1.
        /// </summary>
        internal static int AddPerson(string first, string last, string code, int group = 1, string type = "Member")
        {
            return Person.Insert(new Person(0, first, last, "0912", "", code) { GroupInfo = new PersonGroup(group, ""), Type = type, Sex = "0" });
        }

        internal static int AddClass(string name, int type = 1)
        {
            // Adds sport 1 only when the table is empty, so a second AddClass in the same test
            // does not repeat ID 1.
            Execute("INSERT INTO Sports (ID, Name, UserID) SELECT 1, 'عام', 1 WHERE NOT EXISTS (SELECT 1 FROM Sports)");
            // Every class also inserts its own coach, a Person of type Coach with code "1", so two
            // classes add two extra Person rows. ClassType defaults to 1, and the renewal test
            // passes 2 for its other class.
            return Class.Insert(new Class(0, name) { SportInfo = new Sport(1, ""), CoachInfo = new Person(AddPerson("رضا", "مربی", "1", 1, "Coach"), ""), Sessions = 12, StartDate = new DateTime(2024, 1, 1), ClassType = type, Desc = "" });
        }

        internal static int Enrol(int member, int cls)
        {
            // Every enrolment uses LimitedCount validation with both start dates on 2024-01-01,
            // and the return value is used as the enrolment ID.
            return PersonClass.Insert(new PersonClass(0, "") { PersonInfo = new Person(member, ""), ClassInfo = new Class(cls, ""), ValidateType = ValidateTypes.LimitedCount, FirstStartDate = new DateTime(2024, 1, 1), LastStartDate = new DateTime(2024, 1, 1) });
        }

        /// <summary>
        /// Answers a save dialog with its Save button (the name set beforehand) and any message after it with OK.
        /// </summary>
        private static Dialogs SaveAs()
        {
            return new Dialogs(f =>
            {
                // Searches only the form's direct child controls. When no button reads "Save", the
                // ?. skips the click and the form still gets OK.
                Button save = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                save?.PerformClick();
                return DialogResult.OK;
            });
        }

        private static string[] Rows(ListView list, int column)
        {
            // Returns the given column's text for each item in list order. An item with fewer
            // subitems throws.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        internal static void Select(ListView list, int index)
        {
            // Clearing first leaves exactly the requested row selected.
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(index);
        }

        [Fact]
        public void PersonAddForm_AddsAMember()
        {
            using (PersonAddForm form = new PersonAddForm(0, ""))
            {
                Field<TextBox>(form, "txtFirstName").Text = "سارا";
                Field<TextBox>(form, "txtLastName").Text = "کریمی";
                // The handler is invoked on a form that was never shown. A DialogResult of OK is
                // what marks the save as accepted.
                Call(form, "btnSave_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The test never sets a type, so "Member" is the form's own choice when it saves.
            Assert.Equal("Member", Scalar("select Type from Person where FirstName='سارا' and LastName='کریمی'"));
        }

        [Fact]
        public void PersonAddForm_RefusesAnEmptyName()
        {
            // The Dialogs scope wraps the form, so the refusal shown during save is captured in
            // Shown.
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PersonAddForm form = new PersonAddForm(0, ""))
            {
                Call(form, "btnSave_Click", form, EventArgs.Empty);
                Assert.Contains(d.Shown, s => s.Contains("نام شخص را وارد کنید"));
            }
            // No Person row exists before the test, so a count of zero proves nothing was saved.
            Assert.Equal(0, Scalar("select count(*) from Person"));
        }

        [Fact]
        public void Validation_RefusesWhatUserAccessDenies()
        {
            Execute("insert into users (id, Name, Password) values (2, 'u', 'p')");
            // AccessMenu 0 on "2-2" is the denial. "2-3" has no row for this user.
            Execute("insert into _User_Access (_UserID, AccessNumber, AccessMenu) values (2, '2-2', 0)");
            ValdaLor.Classes.User.CurrentUser = ValdaLor.Classes.User.Get(2);
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PersonAddForm form = new PersonAddForm(0, ""))
            {
                // A denied number returns false and shows a message. An allowed one returns true
                // silently, which is why Shown holds exactly one entry.
                Assert.False(form.Validation("2-2"));
                Assert.True(form.Validation("2-3"));
                Assert.Single(d.Shown);
            }
        }

        [Fact]
        public void PersonListForm_ListsAndFiltersByGroup()
        {
            // Two groups, with one member added to each.
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (1, 'الف'), (2, 'ب')");
            AddPerson("علی", "رضایی", "10");
            AddPerson("سارا", "احمدی", "11", 2);
            using (PersonListForm form = new PersonListForm(""))
            {
                form.Show();
                ListView list = Field<ListView>(form, "listView1");
                Assert.Equal(2, list.Items.Count);
                // The count shows in Persian digits: 2 members appear as "۲".
                Assert.Equal("۲", Field<ToolStripStatusLabel>(form, "statusCount").Text);
                // Setting index 1 alone narrows the list to the group-2 member, so the filter runs
                // on the index change without any further click.
                Field<ToolStripComboBox>(form, "copPersonGroup").SelectedIndex = 1;
                Assert.Equal(1, list.Items.Count);
                // FullName joins the first name, the last name and the code in brackets.
                Assert.Equal("سارا احمدی(11)", ((Person)list.Items[0].Tag).FullName);
            }
        }

        [Fact]
        public void PersonListForm_DeletesWithItsRule()
        {
            ClubConfiguration.SelectedSoftware = ValdaLor.Classes.Constants.Softwares.Accounting; // its rule keeps only the admin (person 1); Club's reads hidden tables
            int admin = AddPerson("مدیر", "سیستم", "1");
            int a = AddPerson("علی", "رضایی", "10");
            using (PersonListForm form = new PersonListForm(""))
            {
                form.Show();
                ListView list = Field<ListView>(form, "listView1");
                // Row 0 is the admin. The delete is refused with the admin's name in the message,
                // and no confirmation is asked.
                Select(list, 0);
                using (Dialogs d = Dialogs.Answer(DialogResult.OK))
                {
                    Field<ToolStripButton>(form, "btnDelete").PerformClick();
                    Assert.Equal(new[] { "اطلاعات مدیر سیستم" }, d.Shown.Select(x => x.Trim()));
                }
                Select(list, 1);
                // Yes confirms the delete of the second row.
                using (Dialogs d = Dialogs.Answer(DialogResult.Yes))
                {
                    Field<ToolStripButton>(form, "btnDelete").PerformClick();
                }
                Assert.Equal(1, list.Items.Count);
            }
            // The admin's row survives and the other person's row is gone.
            Assert.Equal(new object[] { 1, 0 }, new[] { Scalar("select count(*) from Person where ID=" + admin), Scalar("select count(*) from Person where ID=" + a) });
        }

        [Fact]
        public void PersonListForm_GivesCodesFromAPattern()
        {
            // Only the first person lacks a code. The second already holds one that matches the
            // pattern.
            int a = AddPerson("علی", "رضایی", "");
            int b = AddPerson("سارا", "احمدی", "M01");
            using (PersonListForm form = new PersonListForm(""))
            using (new Dialogs(f => { Field<TextBox>(f, "txtPattern").Text = "M{0:00}"; Field<Button>(f, "btnSave").PerformClick(); return f.DialogResult; }))
            {
                form.Show();
                Field<ToolStripButton>(form, "btnCreateReminderCode").PerformClick();
            }
            // "{0:00}" pads to two digits, so the code-less person receives "M02". The existing
            // "M01" stays as it is and is not handed out again.
            Assert.Equal(new[] { "M02", "M01" }, new[] { a, b }.Select(id => Person.Get(id).Code).ToArray());
        }

        [Fact]
        public void PersonListForm_OpensTheMemberCard()
        {
            AddPerson("علی", "رضایی", "10");
            string page = null;
            using (PersonListForm form = new PersonListForm(""))
            {
                form.Show();
                Select(Field<ListView>(form, "listView1"), 0);
                // The card form is modal, so its HTML is read inside the callback, before Cancel
                // closes it.
                using (new Dialogs(f => { page = Field<PageBrowser>(f, "webBrowser1").DocumentText; return DialogResult.Cancel; }))
                {
                    Field<ToolStripButton>(form, "btnPrint").PerformClick();
                }
            }
            Assert.Contains("<html dir='rtl'>", page);
        }

        [Fact]
        public void PersonCardForm_ShowsAndSavesTheCard()
        {
            int a = AddPerson("علی", "رضایی", "10");
            using (PersonCardForm form = new PersonCardForm(a, Languages.Persian))
            {
                form.Show();
                // Changing a row's choice rebuilds the page, so the text read next already
                // reflects index 7.
                Field<ComboBox>(form, "cmbRow5").SelectedIndex = 7;
                string page = Field<PageBrowser>(form, "webBrowser1").DocumentText;
                Assert.Contains("علی رضایی", page);
                // The code 10 appears on the Persian card as "۱۰".
                Assert.Contains("۱۰", page);
                Click(form, "btnSave_Click");
            }
            // The Persian layout is saved to the Report column. The English one used below lives
            // in EngReport.
            Assert.EndsWith("#1#4#5#6#7", (string)Scalar("select Report from Reports where PageName='PersonCard'"));
            // A layout saved short leaves its rows blank.
            Execute("UPDATE Reports SET EngReport = '1#0#85#54' WHERE PageName='PersonCard'");
            // The English card reads the short EngReport, and the page still closes its table.
            using (PersonCardForm form = new PersonCardForm(a, Languages.English))
            {
                form.Show();
                Assert.Contains("</table>", Field<PageBrowser>(form, "webBrowser1").DocumentText);
            }
        }

        [Fact]
        public void ClassMembersPrintForm_PrintsTheClassMembers()
        {
            int cls = AddClass("شنا");
            Enrol(AddPerson("علی", "رضایی", "10"), cls);
            Enrol(AddPerson("سارا", "احمدی", "11"), cls);
            string file = System.IO.Path.Combine(Folder, "members.xlsx");
            // GetList is filtered by the class ID alone, with the other filters passed as null.
            using (ClassMembersPrintForm form = new ClassMembersPrintForm(PersonClass.GetList(null, null, cls, null), PrintTypes.A4))
            {
                form.Show();
                // Checking the code box adds the code column, which shows up as the fourth header
                // in the export.
                Field<ToolStripCheckBox>(form, "cbCode").Checked = true;
                string page = Field<PageBrowser>(form, "webBrowserControl").DocumentText;
                // Both members appear in enrolment order, and the class name is on the page too.
                Assert.True(page.IndexOf("رضایی") < page.IndexOf("احمدی") && page.Contains("شنا"));
                // The file name is preset, and SaveAs presses the save dialog's button.
                Field<SaveFileDialog>(form, "saveFileDialogExcel").FileName = file;
                using (SaveAs())
                {
                    Field<ToolStripButton>(form, "btnExcel").PerformClick();
                }
            }
            using (var package = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(file)))
            {
                // Worksheets[1] is the first sheet in the EPPlus API used here.
                var sheet = package.Workbook.Worksheets[1];
                Assert.Equal(new object[] { "ردیف", "نام", "نام خانوادگی", " کد سیستم", "" }, Enumerable.Range(1, 5).Select(c => sheet.Cells[1, c].Value ?? "").ToArray());
                // The code "10" comes back as the number 10d, so the export writes codes as
                // numbers.
                Assert.Equal(new object[] { "علی", "رضایی", 10d }, Enumerable.Range(2, 3).Select(c => sheet.Cells[2, c].Value).ToArray());
            }
        }

        [Fact]
        public void PersonClassListForm_ListsPerClass()
        {
            // Member a is enrolled in both classes and member b only in swimming.
            int swim = AddClass("شنا"), judo = AddClass("جودو");
            int a = AddPerson("علی", "رضایی", "10"), b = AddPerson("سارا", "احمدی", "11");
            Enrol(a, swim);
            Enrol(b, swim);
            Enrol(a, judo);
            // Filtering by the judo class ID leaves a's single judo enrolment. The colGym column
            // shows that enrolment's class name.
            using (PersonClassListForm form = new PersonClassListForm(judo, 0))
            {
                form.Show();
                Assert.Equal(new[] { a }, Field<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => ((PersonClass)i.Tag).PersonInfo.ID));
                Assert.Equal("جودو", Field<ListView>(form, "listView1").Items[0].SubItems[Field<OLVColumn>(form, "colGym").Index].Text);
            }
            // Class 0 lists every enrolment: two in swimming plus one in judo.
            using (PersonClassListForm form = new PersonClassListForm(0, 0))
            {
                form.Show();
                ListView list = Field<ListView>(form, "listView1");
                Assert.Equal(3, list.Items.Count);
                // The combo index is taken from the form's private classes list, so combo
                // positions follow that list's order.
                Field<ToolStripComboBox>(form, "toolStripCbClasses").SelectedIndex = Field<List<Class>>(form, "classes").FindIndex(c => c.ID == swim);
                // Sorted before comparing, because the list order is not what is tested.
                Assert.Equal(new[] { a, b }, list.Items.Cast<ListViewItem>().Select(i => ((PersonClass)i.Tag).PersonInfo.ID).OrderBy(x => x));
            }
        }

        [Fact]
        public void PersonClassListForm_DeletesAnEnrolment()
        {
            int swim = AddClass("شنا");
            int a = AddPerson("علی", "رضایی", "10"), b = AddPerson("سارا", "احمدی", "11");
            int pa = Enrol(a, swim), pb = Enrol(b, swim);
            using (PersonClassListForm form = new PersonClassListForm(swim, 0))
            {
                form.Show();
                ListView list = Field<ListView>(form, "listView1");
                // The row is found by enrolment ID, so the test does not depend on the list's
                // order.
                Select(list, list.Items.Cast<ListViewItem>().ToList().FindIndex(i => ((PersonClass)i.Tag).ID == pb));
                using (Dialogs d = Dialogs.Answer(DialogResult.Yes))
                {
                    Field<ToolStripButton>(form, "btnDeleteGroupClass").PerformClick();
                    // One confirmation is shown and answered Yes.
                    Assert.Single(d.Shown);
                }
                Assert.Equal(new[] { pa }, list.Items.Cast<ListViewItem>().Select(i => ((PersonClass)i.Tag).ID));
            }
            // Only the selected enrolment's row is removed from the table.
            Assert.Equal(new object[] { 1, 0 }, new[] { Scalar("select count(*) from PersonClasses where ID=" + pa), Scalar("select count(*) from PersonClasses where ID=" + pb) });
        }

        [Fact]
        public void PersonClassDetailListForm_ListsAddsEditsAndDeletesInstalments()
        {
            int swim = AddClass("شنا");
            int a = AddPerson("علی", "رضایی", "10");
            int pc = Enrol(a, swim);
            // Builds a Dialogs scope that types the price into the detail form and calls its save
            // handler, for both the add and the edit steps.
            Func<string, Dialogs> fill = price => new Dialogs(f =>
            {
                Field<NumericTextBox>(f, "txtPrice").Text = price;
                Click(f, "btnSave_Click");
                return DialogResult.OK;
            });
            using (PersonClassListForm list = new PersonClassListForm(swim, 0))
            {
                list.Show();
                Select(Field<ListView>(list, "listView1"), 0);
                // The detail list opens without blocking and outlives the enrolment list, so it is
                // found afterwards among Application.OpenForms.
                Field<ToolStripButton>(list, "btnDetail").PerformClick();
            }
            using (PersonClassDetailListForm form = Application.OpenForms.OfType<PersonClassDetailListForm>().Single())
            {
                ListView rows = Field<ListView>(form, "listView1");
                Assert.Empty(rows.Items);
                using (fill("500"))
                {
                    Field<ToolStripButton>(form, "btnAdd").PerformClick();
                }
                // Column 3 shows the price as entered.
                Assert.Equal(new[] { "500" }, Rows(rows, 3));
                Select(rows, 0);
                using (fill("700"))
                {
                    Field<ToolStripButton>(form, "btnEdit").PerformClick();
                }
                // The edit changes the existing row rather than adding a second one: its price
                // reads back as 700d and it is still linked to the enrolment.
                Assert.Equal(new object[] { 700d, pc }, new[] { Scalar("select Price from PersonClassDetails"), Scalar("select PersonClassID from PersonClassDetails") });
                Select(rows, 0);
                using (Dialogs.Answer(DialogResult.Yes))
                {
                    Field<ToolStripButton>(form, "btnDelete").PerformClick();
                }
                Assert.Empty(rows.Items);
            }
            // Only rows with Deleted = 0 are counted, so this check holds whether the row is
            // flagged or removed.
            Assert.Equal(0, Scalar("select count(*) from PersonClassDetails where Deleted = 0"));
        }

        [Fact]
        public void PersonClassListForm_AddsARenewalOutsideLimitedClasses()
        {
            // The first class keeps the default type 1; the second passes type 2.
            int limited = AddClass("شنا"), permanent = AddClass("جودو", 2);
            int a = AddPerson("علی", "رضایی", "10");
            int pl = Enrol(a, limited), pp = Enrol(a, permanent);
            using (PersonClassListForm form = new PersonClassListForm(0, 0))
            {
                form.Show();
                ListView list = Field<ListView>(form, "listView1");
                foreach (int pc in new[] { pl, pp })
                {
                    Select(list, list.Items.Cast<ListViewItem>().ToList().FindIndex(i => ((PersonClass)i.Tag).ID == pc));
                    using (Dialogs d = new Dialogs(f =>
                    {
                        // Only the detail add form gets sessions filled and saved. Any other form,
                        // such as a message, is just answered OK.
                        if (f is PersonClassDetailAddForm)
                        {
                            Field<NumericTextBox>(f, "txtSessions").Text = "8";
                            Click(f, "btnSave_Click");
                        }
                        return DialogResult.OK;
                    }))
                    {
                        Field<ToolStripButton>(form, "btnAddGroupClass").PerformClick();
                        Assert.Equal(pc == pl, d.Shown.Single().Contains("NIW5rqvDJ")); // a limited class only says so (its text is a hidden token)
                    }
                }
            }
            // group_concat returns only the second enrolment's ID, so no instalment was added for
            // the limited class. The saved sessions read back as 8d.
            Assert.Equal(new object[] { pp.ToString(), 8d }, new[] { Scalar("select group_concat(PersonClassID) from PersonClassDetails"), Scalar("select Sessions from PersonClassDetails") });
        }

        [Fact]
        public void PersonClassReportForm_ReportsARangeAndMemberAndExportsIt()
        {
            int swim = AddClass("شنا");
            int a = AddPerson("علی", "رضایی", "10"), b = AddPerson("سارا", "احمدی", "11");
            Enrol(a, swim);
            Enrol(b, swim);
            string file = System.IO.Path.Combine(Folder, "report.xlsx");
            using (PersonClassReportForm form = new PersonClassReportForm())
            {
                form.Show();
                // The range is a single day, today.
                Field<EasyDateTime>(form, "faDateFrom").Value = Field<EasyDateTime>(form, "faDateTo").Value = DateTime.Today;
                // The member is chosen by position in the form's MemberList, which matches the
                // combo's item order.
                Field<EasyMultiColumnToolStripComboBox>(form, "cmbMember").SelectedIndex = Field<List<Person>>(form, "MemberList").FindIndex(p => p.ID == b);
                // The page build stops in DisplayInfo.Read (hidden SQL) after the rows are collected.
                Assert.ThrowsAny<System.Data.Common.DbException>(() => Field<ToolStripButton>(form, "btnReport").PerformClick());
                // DataExcel is filled before the page build fails, so it holds the collected rows.
                List<string[]> rows = Field<List<string[]>>(form, "DataExcel");
                // Column 1 is not checked. Columns 0 and 2 to 5 hold the row number, class, code,
                // first name and last name of the only member in range.
                Assert.Equal(new[] { "1", "شنا", "11", "سارا", "احمدی" }, new[] { rows[0][0], rows[0][2], rows[0][3], rows[0][4], rows[0][5] });
                Assert.Single(rows);
                Field<SaveFileDialog>(form, "saveFileDialogExcel").FileName = file;
                using (SaveAs())
                {
                    // The Excel handler writes the rows already collected in DataExcel.
                    Click(form, "btnExcel_Click");
                }
            }
            using (var package = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(file)))
            {
                var sheet = package.Workbook.Worksheets[1];
                // Sheet columns are 1-based, so rows[0][4], the first name, lands in column 5 of
                // data row 2.
                Assert.Equal(new object[] { "ردیف", "سارا" }, new[] { sheet.Cells[1, 1].Value, sheet.Cells[2, 5].Value });
            }
        }

        [Fact]
        public void EntryWorkForm_ShowsTheCreditAndAsksForAnExpiredMember()
        {
            int swim = AddClass("شنا");
            int a = AddPerson("علی", "رضایی", "10");
            int pc = Enrol(a, swim);
            // Five sessions remain on the enrolment, and the member's validity ended yesterday.
            Execute("UPDATE PersonClasses SET SumRemainSessions = 5 WHERE ID = " + pc);
            Execute("UPDATE Person SET Validate = '" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + " 00:00' WHERE ID = " + a);
            using (EntryWorkForm form = new EntryWorkForm(PersonClass.Get(pc)))
            {
                form.Show();
                // The combo lists only this enrolment's class, and it is already selected.
                Assert.Equal(new[] { "شنا" }, Field<ComboBox>(form, "cmbPersonClass").Items.Cast<string>());
                Assert.Equal(0, Field<ComboBox>(form, "cmbPersonClass").SelectedIndex);
                // The remaining five sessions show in the class description.
                Assert.Contains("5", Field<TextBox>(form, "txtClassDesc").Text);
                using (Dialogs d = Dialogs.Answer(DialogResult.No))
                {
                    Click(form, "btnSave_Click"); // refused before Work's (hidden) SQL runs
                    Assert.Contains(d.Shown, x => x.Contains("بعد از تاریخ اشتراک"));
                }
            }
        }
    }
}
