/*
 * Drives each report form the way the main window opens it. A test seeds rows through the entity
 * classes or raw SQL, opens the form as an MDI child, sets the date range and the filter combos
 * through reflection, and clicks the report button. The page build is expected to throw a
 * DbException from DisplayInfo.Read, so each test reads the rows and totals the form stored in its
 * DataExcel and Totals fields before that point. After each run the shared main connection is
 * closed so that the next run can open it again. Check also repeats a run on an empty range, which
 * shows whether the form clears its earlier rows and totals.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using MiviZo.Charting;
using MiviZo.Report;
using ValdaLor.Classes;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Forms;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The report screens, opened as the main window opens them, on rows the tests
    /// make. DisplayInfo.Read's query is hidden (DisplayInfo.cs:366) and the page builders call
    /// it, so no page comes back: each test checks the rows and totals the form hands the page
    /// and that the build stops only there.
    /// </summary>
    public class ReportFormsTests : TestDatabase
    {
        /// <summary>
        /// Fixed reference date for the seeded rows; each test places rows on it, on the days after
        /// it, or weeks later, so that the range filters have rows to leave out.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 10);
        /// <summary>
        /// Never shown; it exists only as an MDI container, because WinForms refuses a MdiParent
        /// that is not one.
        /// </summary>
        private readonly Form main = new Form { IsMdiContainer = true };

        public ReportFormsTests()
        {
            // The start reads the display settings with hidden SQL; defaults stand in for them.
            DisplayInfo display = new DisplayInfo { FormatMoney = 0, FormatValue = 0 };
            // Utils.DisplayData is static and shared by every form, so each test replaces it
            // before any form opens. The loops fill every Fonts and SignDescList slot up to these
            // counts, so none of those slots is left null.
            for (int i = 0; i < 15; i++)
            {
                display.Fonts[i] = new System.Drawing.Font("DejaVu Sans", 9f);
            }
            for (int i = 0; i < 5; i++)
            {
                display.SignDescList[i] = new SignDesc { Desc = "" };
            }
            Utils.DisplayData = display;
        }

        /// <summary>
        /// Setting MdiParent before Show matches how the main window hosts the reports; Show runs
        /// the form's Load, which fills its filter lists.
        /// </summary>
        private T Open<T>(T form) where T : ReportForm
        {
            form.MdiParent = main;
            form.Show();
            return form;
        }

        /// <summary>
        /// Runs the report for the range given and returns its rows; the page build must stop at
        /// the hidden DisplayInfo.Read and nowhere else.
        /// </summary>
        private static List<string[]> Run(ReportForm form, DateTime? from, DateTime? to)
        {
            // A null value leaves that end of the range open, as the UserLogReport test does with
            // the start date and Check's empty run does with the end date.
            Field<EasyDateTime>(form, "faDateFrom").Value = from;
            Field<EasyDateTime>(form, "faDateTo").Value = to;
            // PerformClick runs the report on the test thread, so the exception surfaces here.
            // ThrowsAny also accepts a provider-specific subclass such as an OleDbException.
            var failure = Assert.ThrowsAny<DbException>(() => Field<ToolStripButton>(form, "btnReport").PerformClick());
            // Checking the stack trace proves the failure came from the page build, after the rows
            // were gathered, rather than from the report's own query.
            Assert.Contains("DisplayInfo.Read", failure.StackTrace);
            // The failed Read leaves the shared connection open, and the next OpenConnection would
            // take that for a fault and end the program.
            App.Database.DatabaseHelper.MainConnection.Close();
            // Read after the failure; the rows were already stored, so this is what the page would
            // have shown.
            return Field<List<string[]>>(form, "DataExcel");
        }

        /// <summary>
        /// Runs the report for the range and checks the cells of one column and the totals row,
        /// then that a range with nothing in it gives no rows and no totals.
        /// </summary>
        private static void Check(ReportForm form, DateTime? from, DateTime? to, int column, string[] cells, params string[] totals)
        {
            // Only one column is compared, in the order the form produced the rows; the expected
            // arrays in several tests list the later-dated row first.
            Assert.Equal(cells, Run(form, from, to).Select(r => r[column]));
            // With no totals passed, the form must leave Totals null. Otherwise the row is the sum
            // label followed by the expected sums, e.g. {"جمع", "100"}.
            Assert.Equal(totals.Length == 0 ? null : new[] { "جمع" }.Concat(totals), Totals(form));
            // The range starts five years after Day and has no end, so no seeded row falls in it
            // and the second run must replace the first run's rows with an empty list.
            Assert.Empty(Run(form, Day.AddYears(5), null));
            Assert.Null(Totals(form));
        }

        private static string[] Totals(ReportForm form)
        {
            return Field<string[]>(form, "Totals");
        }

        /// <summary>
        /// Picks the entity with this ID in one of the form's list filters.
        /// </summary>
        private static void Choose(ReportForm form, string combo, int id)
        {
            ToolStripComboBox box = Field<ToolStripComboBox>(form, combo);
            // Single throws when no item, or more than one item, carries the ID, so a filter that
            // failed to list the entity fails the test here. Every item must also cast to IEntity.
            box.SelectedItem = box.Items.Cast<ValdaLor.Classes.IEntity>().Single(x => x.ID == id);
        }

        private static int NewBank(string name)
        {
            // Insert returns the new row's ID, which callers pass as Bank(id, ""). The FirstAmount
            // of 1000 is the opening balance that BankReport expects.
            return Bank.Insert(new Bank(1, name) { FirstAmount = 1000, No = "1", Cart = "2", Shaba = "3", Desc = "d" });
        }

        /// <summary>
        /// Two members of group 1, IDs 1 and 2.
        /// </summary>
        private static void NewPeople()
        {
            // The group gets a fixed ID of 1 through raw SQL. The two people inserted with ID 0
            // take IDs 1 and 2, which the other tests refer to as Person(1, "") and Person(2, "").
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (1, 'بانوان')");
            Person.Insert(new Person(0, "علی", "رضایی", "0912", "", "12") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "0" });
            Person.Insert(new Person(0, "مینا", "کاظمی", "0935", "", "13") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "1" });
        }

        [Fact]
        public void PayReport()
        {
            NewPeople();
            int bank = NewBank("ملت");
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day, Price = 200, Type = 2, BankInfo = new Bank(bank, ""), Desc = "p" });
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day.AddDays(1), Price = 50, Type = 1, BankInfo = new Bank(bank, ""), Desc = "q" });
            // Bank ID 0 names no bank, so the bank filter leaves this 70 out. The 9 on the next
            // line lies outside the two-day range.
            Pay.Insert(new Pay { PersonInfo = new Person(2, ""), Date = Day, Price = 70, Type = 1, BankInfo = new Bank(0, ""), Desc = "r" });
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day.AddDays(5), Price = 9, Type = 1, BankInfo = new Bank(bank, ""), Desc = "s" });
            var form = Open(new PayReportForm());
            Choose(form, "cbBank", bank);
            var rows = Run(form, Day, Day.AddDays(1));
            // The two remaining prices, 50 from the later day first and then 200, give the total
            // 250 = 200 + 50.
            Assert.Equal(new[] { "50", "200" }, rows.Select(r => r.Last()));
            Assert.Equal(new[] { "جمع", "250" }, Totals(form));
            // Same empty-range check as Check's, with a start one year out instead of five.
            Assert.Empty(Run(form, Day.AddYears(1), null));
            Assert.Null(Totals(form));
        }

        [Fact]
        public void ReceiveReport()
        {
            NewPeople();
            int bank = NewBank("ملت");
            Receive.Insert(new Receive { PersonInfo = new Person(1, ""), Date = Day, Price = 500, Type = 2, BankInfo = new Bank(bank, ""), Desc = "r" });
            Receive.Insert(new Receive { PersonInfo = new Person(2, ""), Date = Day, Price = 300, Type = 1, BankInfo = new Bank(bank, ""), Desc = "s" });
            Receive.Insert(new Receive { PersonInfo = new Person(1, ""), Date = Day.AddDays(9), Price = 40, Type = 1, BankInfo = new Bank(bank, ""), Desc = "t" });
            var form = Open(new ReceiveReportForm());
            // The multi-column person box is set through its inner ComboBox index instead of
            // Choose. Only the 500 row is expected: the 300 belongs to person 2 and the 40 lies
            // nine days out.
            Field<ValdaLor.Controls.EasyMultiColumnToolStripComboBox>(form, "cbPerson").ComboBox.SelectedIndex = 0;
            Check(form, Day, Day, 8, new[] { "500" }, "500");
        }

        [Fact]
        public void CostReport()
        {
            // Two cost types, so that the type filter has the 5 of the second type to drop,
            // leaving 70 + 30 = 100 over the two days.
            int type = CostType.Insert(new CostType(0, "اجاره")), other = CostType.Insert(new CostType(0, "آب"));
            int bank = NewBank("ملت");
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(type, ""), Date = Day, Price = 70, BankInfo = new Bank(bank, ""), Desc = "x" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(type, ""), Date = Day.AddDays(1), Price = 30, BankInfo = new Bank(bank, ""), Desc = "y" });
            Cost.Insert(new Cost(0, "") { CostTypeInfo = new CostType(other, ""), Date = Day, Price = 5, BankInfo = new Bank(bank, ""), Desc = "z" });
            var form = Open(new CostReportForm());
            Choose(form, "cbType", type);
            Check(form, Day, Day.AddDays(1), 3, new[] { "اجاره", "اجاره" }, "100");
        }

        [Fact]
        public void TransferReport()
        {
            int a = NewBank("ملت"), b = NewBank("ملی");
            Transfer.Insert(new Transfer { BankInfo1 = new Bank(a, ""), BankInfo2 = new Bank(b, ""), Date = Day, Price = 100, Desc = "t" });
            Transfer.Insert(new Transfer { BankInfo1 = new Bank(b, ""), BankInfo2 = new Bank(a, ""), Date = Day, Price = 40, Desc = "u" });
            var form = Open(new TransferReportForm());
            // Filtering on the source bank keeps the a-to-b transfer of 100; column 4 then holds
            // the destination bank's name.
            Choose(form, "cbFrom", a);
            Check(form, Day, Day, 4, new[] { "ملی" }, "100");
        }

        [Fact]
        public void DebtorAndCreditorReports()
        {
            NewPeople();
            Debtor.Insert(new Debtor(0, "") { PersonInfo = new Person(1, ""), Date = Day, Price = 3, Desc = "d" });
            Debtor.Insert(new Debtor(0, "") { PersonInfo = new Person(2, ""), Date = Day.AddDays(1), Price = 5, Desc = "e" });
            Debtor.Insert(new Debtor(0, "") { PersonInfo = new Person(2, ""), Date = Day.AddDays(8), Price = 7, Desc = "f" });
            // In the two-day range the prices 3 and 5 sum to 8, and the 7 on day 8 is excluded;
            // person 2's later row is listed first.
            Check(Open(new DebtorReportForm()), Day, Day.AddDays(1), 4, new[] { "کاظمی", "رضایی" }, "8");
            Creditor.Insert(new Creditor(0, "") { PersonInfo = new Person(1, ""), Date = Day, Price = 300, Desc = "c" });
            Creditor.Insert(new Creditor(0, "") { PersonInfo = new Person(2, ""), Date = Day.AddDays(9), Price = 100, Desc = "g" });
            // Only the 300 falls on Day, since the 100 is nine days later.
            Check(Open(new CreditorReportForm()), Day, Day, 4, new[] { "رضایی" }, "300");
        }

        [Fact]
        public void ServiceReport()
        {
            NewPeople();
            int type = ServiceType.Insert(new ServiceType(0, "کمد") { Price = 500, Desc = "ماهانه" });
            int bank = NewBank("ملت");
            Service.Insert(new Service { ServiceTypeInfo = new ServiceType(type, ""), PersonInfo = new Person(1, ""), Date = Day, Price = 500, Desc = "a", BankInfo = new Bank(bank, "") });
            Service.Insert(new Service { ServiceTypeInfo = new ServiceType(type, ""), PersonInfo = new Person(2, ""), Date = Day.AddDays(3), Price = 200, Desc = "b", BankInfo = new Bank(bank, "") });
            var form = Open(new ServiceReportForm());
            Choose(form, "cbType", type);
            // Only person 1's 500 falls on Day; person 2's 200 is three days later.
            Check(form, Day, Day, 4, new[] { "رضایی" }, "500");
        }

        [Fact]
        public void ClassAndFormingReports()
        {
            NewPeople();
            // Sports rows are inserted by SQL with fixed IDs, so the classes and the cbSport
            // filter can refer to IDs 1 and 2.
            Execute("INSERT INTO Sports (ID, Name, UserID) VALUES (1, 'شنا', 1)");
            Execute("INSERT INTO Sports (ID, Name, UserID) VALUES (2, 'کشتی', 1)");
            int swim = Class.Insert(new Class(0, "شنا صبح") { SportInfo = new Sport(1, ""), CoachInfo = new Person(2, ""), Sessions = 12, FixedFee = 900, StartDate = Day, ClassType = 1, Desc = "d" });
            Class.Insert(new Class(0, "کشتی عصر") { SportInfo = new Sport(2, ""), CoachInfo = new Person(2, ""), Sessions = 8, FixedFee = 700, StartDate = Day, ClassType = 1, Desc = "d" });
            var classes = Open(new ClassReportForm());
            Choose(classes, "cbSport", 1);
            // The range is today's date while StartDate is Day, yet the swim class is still
            // expected, so this form's range does not select by StartDate. The total is that
            // class's FixedFee of 900.
            Check(classes, DateTime.Today, DateTime.Today, 2, new[] { "شنا صبح" }, "900");
            Forming.Insert(new Forming(0, "") { ClassInfo = new Class(swim, ""), Date = Day, Desc = "f" });
            Forming.Insert(new Forming(0, "") { ClassInfo = new Class(swim, ""), Date = Day.AddDays(7), Desc = "g" });
            var formings = Open(new FormingReportForm());
            Choose(formings, "cbClass", swim);
            // No totals are passed, so this form must leave Totals null. The second forming, seven
            // days out, is excluded.
            Check(formings, Day, Day.AddDays(1), 4, new[] { "شنا صبح" });
        }

        [Fact]
        public void PersonReport()
        {
            NewPeople();
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (2, 'آقایان')");
            Person.Insert(new Person(0, "رضا", "امینی", "0936", "", "14") { GroupInfo = new PersonGroup(2, ""), Type = "Member", Sex = "0" });
            var form = Open(new PersonReportForm());
            Choose(form, "cbGroup", 1);
            // Both ends are null; the group filter alone leaves out the third person, who is in
            // group 2.
            Assert.Equal(new[] { "رضایی", "کاظمی" }, Run(form, null, null).Select(r => r[4]));
            Assert.Null(Totals(form));
        }

        [Fact]
        public void BankReport()
        {
            NewPeople();
            int a = NewBank("ملت"), b = NewBank("ملی");
            Receive.Insert(new Receive { PersonInfo = new Person(1, ""), Date = Day, Price = 500, Type = 2, BankInfo = new Bank(a, ""), Desc = "r" });
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day, Price = 200, Type = 2, BankInfo = new Bank(a, ""), Desc = "p" });
            Transfer.Insert(new Transfer { BankInfo1 = new Bank(a, ""), BankInfo2 = new Bank(b, ""), Date = Day, Price = 100, Desc = "t" });
            var form = Open(new BankReportForm());
            // The sums are of the rows entered in the range, and they were entered today.
            var rows = Run(form, DateTime.Today, DateTime.Today);
            // The opening balance is 1000, plus the 500 received and minus the 200 paid and the
            // 100 transferred out, giving 1200. The second bank's 1100 is its 1000 plus the 100
            // transferred in, and the totals row adds both banks: 1200 + 1100 = 2300.
            Assert.Equal(new[] { "ملت", "1000", "500", "200", "0", "1200" }, rows[0].Skip(1));
            Assert.Equal(new[] { "ملی", "1000", "0", "0", "0", "1100" }, rows[1].Skip(1));
            Assert.Equal(new[] { "جمع", "2000", "500", "200", "0", "2300" }, Totals(form));
            // On Day itself no row was entered, so the received column drops to 0 for both banks.
            Assert.Equal(new[] { "0", "0" }, Run(form, Day, Day).Select(r => r[3]));
        }

        [Fact]
        public void BriefAndProfitReports()
        {
            // Dates are written as text literals in the SQL; sale 3, in May, lies outside the
            // range.
            Execute("INSERT INTO TblSportSales (ID, Name, Date) VALUES (1, 'نیما', '2024-03-10 00:00'), (2, 'سارا', '2024-03-11 00:00'), (3, 'مهدی', '2024-05-01 00:00')");
            Execute("INSERT INTO TblSportBrief (IDFactor, price) VALUES (1, 10), (1, 15), (2, 7), (3, 100)");
            Check(Open(new BriefReportForm()), Day, Day.AddDays(1), 2, new[] { "سارا", "نیما" }, "32");
            Execute("INSERT INTO SSP_TB_PersonCredit_DailyReport (ID, TITLE, AMOUNT, DATE_, FIN_TYPE_ID) VALUES (1, 'شهریه', 10, '2024-03-10 00:00', 1), (1, 'شهریه', 5, '2024-03-11 00:00', 1), " +
                "(2, 'بوفه', 8, '2024-03-10 00:00', 1), (2, 'بوفه', 50, '2024-06-10 00:00', 1), (3, 'بازی', 9, '2024-03-10 00:00', 0)");
            // One row per title: 10 + 5 for the first title and 8 for the second, while the June
            // 50 and the FIN_TYPE_ID 0 row are left out, so 15 + 8 = 23.
            Check(Open(new ProfitReportForm()), Day, Day.AddDays(1), 2, new[] { "شهریه", "بوفه" }, "23");
        }

        [Fact]
        public void LogAndUserLogReports()
        {
            Execute("INSERT INTO users (id, Name, Password) VALUES (2, 'منشی', 'p')");
            Execute("INSERT INTO Log (ID, Name, Type, [Desc], UserID, RegTime) VALUES (1, 'پشتیبان', 1, 'a', 1, '2024-03-10 09:00'), (2, 'پشتیبان', 1, 'b', 2, '2024-03-10 10:00'), (3, 'ورود', 1, 'c', 2, '2024-04-10 10:00')");
            // Both Day entries are expected, the 10:00 one first; the April entry is excluded.
            Check(Open(new LogReportForm()), Day, Day, 3, new[] { "b", "a" });
            var form = Open(new UserLogReportForm());
            Choose(form, "cbUser", 2);
            // With no start date, only user 2's Day entry is expected, because the April entry
            // comes after the end date.
            Check(form, null, Day, 4, new[] { "منشی" });
        }

        [Fact]
        public void FinanceChart()
        {
            int bank = NewBank("ملت");
            // bank + 1 is a different BANK_ID from the chosen bank, so the 100 row is filtered
            // out, and the May row lies after the range end.
            Execute("INSERT INTO CROSSTAB_BL_Bank_List (DATE_, AMOUNT1, LEVEL_TYPE, TABLE_KEY, BANK_ID) VALUES ('2024-03-10 00:00', 10, 0, 'x', " + bank + "), ('2024-03-12 00:00', 5, 0, 'x', " + bank + "), " +
                "('2024-04-01 00:00', 7, 0, 'x', " + bank + "), ('2024-04-02 00:00', 100, 0, 'x', " + (bank + 1) + "), ('2024-05-01 00:00', 9, 0, 'x', " + bank + ")");
            var form = Open(new FinanceChartForm());
            Choose(form, "cbBank", bank);
            // The rows are grouped by Persian calendar month: 10 and 5 fall in the first month, 7
            // in the next, giving 10 + 5 + 7 = 22.
            Check(form, Day, new DateTime(2024, 4, 30), 1, new[] { "اسفند", "فروردین" }, "22");
        }

        /// <summary>
        /// Their lists' SQL is hidden (DebtorCreditor, Moeen, MoeenHesab) or doesn't parse
        /// (Finance), so the report stops at the list and no row comes.
        /// </summary>
        [Fact]
        public void HiddenQueryReports_Open()
        {
            foreach (ReportForm form in new ReportForm[] { new DebtorCreditorReportForm(), new DaftarMoeenReportForm(0), new MoeenHesabReportForm(-1), new FinanceReportForm() })
            {
                Open(form);
                // Any exception type is accepted here; the stack trace must show one of the four
                // GetList methods.
                var failure = Assert.ThrowsAny<Exception>(() => Field<ToolStripButton>(form, "btnReport").PerformClick());
                Assert.Matches(@"(DebtorCreditor|Moeen|MoeenHesab|Finance)\.GetList", failure.StackTrace);
                App.Database.DatabaseHelper.MainConnection.Close();
                // The list call fails before any row is gathered, so DataExcel stays empty.
                Assert.Empty(Field<List<string[]>>(form, "DataExcel"));
            }
        }
    }
}
