/*
 * Tests the Pos class directly: storing, listing, updating, deleting and defaulting terminal rows;
 * sending amounts to the loopback terminal in each framing, through vendor SDKs, a file exchange
 * and an external program; and the messages for missing settings. Send attaches a ResultReceived
 * handler, calls PosSend and polls with WaitFor, collecting results under a lock because they
 * arrive on another thread. The constructor sets a currency and clears the static Pos.CurrentPos
 * before each test. The file ends with the Numeral barcode and rounding helpers and the
 * NovinPosResponse texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Terminal;
using LoopbackTerminal;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace MiviZo.Tests
{
    public class PosTests : TestDatabase
    {
        public PosTests()
        {
            Utils.DisplayData = new DisplayInfo();
            Utils.DisplayData.Currency = Utils.DisplayData.CurrencyTable._2;
            Pos.CurrentPos = null;
        }

        private static Pos Row(string name, EnumPaymentDevice device, EnumConnectionType con, string ip, bool status = true)
        {
            // Every row gets Terminal "T100", which the PosTerminal request is later checked to
            // carry.
            Pos pos = new Pos { Name = name, MethodID = (int)EnumPaymentMethod.Native, DeviceID = (int)device, ConType = (int)con, IP = ip, Com = "", Terminal = "T100", Status = status };
            pos.ID = Pos.Insert(pos);
            return pos;
        }

        /// <summary>Sends the price as the program does and waits for the first result (or until done() holds).</summary>
        private static List<string> Send(Pos pos, double price, Action during = null, Func<List<string>, bool> done = null)
        {
            List<string> results = new List<string>();
            // Each call adds one more handler to the same Pos, so a Pos sent twice also feeds the
            // earlier call's list, which nobody reads any more; tests that need a clean object use
            // Pos.Get.
            pos.ResultReceived += r => { lock (results) results.Add(r); };
            pos.PosSend(price);
            // during runs on every poll, which lets a test play the far end, for example answering
            // a request file.
            WaitFor(() =>
            {
                during?.Invoke();
                // With no done the wait ends at the first result; done lets a test wait for a
                // particular one.
                lock (results) return done == null ? results.Count > 0 : done(results);
            });
            // Copied under the lock so a late result cannot change the list while it is being
            // compared.
            lock (results) return results.ToList();
        }

        private static string Text(byte[] bytes)
        {
            // Requests are read as code page 1256 text, as the program sends them.
            return Encoding.GetEncoding(1256).GetString(bytes);
        }

        [Fact]
        public void Insert_Get_Update_TerminalRow()
        {
            Pos pos = Row("  صندوق ۱ ", EnumPaymentDevice.Toseye, EnumConnectionType.LAN, " 127.0.0.1:1362 ");
            Pos read = Pos.Get(pos.ID);
            // Get returns the name and address trimmed, Status true and Default 0 for a new row.
            Assert.Equal(new object[] { "صندوق ۱", "127.0.0.1:1362", (int)EnumPaymentDevice.Toseye, (int)EnumConnectionType.LAN, "T100", true, 0 },
                new object[] { read.Name, read.IP, read.DeviceID, read.ConType, read.Terminal, read.Status, read.Default });

            read.Name = "صندوق ۲";
            read.IP = "127.0.0.2";
            read.Status = false;
            // Update reports one changed row.
            Assert.Equal(1, Pos.Update(read));
            Pos edited = Pos.Get(pos.ID);
            Assert.Equal("صندوق ۲", edited.Name);
            Assert.Equal("127.0.0.2", edited.IP);
            // Status was set to false but reads back true: Update does not write Status, which
            // SetStatus changes.
            Assert.True(edited.Status);
            // An ID with no row gives null.
            Assert.Null(Pos.Get(pos.ID + 1));
        }

        [Fact]
        public void GetList_Delete_SetStatus()
        {
            Pos a = Row("a", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "x");
            Pos b = Row("b", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "x", false);
            Pos c = Row("c", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "x");
            // Status filter null returns all rows; the second argument orders them: true ascending
            // as inserted, false descending.
            Assert.Equal(new[] { "a", "b", "c" }, Pos.GetList(null, true).Select(p => p.Name));
            // Active only in descending order: c then a, with b left out as inactive.
            Assert.Equal(new[] { "c", "a" }, Pos.GetList(true, false).Select(p => p.Name));
            Assert.Equal(new[] { "b" }, Pos.GetList(false, true).Select(p => p.Name));

            Pos.SetStatus(b.ID, true);
            Pos.SetStatus(a.ID, false);
            // After swapping the statuses of a and b, the active rows in ascending order are b
            // then c.
            Assert.Equal(new[] { "b", "c" }, Pos.GetList(true, true).Select(p => p.Name));

            Pos.Delete(b.ID);
            Assert.Equal(new[] { "a", "c" }, Pos.GetList(null, true).Select(p => p.Name));
        }

        [Fact]
        public void SetDefault_CreateCopy()
        {
            Assert.Null(Pos.GetDefault());
            // With no default, CreateCopy gives a blank Pos with ID 0.
            Assert.Equal(0, Pos.CreateCopy().ID);
            // Cleared again so the checks below start with no current default.
            Pos.CurrentPos = null;

            Pos a = Row("a", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "10.0.0.1");
            Pos b = Row("b", EnumPaymentDevice.Mosque, EnumConnectionType.LAN, "10.0.0.2");
            Pos.SetDefault(a.ID);
            // A second SetDefault moves the default, so only b has a nonzero Default.
            Pos.SetDefault(b.ID);
            Assert.Equal(b.ID, Pos.GetDefault().ID);
            Assert.Single(Pos.GetList(null, true), p => p.Default != 0);

            Pos copy = Pos.CreateCopy();
            Assert.Equal(new object[] { b.ID, "b", "10.0.0.2", (int)EnumPaymentDevice.Mosque, "T100" }, new object[] { copy.ID, copy.Name, copy.IP, copy.DeviceID, copy.Terminal });
            // The copy is a separate object from CurrentPos, and CreateCopy(copy) copies the Pos
            // it is given.
            Assert.NotSame(Pos.CurrentPos, copy);
            Pos again = Pos.CreateCopy(copy);
            Assert.Equal(copy.IP, again.IP);
            Assert.NotSame(copy, again);
        }

        [Fact]
        public void CheckDuplicate_ByTrimmedNameOtherThanItself()
        {
            Pos a = Row("صندوق", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "x");
            // The name is compared after trimming; ID 0 excludes no row, so the stored name counts
            // as taken.
            Assert.True(Pos.CheckDuplicate(0, " صندوق "));
            // Passing the row's own ID excludes that row, so a terminal may keep its own name.
            Assert.False(Pos.CheckDuplicate(a.ID, "صندوق"));
            Assert.False(Pos.CheckDuplicate(0, "دیگر"));
        }

        [Fact]
        public void ConnectionTest_Lan_AgainstLoopbackAndNothing()
        {
            using (Terminal terminal = new Terminal(TerminalFraming.PaymentTerminal, 0))
            {
                Pos pos = Row("p", EnumPaymentDevice.Toseye, EnumConnectionType.LAN, "127.0.0.1:" + terminal.Port);
                // A negative price is a connection test: a connection, no request, no purchase.
                Assert.Equal(new[] { "" }, Send(pos, -1));
                // The loopback counts one connection and no request for the test send.
                Assert.Equal(1, terminal.Connections);
                Assert.Empty(terminal.Requests);
                Pos off = Pos.Get(pos.ID);
                off.IP = "127.0.0.1:" + FreePort();
                // With nothing listening the test send reports the connection failure text.
                Assert.Equal(new[] { "مشکل در اتصال به کارتخوان" }, Send(off, -1));

                // The same check straight through PaymentTerminal: TestConnection is true against
                // the listener and false against a free port.
                PaymentTerminal device = new PaymentTerminal();
                device.SetConnectionType(PaymentTerminal.ConnectionType.Tcp);
                device.SetHostAddress("127.0.0.1");
                device.SetPort(terminal.Port);
                Assert.True(device.TestConnection());
                device.SetPort(FreePort());
                Assert.False(device.TestConnection());
            }

            // Through PosTerminal the test and its failure give different texts.
            using (Terminal terminal = new Terminal(TerminalFraming.PosTerminal, 0))
            {
                Pos pos = Row("m", EnumPaymentDevice.Mosque, EnumConnectionType.LAN, "127.0.0.1:" + terminal.Port);
                // In this framing the test does send one request, and a reached terminal answers
                // with the default NovinPosResponse text.
                string reached = Send(pos, -1).Single();
                Assert.Equal(new NovinPosResponse().ResponseText, reached);
                Assert.Single(terminal.Requests);
                pos.IP = "127.0.0.1:" + FreePort();
                string failed = Send(pos, -1).Single();
                // A failed test here gives a text starting with "#", unlike the reached one.
                Assert.StartsWith("#", failed);
                Assert.NotEqual(reached, failed);
            }
        }

        [Fact]
        public void PaymentTerminal_ASendFromTheLastReplysHandlerGetsItsOwnReply()
        {
            using (Terminal terminal = new Terminal(TerminalFraming.PaymentTerminal, 0))
            using (ManualResetEvent hold = new ManualResetEvent(false))
            {
                PaymentTerminal device = new PaymentTerminal();
                device.SetConnectionType(PaymentTerminal.ConnectionType.Tcp);
                device.SetHostAddress("127.0.0.1");
                device.SetPort(terminal.Port);
                device.Amount = "100";
                List<string> replies = new List<string>();
                // The first reply's handler sends again; the terminal answers that request once
                // the first reply's reader is done.
                terminal.RequestReceived += r => { if (terminal.Requests.Length == 2) hold.WaitOne(); };
                device.AddResponseReceived(r => { lock (replies) replies.Add(r); if (replies.Count == 1) device.Send(); });
                device.Send();
                // Waits up to 5000 ms for the second request, which proves the handler's Send went
                // out.
                Assert.True(WaitFor(() => terminal.Requests.Length == 2, 5000));
                // Holds the second reply back for 300 ms so the first reply's reader has finished
                // before it arrives.
                Thread.Sleep(300);
                hold.Set();
                // Both replies must reach the handler: the send made from inside the first reply's
                // handler still gets its own reply.
                Assert.True(WaitFor(() => { lock (replies) return replies.Count == 2; }, 5000));
            }
        }

        [Fact]
        public void PosSend_PaymentTerminal_AmountLeavesAndReplyReturns()
        {
            // With this currency the amount is multiplied by ten: 4500 goes out as 45000.
            Utils.DisplayData.Currency = Utils.DisplayData.CurrencyTable._1;
            using (Terminal terminal = new Terminal(TerminalFraming.PaymentTerminal, 0))
            {
                Pos pos = Row("p", EnumPaymentDevice.Toseye, EnumConnectionType.LAN, "127.0.0.1:" + terminal.Port);
                Assert.Equal(new[] { "تراکنش با موفقیت انجام شد" }, Send(pos, 4500));
                string frame = Text(terminal.Requests.Single());
                Assert.Contains("45000", frame);
                // The frame starts with four digits giving the length of the rest: a 50-character
                // frame starts with "0046".
                Assert.Equal(frame.Length - 4, int.Parse(frame.Substring(0, 4)));

                // The loopback now answers with result code 51, which the text reports.
                terminal.ResultCode = "51";
                // Pos.Get gives a fresh object, so only this call's handler sees the reply.
                Assert.Equal(new[] { "تراکنش انجام نشد. کد پاسخ کارتخوان: 51" }, Send(Pos.Get(pos.ID), 100));

                // A terminal that refuses the connection is reported at once, not as a timeout.
                Pos off = Pos.Get(pos.ID);
                off.IP = "127.0.0.1:" + FreePort();
                string refused = Send(off, 100).Single();
                Assert.DoesNotContain("تراکنش", refused);
            }
        }

        [Fact]
        public void PosSend_PosTerminal_AmountLeavesAndReplyReturns()
        {
            using (Terminal terminal = new Terminal(TerminalFraming.PosTerminal, 0))
            {
                Pos pos = Row("m", EnumPaymentDevice.Mosque, EnumConnectionType.LAN, "127.0.0.1:" + terminal.Port);
                // With the constructor's currency 7300 leaves unchanged, and the request also
                // carries the row's Terminal.
                Assert.Equal(new[] { new NovinPosResponse().ResponseText }, Send(pos, 7300));
                string request = Text(terminal.Requests.Single());
                Assert.Contains("7300", request);
                Assert.Contains("T100", request);
            }
        }

        [Fact]
        public void PosSend_VendorSdks_ReachResultReceived()
        {
            // Each SDK device kind reports its own text through ResultReceived; a negative price
            // gives the connected text instead of a purchase.
            Assert.Equal("purchase 2500 approved on 127.0.0.1", Send(Row("e", EnumPaymentDevice.EasyPos, EnumConnectionType.LAN, "127.0.0.1"), 2500).Single());
            Assert.Equal("connected to 127.0.0.1", Send(Row("e2", EnumPaymentDevice.EasyPos, EnumConnectionType.LAN, "127.0.0.1"), -1).Single());
            Assert.Equal("final result sss    responsecode=00 amount=2500 address=127.0.0.1", Send(Row("x", EnumPaymentDevice.Axeste, EnumConnectionType.LAN, "127.0.0.1:" + FreePort()), 2500).Single());
            // This device kind reports an empty text over LAN.
            Assert.Equal("", Send(Row("s", EnumPaymentDevice.Saman, EnumConnectionType.LAN, "127.0.0.1"), 2500).Single());
            Assert.Equal("sale 2500 done on 127.0.0.1:8888", Send(Row("k", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "127.0.0.1"), 2500).Single());
            Assert.Equal("تراکنش با موفقیت انجام شد", Send(Row("sh", EnumPaymentDevice.Shaparak, EnumConnectionType.LAN, "127.0.0.1"), 2500).Single());
        }

        [Fact]
        public void PosSend_SamanJson_ReplyReadOverItsLength()
        {
            using (Terminal terminal = new Terminal(TerminalFraming.Json, 0))
            {
                // With E_LAN this device kind sends JSON and reads the reply using its length.
                Pos pos = Row("s", EnumPaymentDevice.Saman, EnumConnectionType.E_LAN, "127.0.0.1:" + terminal.Port);
                Assert.Equal(new[] { "" }, Send(pos, 1200));
                // The exact request body the loopback received.
                Assert.Equal("{\"commuType\":0,\"portnum\":1362,\"pcip\":\"127.0.0.1\",\"amount\":1200}", Text(terminal.Requests.Single()));
            }
        }

        [Fact]
        public void PosSend_FileExchange_ReachesResultReceived()
        {
            // The reply folder under RunningPath that the exchange reads answers from; it must
            // exist before sending.
            Directory.CreateDirectory(Utils.RunningPath + @"\Sadad");
            // With E_LAN this device kind exchanges files instead of using a socket.
            Pos pos = Row("f", EnumPaymentDevice.Toseye, EnumConnectionType.E_LAN, "127.0.0.1:1362");
            string request = null;
            List<string> results = Send(pos, 3200, () =>
            {
                // Takes the first non-empty request file in Folder whose name is 14 characters,
                // reads it once, and answers "0" in a file of the same name in the reply folder.
                string file = Directory.GetFiles(Folder).FirstOrDefault(f => Path.GetFileName(f).Length == 14);
                if (request == null && file != null && new FileInfo(file).Length > 0)
                {
                    request = File.ReadAllText(file);
                    File.WriteAllText(Utils.RunningPath + @"\Sadad" + Path.DirectorySeparatorChar + Path.GetFileName(file), "0");
                }
            });
            Assert.Equal("3200127.0.0.11362", request);
            Assert.Equal(new[] { "" }, results);
        }

        [Fact]
        public void PosSend_OwnExe_ResultFileReachesResultReceived()
        {
            Pos pos = Row("d", EnumPaymentDevice.Kish, EnumConnectionType.LAN, "127.0.0.1");
            // Switching the method to a third party makes PosSend run an external program and set
            // OutputFile, which the test then writes.
            pos.MethodID = (int)EnumPaymentMethod._3RDParty;
            bool written = false;
            List<string> results = Send(pos, 900, () =>
            {
                if (!written && pos.OutputFile != null)
                {
                    // Waits 200 ms before writing, so the result file appears after the send is
                    // already watching for it.
                    Thread.Sleep(200);
                    File.WriteAllText(Path.Combine(Folder, pos.OutputFile), "TrxnResp00\r\nTrxnRef123");
                    written = true;
                }
            }, r => r.Contains("00"));
            // The result file's text, from after the TrxnResp marker to TrxnRef.
            Assert.Contains("00", results);
        }

        [Fact]
        public void PosSend_MissingSettings_SayWhatIsMissing()
        {
            Pos pos = new Pos { ConType = (int)EnumConnectionType.LAN, DeviceID = (int)EnumPaymentDevice.Kish, MethodID = 1 };
            // LAN but no address gives the address message.
            Assert.Equal("مشخصات اتصال به خرید وارد نشده است. لطفا آدرس محل اتصال کارتخوان را وارد کنید", Send(pos, 10).Single());
            pos.ConType = 0;
            // Connection kind 0 is reported before the missing address, so the kind is checked
            // first.
            Assert.Equal("نوع اتصال کارتخوان مشخص نشده است", Send(pos, 10).Single());
            pos.ConType = (int)EnumConnectionType.LAN;
            pos.IP = "x";
            pos.MethodID = 0;
            // Method 0 with an address present gives the method message.
            Assert.Equal("طريقه عملیات کارتخوان مشخص نشده است. لطفا نام مربوط به این مشخصات را ثبت کنید", Send(pos, 10).Single());
            Utils.DisplayData.Currency = "";
            // Method is still 0, but the empty currency is reported, so currency is checked before
            // method.
            Assert.Equal("مقدار واحد پول مشخص نشده است", Send(pos, 10).Single());
        }

        [Fact]
        public void NewPos_LeavesPort17000Free()
        {
            Row("a", EnumPaymentDevice.Axeste, EnumConnectionType.LAN, "x");
            // Two rows of the same device kind are created, each building its device.
            Row("b", EnumPaymentDevice.Axeste, EnumConnectionType.LAN, "x");
            Assert.Equal(2, Pos.GetList(null, true).Count);
            // Port 17000 can still be bound afterwards, so creating these terminals holds no
            // listener on it.
            TcpListener listener = new TcpListener(IPAddress.Any, 17000);
            listener.Start();
            listener.Stop();
        }

        [Fact]
        public void Numeral_BarcodeHelpers()
        {
            string ean = Numeral.EAN13("4006381333931");
            Assert.StartsWith("4AKGDSL", ean);
            Assert.Contains("dddjdb", ean);
            // Twelve digits give the 13th: odd places 4+0+3+1+3+9 = 20, even places 0+6+8+3+3+3 =
            // 23, and 20 + 3×23 = 89, so the check digit is 10 − 9 = 1, matching the EAN-13 rule.
            Assert.Equal(1, Numeral.GetCheckSum("400638133393"));
            Assert.Equal(0, Numeral.GetCheckSum("000000000000"));
            // Eleven digits give 0.
            Assert.Equal(0, Numeral.GetCheckSum("40063813339"));

            Assert.Contains("AB", Numeral.Code128("A"));
            Assert.Contains("~Ã", Numeral.Code128("~"));
            Assert.Contains("CODE-39", Numeral.Code39("CODE-39"));

            // The first argument picks the barcode type; each case checks which text that type
            // accepts or refuses.
            Assert.True(Numeral.BarcodeValid(3, "Code 128!"));
            Assert.False(Numeral.BarcodeValid(2, "کد"));
            Assert.True(Numeral.BarcodeValid(4, "AB-12 $/+%."));
            Assert.False(Numeral.BarcodeValid(5, "ab"));
            // Type 9 refuses even a single digit.
            Assert.False(Numeral.BarcodeValid(9, "1"));
        }

        [Fact]
        public void Numeral_ToNumberStringDouble()
        {
            // FormatMoney −2 rounds money to two decimals; FormatValue 100 rounds other values to
            // hundreds.
            Utils.DisplayData.FormatMoney = -2;
            Utils.DisplayData.FormatValue = 100;
            Assert.Equal(1234.57, Numeral.ToNumberStringDouble(1234.567, true));
            Assert.Equal(-1234.57, Numeral.ToNumberStringDouble(-1234.567, true));
            // 1249 rounds down to 1200; −1250.5 is past the half and goes to −1300.
            Assert.Equal(1200, Numeral.ToNumberStringDouble(1249, false));
            Assert.Equal(-1300, Numeral.ToNumberStringDouble(-1250.5, false));
        }

        [Fact]
        public void NovinPosResponse_ResponseText()
        {
            // Codes 1, 92, 99, 0 and 5 give four distinct texts, because 0 and 5 share one.
            string[] texts = new[] { 1, 92, 99, 0, 5 }.Select(c => new NovinPosResponse { ResponseCode = c, Valid = true }.ResponseText).ToArray();
            Assert.Equal(4, texts.Distinct().Count());
            Assert.Equal(texts[3], texts[4]);
        }
    }
}
