/*
 * Drives the Excel import of the pay, receive, debtor and creditor list screens, and the group add
 * of those four plus the service list, through the real forms against the test database, then
 * reads the stored rows back with SQL. Before each test the constructor sets the display formats
 * and seeds the people and banks. Import answers the wizard that the Excel button opens and turns
 * each ExcelRow into "result message". GroupAdd presses the group button first with no group and
 * then with group 1, checks the refusal and the two new rows, and returns what Rows reads. Rows
 * joins a query's x column with '/' and splits it back into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MiviZo.Financial;
using ValdaLor.Forms;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The money lists' Excel import and group add, pressed on the list screens, on the people
    /// and banks ListScreensTests.People makes (group 1: people 1 and 3).
    /// </summary>
    public class MoneyImportGroupTests : TestDatabase
    {
        /// <summary>
        /// Every sheet row uses this string as its date, formatted by the program's own date
        /// formatter, so each imported row carries today's date.
        /// </summary>
        private static readonly string Today = Formatting.DateFormatter.Convert(DateTime.Today);

        /// <summary>
        /// xUnit builds a new instance for each Fact, so every test starts from these display
        /// settings and freshly seeded people and banks.
        /// </summary>
        public MoneyImportGroupTests()
        {
            ValdaLor.Code.Utils.DisplayData = new ValdaLor.Code.DisplayInfo { FormatMoney = 0, FormatValue = 0 }; // the start reads it with hidden SQL
            // Seeds the people and banks the sheets and groups refer to; codes 10 and 11 later
            // resolve to persons 1 and 2.
            ListScreensTests.People();
        }

        private static T Open<T>(T form) where T : Form
        {
            // Show raises the form's Load, so the list is filled before the test presses anything;
            // the generic return keeps the concrete form type for the using block.
            form.Show();
            return form;
        }

        /// <summary>
        /// Presses Excel and, in the wizard that opens, imports the workbook; returns each row's
        /// result and the message it got.
        /// </summary>
        private static string[] Import(ListForm form, string path)
        {
            List<ExcelRow> rows = null;
            // The Dialogs callback takes the wizard the Excel button opens, calls ImportFile on it
            // directly and returns OK as if the user had closed it; if no wizard opens, rows stays
            // null and the Select below throws.
            using (new Dialogs(f => { rows = ((ExcelImportWizardForm)f).ImportFile(path); return DialogResult.OK; }))
            {
                ListScreensTests.Click(form, "btnExcel");
            }
            // A row that succeeded has an empty Desc, which is why the expected arrays hold
            // "Insert " with a trailing space.
            return rows.Select(r => r.AddResult + " " + r.Desc).ToArray();
        }

        /// <summary>
        /// Group add without a group is refused; with group 1 and the boxes given it writes one row
        /// per member, which the list then shows. Returns "person:price" of the rows sql reads.
        /// </summary>
        private static string[] GroupAdd(ListForm form, string sql, params object[] boxes)
        {
            // The boxes are name/value pairs; with no group chosen the save must give exactly one
            // message, and Single throws on zero or more.
            Assert.Contains("گروه را انتخاب کنید", ListScreensTests.Save(form, "btnGroupAdd", boxes).Single());
            // The same boxes with "cmbGroup", 0 put in front pick the first group (people 1 and
            // 3), and this time no message may come back.
            Assert.Empty(ListScreensTests.Save(form, "btnGroupAdd", new object[] { "cmbGroup", 0 }.Concat(boxes).ToArray()));
            // One list row per group member, so two.
            Assert.Equal(2, ListScreensTests.Column(form, 0).Length);
            return Rows(sql);
        }

        private static string[] Rows(string sql)
        {
            // group_concat is the SQLite aggregate: the query must name its column x, and a value
            // that holds '/' would split into extra entries; with no rows group_concat yields
            // null, the cast gives null and Split throws.
            return ((string)Scalar("select group_concat(x, '/') from (" + sql + ")")).Split('/');
        }

        [Fact]
        public void PayListForm_ImportExcel()
        {
            // The first array is the header row; each data row is code, date, price, a flag, a
            // bank name and a description.
            string path = Sheet("pay.xlsx", new object[] { "code" }, new object[] { "10", Today, 500, "1", "ملی", "اول" },
                new object[] { "99", Today, 100, "0", "", "" }, new object[] { "11", Today, 300, "0", "", "" }, new object[] { "11", Today, 300, "1", "سپه", "" });
            using (PayListForm form = Open(new PayListForm()))
            {
                // A failing row does not stop the import: results come back in sheet order, e.g.
                // row 2's code 99 has no person and row 4's bank name is unknown, while rows 1 and
                // 3 insert.
                Assert.Equal(new[] { "Insert ", "Fail کد عضو یافت نشد", "Insert ", "Fail بانک یافت نشد" }, Import(form, path));
                Assert.Equal(2, ListScreensTests.Column(form, 0).Length);
            }
            // Trace: row 1 (code 10, flag "1", a bank name, description) is stored as person 1,
            // price 500, Type 2, Bank 2; row 3 (code 11, flag "0") as person 2, Type 1, Bank 0 and
            // an empty Desc.
            Assert.Equal(new[] { "1:500:2:2:اول", "2:300:1:0:" }, Rows("select Person || ':' || cast(Price as int) || ':' || Type || ':' || Bank || ':' || [Desc] as x from Payments order by Person"));
        }

        [Fact]
        public void ReceiveListForm_ImportExcel()
        {
            // Here the fourth column is the receive method as text and the fifth the bank name.
            string path = Sheet("receive.xlsx", new object[] { "code" }, new object[] { "10", Today, 500, "نقدی", "", "اول" },
                new object[] { "11", Today, 300, "حواله", "ملت", "" }, new object[] { "11", Today, 300, "حواله", "", "" }, new object[] { "11", Today, 300, "چک", "", "" });
            using (ReceiveListForm form = Open(new ReceiveListForm()))
            {
                // Row 3 has the same method as row 2 but no bank, so it fails; row 4's method is
                // not one the import recognises.
                Assert.Equal(new[] { "Insert ", "Insert ", "Fail بانک یافت نشد", "Fail روش دریافت مشخص نیست" }, Import(form, path));
                Assert.Equal(2, ListScreensTests.Column(form, 0).Length);
            }
            // Row 1 has no bank and is stored with Bank 0; row 2's named bank is stored as Bank 1.
            Assert.Equal(new[] { "1:500:0:اول", "2:300:1:" }, Rows("select Person || ':' || cast(Price as int) || ':' || Bank || ':' || Description as x from Receives order by Person"));
        }

        [Fact]
        public void DebtorListForm_ImportExcel()
        {
            // Debtor rows are code, date, price and description; code 99 matches no person.
            string path = Sheet("debtor.xlsx", new object[] { "code" }, new object[] { "10", Today, 4, "چهار جلسه" }, new object[] { "99", Today, 2, "" });
            using (DebtorListForm form = Open(new DebtorListForm()))
            {
                Assert.Equal(new[] { "Insert ", "Fail کد وجود ندارد." }, Import(form, path));
                Assert.Single(ListScreensTests.Column(form, 0));
            }
            Assert.Equal(new[] { "1:4:چهار جلسه" }, Rows("select PersonID || ':' || cast(Price as int) || ':' || [Desc] as x from Debtor"));
        }

        [Fact]
        public void CreditorListForm_ImportExcel()
        {
            // Creditor rows take the same four columns; code 11 becomes person 2.
            string path = Sheet("creditor.xlsx", new object[] { "code" }, new object[] { "11", Today, 700, "" }, new object[] { "99", Today, 50, "" });
            using (CreditorListForm form = Open(new CreditorListForm()))
            {
                Assert.Equal(new[] { "Insert ", "Fail کد وارد شده موجود نیست" }, Import(form, path));
                Assert.Single(ListScreensTests.Column(form, 0));
            }
            // Only the code 11 row is stored, person 2 with price 700.
            Assert.Equal(new[] { "2:700" }, Rows("select PersonID || ':' || cast(Price as int) as x from Creditor order by ID"));
        }

        [Fact]
        public void PayListForm_InsertGroup()
        {
            using (PayListForm form = Open(new PayListForm()))
            {
                // cmbBank index 1 is stored as Bank 2 for both members, with the price typed once
                // for the whole group.
                Assert.Equal(new[] { "1:100:2", "3:100:2" }, GroupAdd(form, "select Person || ':' || cast(Price as int) || ':' || Bank as x from Payments order by Person", "txtPrice", "100", "cmbBank", 1));
            }
        }

        [Fact]
        public void ReceiveListForm_InsertGroup()
        {
            using (ReceiveListForm form = Open(new ReceiveListForm()))
            {
                // Here cmbBank index 0 is stored as Bank 1.
                Assert.Equal(new[] { "1:200:1", "3:200:1" }, GroupAdd(form, "select Person || ':' || cast(Price as int) || ':' || Bank as x from Receives order by Person", "txtPrice", "200", "cmbBank", 0));
            }
        }

        [Fact]
        public void DebtorListForm_InsertGroup()
        {
            using (DebtorListForm form = Open(new DebtorListForm()))
            {
                // The description typed once is copied onto each member's debtor row.
                Assert.Equal(new[] { "1:3:شنبه", "3:3:شنبه" }, GroupAdd(form, "select PersonID || ':' || cast(Price as int) || ':' || [Desc] as x from Debtor order by PersonID", "txtPrice", "3", "txtDesc", "شنبه"));
            }
        }

        [Fact]
        public void CreditorListForm_InsertGroup()
        {
            using (CreditorListForm form = Open(new CreditorListForm()))
            {
                Assert.Equal(new[] { "1:40", "3:40" }, GroupAdd(form, "select PersonID || ':' || cast(Price as int) as x from Creditor order by PersonID", "txtPrice", "40"));
            }
        }

        [Fact]
        public void ServiceListForm_InsertGroup()
        {
            // Adds service type 1 with price 90, so the service combo has an entry to pick at
            // index 0.
            Execute("INSERT INTO ServiceType (ID, Name, Price, UserID) VALUES (1, 'کمد', 90, 1)");
            using (ServiceListForm form = Open(new ServiceListForm()))
            {
                // No price box is given: each row takes price 90 from the chosen service type,
                // BankID 1 from bank index 0, and ReceiveID 0.
                Assert.Equal(new[] { "1:1:90:1:0", "3:1:90:1:0" }, GroupAdd(form, "select PersonID || ':' || ServiceTypeID || ':' || cast(Price as int) || ':' || BankID || ':' || ReceiveID as x from Service order by PersonID", "cmbServiceType", 0, "cmbBank", 0));
            }
        }
    }
}
