/*
 * Checks that the payment, receipt and service lists send an SMS built from their selected row,
 * and that the bank and user lists' default button moves the default. The constructor seeds one
 * person in group 1 and two banks, IDs 1 and 2. Each test opens its lists as children of a bare
 * MDI container through Open. It drives them with the row, click and save helpers of the other
 * list tests, and reads what was sent from the loopback service's recorded calls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MiviZo.Financial;
using MiviZo.Framework;
using MiviZo.Tools;
using ValdaLor.Classes;
using ValdaLor.Forms;
using WebServiceStandIn;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// A payment's, receipt's and service's SMS from the selected row of its list, and the default
    /// bank and user set from their lists, opened as the main window opens them.
    /// </summary>
    public class MoneySmsDefaultTests : TestDatabase
    {
        public MoneySmsDefaultTests()
        {
            // Set before any list opens, because the lists and the SMS texts read
            // Utils.DisplayData; the expected texts below are written for both formats at 0.
            ValdaLor.Code.Utils.DisplayData = new ValdaLor.Code.DisplayInfo { FormatMoney = 0, FormatValue = 0 };
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (1, 'الف')");
            // Inserted with ID 0, the person is expected to become ID 1, the ID every Pay, Receive
            // and Service row below refers to. Its phone, 09120000001, is the first field of each
            // recorded SMS.
            Person.Insert(new Person(0, "علی", "رضایی", "09120000001", "", "10") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "0" });
            // Bank 1 is given to every inserted row; bank 2 is the list's second row, which the
            // bank test makes the default.
            Execute("INSERT INTO Banks (BankID, BankName, EditUserID) VALUES (1, 'ملت', 1)");
            Execute("INSERT INTO Banks (BankID, BankName, EditUserID) VALUES (2, 'ملی', 1)");
        }

        // As the main window opens a list: a child of it, shown.
        private static T Open<T>(Form main, T form) where T : ListForm
        {
            // The container is shown before the child is attached, so the child opens inside a
            // visible main window.
            main.Show();
            form.MdiParent = main;
            form.Show();
            return form;
        }

        // Selects the list's first row, presses its SMS button and sends what the SMS screen shows.
        private static string SendSMS(ListForm form, LoopbackService service)
        {
            // Each list in the SMS test holds one row, so row 0 is the one whose text is sent.
            ListScreensTests.Select(form, 0);
            // The using block covers only the btnSMS click, so btnSend on the SMSSendingForm is
            // pressed while the click runs.
            using (AboutBackupScreensTests.Press((typeof(SMSSendingForm), "btnSend")))
            {
                ListScreensTests.Click(form, "btnSMS");
            }
            // The last call is the one this send made; its field values joined by spaces give, for
            // a payment, "09120000001 100 <date> - اقا - علی".
            return string.Join(" ", service.Calls.Last().Fields.Values);
        }

        [Fact]
        public void PayReceiveServiceLists_SMS_SendsTheSelectedRowsText()
        {
            // The using disposes the container, and with it the lists opened inside, when the test
            // ends.
            using (Form main = new Form { IsMdiContainer = true })
            {
                // The prices 100, 200 and 300 tell the three SMS texts apart.
                Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 100, Type = 2, BankInfo = new Bank(1, ""), Desc = "" });
                Receive.Insert(new Receive { PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 200, Type = 2, BankInfo = new Bank(1, ""), Desc = "" });
                // The service type goes in first so that the service can refer to it as ID 1.
                ServiceType.Insert(new ServiceType(0, "کمد") { Price = 300, Desc = "" });
                Service.Insert(new Service { ServiceTypeInfo = new ServiceType(1, ""), PersonInfo = new Person(1, ""), Date = DateTime.Today, Price = 300, Desc = "", BankInfo = new Bank(1, "") });
                using (LoopbackService service = AboutBackupScreensTests.StartService())
                {
                    // Each list builds its own text. The payment has phone, price, date and the
                    // title with the first name; the receipt has the title, first and last name;
                    // the service has the title and first name joined by '-'.
                    Assert.Equal("09120000001 100 " + DateTime.Today + " - اقا - علی", SendSMS(Open(main, new PayListForm()), service));
                    Assert.Equal("09120000001 اقا علی رضایی", SendSMS(Open(main, new ReceiveListForm()), service));
                    Assert.Equal("09120000001 اقا-علی", SendSMS(Open(main, new ServiceListForm()), service));
                    // Three sends give three calls, so no click sent twice.
                    Assert.Equal(3, service.Calls.Count);
                }
            }
        }

        [Fact]
        public void BankListForm_Default_PayAndReceiveAddStartOnIt()
        {
            using (Form main = new Form { IsMdiContainer = true })
            {
                // Both lists are open before any default exists, and their later adds still start
                // on the default set afterwards.
                PayListForm pay = Open(main, new PayListForm());
                ReceiveListForm receive = Open(main, new ReceiveListForm());
                // No default yet: the add dialog starts on no bank and asks for one.
                Assert.Contains("بانک را انتخاب کنید", ListScreensTests.Save(pay, "btnAdd", "cmbPerson", 0, "txtPrice", "100").Single());
                // Pressing Default on row 0 and then on row 1 leaves bank 2 as the default, so the
                // second press moves the default rather than adding one.
                BankListForm banks = Open(main, new BankListForm());
                ListScreensTests.Select(banks, 0);
                ListScreensTests.Click(banks, "btnDefault");
                ListScreensTests.Select(banks, 1);
                ListScreensTests.Click(banks, "btnDefault");
                Assert.Equal(2, Bank.GetDefault().ID);
                // With a default the same add saves with no message, and both saved rows hold bank
                // 2.
                Assert.Empty(ListScreensTests.Save(pay, "btnAdd", "cmbPerson", 0, "txtPrice", "100"));
                Assert.Empty(ListScreensTests.Save(receive, "btnAdd", "cmbPerson", 0, "txtPrice", "200"));
                Assert.Equal(2, Scalar("SELECT Bank FROM Payments"));
                Assert.Equal(2, Scalar("SELECT Bank FROM Receives"));
                // An edit keeps the row's own bank.
                Execute("UPDATE Payments SET Bank = 1");
                // The refresh reloads the list so the row carries bank 1 from the database before
                // it is edited.
                Field<Button>(pay, "btnRefresh").PerformClick();
                ListScreensTests.Select(pay, 0);
                ListScreensTests.Save(pay, "btnEdit", "txtPrice", "150");
                // The edit saves bank 1, not the default 2.
                Assert.Equal(1, Scalar("SELECT Bank FROM Payments"));
            }
        }

        [Fact]
        public void UserListForm_Default_MovesToTheSelectedUser()
        {
            using (Form main = new Form { IsMdiContainer = true })
            {
                // User 2 starts with Default 0.
                Execute("INSERT INTO users (id, Name, Password, [Default]) VALUES (2, 'reza', '1', 0)");
                UserListForm form = Open(main, new UserListForm());
                ListScreensTests.Select(form, 1);
                ListScreensTests.Click(form, "btnDefault");
                // After the click the first user's Default is 0 and the second's 1, so setting one
                // clears the other.
                Assert.Equal(new[] { 0, 1 }, User.GetList().Select(u => u.Default).ToArray());
            }
        }
    }
}
