/*
 * Tests the card terminal screens (list, add/edit and price forms) by showing them, setting their
 * private controls through Field and calling their private click handlers by reflection. Dialogs
 * stands in for the message boxes and child forms they open, either recording the text or running
 * a callback such as Typing. Pos.CurrentPos is static and holds the default terminal, so the
 * constructor clears it and sets a currency before each test. Connection tests run against a
 * loopback Terminal that listens on a port the system picks when given 0; FreePort gives a port
 * with no listener for the failure cases.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LoopbackTerminal;
using MiviZo.Framework;
using MiviZo.Tools;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The card terminal screens, opened as the menus open them, against the loopback terminal.
    /// </summary>
    public class PosScreensTests : TestDatabase
    {
        public PosScreensTests()
        {
            Utils.DisplayData = new DisplayInfo();
            // PosSend refuses to send without a currency (see PosTests), and with this currency an
            // amount goes out unchanged: 6700 is sent as 6700.
            Utils.DisplayData.Currency = Utils.DisplayData.CurrencyTable._2;
            // Clears any default terminal an earlier test left in the static, since btnItemDefault
            // and SetDefault change it.
            Pos.CurrentPos = null;
        }

        private static void Call(object form, string name)
        {
            // Looks up a non-public instance method by name and calls it as an event handler with
            // the form as sender; a wrong name makes GetMethod return null and the Invoke throw
            // NullReferenceException.
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        private static Pos Row(string name, EnumPaymentDevice device, string ip, bool status = true)
        {
            // Terminal is "T" plus the name, so row "a" gets "Ta", which the edit test expects to
            // survive an edit.
            Pos pos = new Pos { Name = name, MethodID = (int)EnumPaymentMethod.Native, DeviceID = (int)device, ConType = (int)EnumConnectionType.LAN, IP = ip, Com = "", Terminal = "T" + name, Status = status };
            // Insert returns the new row's ID, which is put back on the object so tests can look
            // the row up and set it as default.
            pos.ID = Pos.Insert(pos);
            return pos;
        }

        private static PosListForm OpenList()
        {
            PosListForm form = new PosListForm();
            form.Show();
            return form;
        }

        private static string[] Cells(PosListForm form, int row)
        {
            // Returns every subitem's text including the first column; index 2 is the name and
            // index 4 the device name.
            return Field<ListView>(form, "lstPos").Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        private static void Select(PosListForm form, int row)
        {
            // Selecting a row is what the default, edit and delete handlers act on, so each test
            // selects before calling them.
            Field<ListView>(form, "lstPos").Items[row].Selected = true;
        }

        /// <summary>Answers PosAddForm by typing into it and saving, as a user does.</summary>
        private static Dialogs Typing(string name, int device, string ip)
        {
            // The callback handles the PosAddForm opened by add or edit: SelectedIndex is device
            // minus 1, so the combo lists device kinds in enum order from value 1.
            return new Dialogs(f =>
            {
                Field<TextBox>(f, "txtName").Text = name;
                Field<ComboBox>(f, "cmbDevice").SelectedIndex = device - 1;
                Field<TextBox>(f, "txtIP").Text = ip;
                Call(f, "btnSave_Click");
                // Returns whatever DialogResult the save handler left on the form; that value is
                // what the list form's dialog call sees.
                return f.DialogResult;
            });
        }

        [Fact]
        public void PosListForm_ListsTheRowsAndSearches()
        {
            Row("صندوق۱", EnumPaymentDevice.Kish, "127.0.0.1:8888");
            // The second row uses a Latin digit and is inactive, so it is drawn in Silver and
            // found by a search typed with a Persian digit.
            Row("صندوق2", EnumPaymentDevice.Mosque, "127.0.0.1", false);
            using (PosListForm form = OpenList())
            {
                ListView list = Field<ListView>(form, "lstPos");
                Assert.Equal(2, list.Items.Count);
                // The whole first row as the list shows it, column by column.
                Assert.Equal(new[] { "", "1", "صندوق۱", "دستی", "سپهر شاتل", "1 行目", "0", "Tصندوق۱", "1" }, Cells(form, 0));
                Assert.Equal("دی نت", Cells(form, 1)[4]);
                Assert.NotEqual(System.Drawing.Color.Silver, list.Items[0].BackColor);
                // Inactive rows are greyed with Silver; active rows keep another back colour.
                Assert.Equal(System.Drawing.Color.Silver, list.Items[1].BackColor);

                // Persian and Latin digits find each other; a search clears the selection and the buttons that need one.
                Select(form, 0);
                Field<ToolStripTextBox>(form, "txtSearch").Text = "صندوق۲";
                Assert.False(Field<ToolStripButton>(form, "btnReleaseDefault").Enabled);
                Assert.Equal("صندوق2", Cells(form, 0)[2]);
                Assert.Single(list.Items.Cast<ListViewItem>());
                // The status label counts the rows left after the search.
                Assert.Equal("1", Field<ToolStripStatusLabel>(form, "stsRec").Text);
            }
        }

        [Fact]
        public void PosListForm_AddsThroughPosAddForm()
        {
            using (PosListForm form = OpenList())
            using (Typing("کارتخوان", (int)EnumPaymentDevice.Toseye, "127.0.0.1:1362"))
            {
                // btnAdd opens PosAddForm, which Typing fills and saves; the list then shows the
                // new row.
                Call(form, "btnAdd_Click");
                Assert.Equal("کارتخوان", Cells(form, 0)[2]);
            }
            // GetList(null, true) has no status filter and returns every row, so Single checks
            // that exactly one was written.
            Pos added = Pos.GetList(null, true).Single();
            // The add form stores method Native, connection LAN and an active status alongside the
            // typed name, device and address.
            Assert.Equal(new object[] { "کارتخوان", (int)EnumPaymentMethod.Native, (int)EnumPaymentDevice.Toseye, (int)EnumConnectionType.LAN, "127.0.0.1:1362", true },
                new object[] { added.Name, added.MethodID, added.DeviceID, added.ConType, added.IP, added.Status });
        }

        [Fact]
        public void PosListForm_EditsThroughPosAddForm()
        {
            Pos pos = Row("a", EnumPaymentDevice.Kish, "10.0.0.1");
            using (PosListForm form = OpenList())
            using (Typing("b", (int)EnumPaymentDevice.Shaparak, "10.0.0.2"))
            {
                Select(form, 0);
                // Edit opens PosAddForm on the selected row; Typing overwrites name, device and
                // address and saves.
                Call(form, "Edit_Click");
                Assert.Equal("b", Cells(form, 0)[2]);
            }
            Pos edited = Pos.Get(pos.ID);
            // Terminal stays "Ta" from Row, so saving the edit leaves that column as it was.
            Assert.Equal(new object[] { "b", (int)EnumPaymentDevice.Shaparak, "10.0.0.2", "Ta" }, new object[] { edited.Name, edited.DeviceID, edited.IP, edited.Terminal });
        }

        [Fact]
        public void PosListForm_DefaultAndStatusButtons()
        {
            Pos a = Row("a", EnumPaymentDevice.Kish, "10.0.0.1");
            Pos b = Row("b", EnumPaymentDevice.Kish, "10.0.0.2");
            using (PosListForm form = OpenList())
            {
                Select(form, 1);
                // Making row 1 the default puts terminal b in CurrentPos; doing it for row 0 then
                // replaces it with a.
                Call(form, "btnItemDefault_Click");
                Assert.Equal(b.ID, Pos.CurrentPos.ID);
                Select(form, 0);
                Call(form, "btnItemDefault_Click");
                Assert.Equal(a.ID, Pos.CurrentPos.ID);
                // CreateCopy reads the current default, so the copy carries a's ID.
                Assert.Equal(a.ID, Pos.CreateCopy().ID);
                Select(form, 0);
                // Releasing the default leaves CurrentPos null.
                Call(form, "btnReleaseDefault_Click");
                Assert.Null(Pos.CurrentPos);

                Select(form, 1);
                // btndefault toggles the selected row's status: the first press deactivates b and
                // greys its row, the second makes it active again.
                Call(form, "btndefault_Click");
                Assert.False(Pos.Get(b.ID).Status);
                Assert.Equal(System.Drawing.Color.Silver, Field<ListView>(form, "lstPos").Items[1].BackColor);
                Select(form, 1);
                Call(form, "btndefault_Click");
                Assert.True(Pos.Get(b.ID).Status);
            }
        }

        [Fact]
        public void PosListForm_DeletesOnlyWhenConfirmed()
        {
            // The address "x" is never connected to; only the delete confirmation is exercised.
            Row("a", EnumPaymentDevice.Kish, "x");
            Row("b", EnumPaymentDevice.Kish, "x");
            using (PosListForm form = OpenList())
            {
                Select(form, 0);
                // Answering No to the confirmation leaves both rows in the table.
                using (Dialogs.Answer(DialogResult.No))
                {
                    Call(form, "Del_Click");
                }
                Assert.Equal(2, Pos.GetList(null, true).Count);
                Select(form, 0);
                using (Dialogs.Answer(DialogResult.Yes))
                {
                    Call(form, "Del_Click");
                }
                Assert.Equal(new[] { "b" }, Pos.GetList(null, true).Select(p => p.Name));
                // After the delete the list is refilled, so row 0 is now b.
                Assert.Equal("b", Cells(form, 0)[2]);
            }
        }

        [Fact]
        public void PosAddForm_RefusesAnEmptyOrTakenName()
        {
            Row("a", EnumPaymentDevice.Kish, "x");
            // OK answers each warning box, and d.Shown records their texts in the order shown.
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PosAddForm form = new PosAddForm(0))
            {
                // An empty name is refused with the first message.
                Call(form, "btnSave_Click");
                // " a " matches the stored "a" once trimmed, so it is refused as a taken name.
                Field<TextBox>(form, "txtName").Text = " a ";
                Call(form, "btnSave_Click");
                Assert.Equal(2, d.Shown.Count);
                Assert.Contains("نام کارتخوان را وارد کنید", d.Shown[0]);
                Assert.Contains("کارتخوانی با این نام ثبت شده است", d.Shown[1]);
            }
            // Neither refused save wrote a row; only the one from Row remains.
            Assert.Single(Pos.GetList(null, true));
        }

        [Fact]
        public void PosAddForm_TestsTheConnection()
        {
            // Port 0 lets the system choose a free port, which terminal.Port then reports for the
            // address text.
            using (Terminal terminal = new Terminal(TerminalFraming.PosTerminal, 0))
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PosAddForm form = new PosAddForm(0))
            {
                form.Show();
                Field<TextBox>(form, "txtName").Text = "m";
                Field<ComboBox>(form, "cmbDevice").SelectedIndex = (int)EnumPaymentDevice.Mosque - 1;
                Field<TextBox>(form, "txtIP").Text = "127.0.0.1:" + terminal.Port;
                // The test runs on another thread and reports through a message box, so WaitFor
                // polls until that box has been recorded.
                Call(form, "btnTest_Click");
                WaitFor(() => d.Shown.Count > 0);
                // A reached terminal reports the text a default NovinPosResponse gives, after
                // exactly one request.
                Assert.Contains(new NovinPosResponse().ResponseText, d.Shown.Single());
                Assert.Single(terminal.Requests);

                // FreePort gives a port with nothing listening, so the second test fails and shows
                // a different text.
                Field<TextBox>(form, "txtIP").Text = "127.0.0.1:" + FreePort();
                Call(form, "btnTest_Click");
                WaitFor(() => d.Shown.Count > 1);
                Assert.DoesNotContain(new NovinPosResponse().ResponseText, d.Shown[1]);
            }
            // Testing the connection saves nothing.
            Assert.Empty(Pos.GetList(null, true));
        }

        [Fact]
        public void PosPriceForm_SendsThePriceToTheDefaultTerminal()
        {
            using (Terminal terminal = new Terminal(TerminalFraming.PaymentTerminal, 0))
            using (PosPriceForm form = new PosPriceForm())
            {
                // The default is set before the form is shown and points at the loopback terminal
                // in the framing this device kind uses.
                Pos.SetDefault(Row("p", EnumPaymentDevice.Toseye, "127.0.0.1:" + terminal.Port).ID);
                form.Show();
                Label result = Field<Label>(form, "lblResult");
                Field<ValdaLor.Controls.NumericTextBox>(form, "txtPrice").Text = "6700";
                Call(form, "btnSend_Click");
                WaitFor(() => result.Text == "تراکنش با موفقیت انجام شد");
                Assert.Equal("تراکنش با موفقیت انجام شد", result.Text);
                // The request bytes, decoded with code page 1256, carry 6700 unchanged because of
                // the currency set in the constructor.
                Assert.Contains("6700", Encoding.GetEncoding(1256).GetString(terminal.Requests.Single()));
            }
        }

        [Fact]
        public void PosPriceForm_SaysWhatIsMissing()
        {
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PosPriceForm form = new PosPriceForm())
            {
                form.Show();
                // With no price the form shows the price message box and sends nothing.
                Call(form, "btnSend_Click");
                Assert.Contains("مبلغ را وارد کنید", d.Shown.Single());
                // No default terminal: the blank copy has no connection kind.
                Field<ValdaLor.Controls.NumericTextBox>(form, "txtPrice").Text = "500";
                Call(form, "btnSend_Click");
                // With no default terminal the form has a blank copy, and this error goes to
                // lblResult instead of a message box.
                Assert.Equal("نوع اتصال کارتخوان مشخص نشده است", Field<Label>(form, "lblResult").Text);
            }
        }
    }
}
