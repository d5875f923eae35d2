/*
 * Drives a card-payment terminal for one sale and stores terminal settings in the Pos table.
 * PosSend checks the connection settings and the currency, scales the price, and then takes one of
 * two routes. It either calls a device library chosen by DeviceID, mostly on a worker thread, or
 * runs this executable as a child process with the settings as switches and waits for its result
 * file. Outcomes go through ReturnResult, which stops the 60-second watchdog timer and raises
 * ResultReceived. On the paths that start the watchdog, its tick reports a fixed message if no
 * result comes first. Static members read and write records through OleDb, and CreateCopy builds
 * separate instances from CurrentPos or from another Pos.
 */
using App.Database;
using App.Terminal;
using ValdaLor.Code;
using Newtonsoft.Json;
using PosInterface;
using PosTerminalApp;
using SSP1126.PcPos.BaseClasses;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ValdaLor.Classes
{
    /// <summary>
    /// One configured terminal plus the state of its current send. It implements
    /// ITransactionDoneHandler so the PCPos library can call back into it, and each instance owns
    /// its own timer, device objects and file watchers.
    /// </summary>
    public class Pos : ITransactionDoneHandler
    {

        #region Variables

        /// <summary>
        /// Subscribers get one string per outcome. Non-empty text has already passed through
        /// PullResponse, so it is lowercased and trimmed. It can be raised from a worker thread, a
        /// file-watcher thread or the timer.
        /// </summary>
        public delegate void ResultReceivedHandler(string res);
        public event ResultReceivedHandler ResultReceived;

        /// <summary>
        /// Maps to the PosID column. Get, SetDefault, SetStatus and Delete select rows by it.
        /// </summary>
        public int ID;
        public string Name;
        /// <summary>
        /// Passed to the child process as the /l switch.
        /// </summary>
        public int PSPID;
        /// <summary>
        /// Compared with EnumPaymentDevice values. It selects the library in _nPosSend, decides
        /// whether a negative price is kept as a connection test, and goes to the child process as
        /// /t.
        /// </summary>
        public int DeviceID;
        public int BankID;
        /// <summary>
        /// Sent as the /i switch and as the terminal id for the Mosque device.
        /// </summary>
        public string Terminal;
        public string Acceptor;
        /// <summary>
        /// May hold a bare host or "host:port". _ipSplit separates the two, and each device falls
        /// back to its own default port when none is given.
        /// </summary>
        public string IP;
        /// <summary>
        /// Serial port name, used only when ConType is Serial or E_Serial.
        /// </summary>
        public string Com;
        /// <summary>
        /// Compared with EnumConnectionType. LAN and Serial go to the native libraries. E_LAN and
        /// E_Serial go to the external Toseye and Saman routes.
        /// </summary>
        public int ConType;
        /// <summary>
        /// Compared with EnumPaymentMethod. It is ignored for Saman and Toseye, which are always
        /// sent natively.
        /// </summary>
        public int MethodID;
        /// <summary>
        /// Read and written as an Int32, while the queries compare the column with True or False.
        /// </summary>
        public int Default;

        /// <summary>
        /// 1: فعال
        /// 0: غیرفعال
        /// </summary>
        public bool Status;

        #endregion

        /// <summary>
        /// Calls the full constructor, so even a blank or copied Pos builds its own timer and device
        /// objects.
        /// </summary>
        public Pos() : this(0, "")
        {

        }

        #region Methods

        /// <summary>
        /// Sets up the per-instance machinery once: a 60-second watchdog timer and the SSP factory
        /// and PaymentTerminal objects with their result handlers. The other fields stay at their
        /// defaults, so Com, IP and Terminal are null until they are assigned.
        /// </summary>
        public Pos(int id, string name)
        {
            ID = id;
            Name = name;

            dTimer = new System.Windows.Forms.Timer();
            dTimer.Interval = 60000;
            dTimer.Tick += DTimer_Tick;

            sspFactory = new PcPosFactory();
            sspFactory.PosResultReceived += sspFactory_PosResultReceived;

            paymentTerminal = new PaymentTerminal();
            paymentTerminal.AddResponseReceived(new PaymentTerminal.ResponseHandler(PaymentTerminal_ResponseReceived));
        }

        /// <summary>
        /// Loads the default record into CurrentPos on first use and caches it for later calls. If
        /// no row has Default set, it returns a blank Pos with ID 0 and an empty Name.
        /// </summary>
        public static Pos CreateCopy()
        {
            if (CurrentPos == null)
                CurrentPos = GetDefault();

            if (CurrentPos == null)
                return new Pos();
            else
            {
                // The new instance copies only the listed settings. It gets its own timer and
                // device objects from the constructor and has no ResultReceived subscribers.
                Pos pos = new Pos
                {
                    ID = CurrentPos.ID,
                    Name = CurrentPos.Name,
                    MethodID = CurrentPos.MethodID,
                    PSPID = CurrentPos.PSPID,
                    DeviceID = CurrentPos.DeviceID,
                    ConType = CurrentPos.ConType,
                    IP = CurrentPos.IP,
                    Com = CurrentPos.Com,
                    Terminal = CurrentPos.Terminal,
                    BankID = CurrentPos.BankID,
                    Default = CurrentPos.Default,
                    Status = CurrentPos.Status,
                };

                return pos;
            }
        }

        /// <summary>
        /// Same field copy as the parameterless overload, but from the given instance. A null pos
        /// throws NullReferenceException when the first field is read.
        /// </summary>
        public static Pos CreateCopy(Pos pos)
        {
            Pos new_pos = new Pos
            {
                ID = pos.ID,
                Name = pos.Name,
                MethodID = pos.MethodID,
                PSPID = pos.PSPID,
                DeviceID = pos.DeviceID,
                ConType = pos.ConType,
                IP = pos.IP,
                Com = pos.Com,
                Terminal = pos.Terminal,
                BankID = pos.BankID,
                Default = pos.Default,
                Status = pos.Status,
            };

            return new_pos;
        }

        #endregion

        #region Events

        /// <summary>
        /// Shared exit point for every result. The watchdog is stopped first, so a late tick after
        /// a real result does not report a second outcome. With no subscribers the result is
        /// dropped, although the timer is still stopped.
        /// </summary>
        void ReturnResult(string result)
        {
            dTimer.Stop();
            if (ResultReceived != null)
            {
                if (!string.IsNullOrEmpty(result))
                    ResultReceived(PullResponse(result));
                else
                    ResultReceived("");
            }
        }

        /// <summary>
        /// Lowercases the whole text. When "trxnresp" appears, it keeps what follows that marker,
        /// cut before "trxnref" if present. Text without the marker is only lowercased and trimmed.
        /// </summary>
        string PullResponse(string response)
        {
            response = response.ToLower();
            int index2 = response.IndexOf("trxnresp");
            if (index2 >= 0)
            {
                // Skips the eight characters of "trxnresp" itself. For example, "TrxnResp=00
                // TrxnRef=12" becomes "=00 " and is then trimmed to "=00".
                response = response.Substring(index2 + 8);
                int index3 = response.IndexOf("trxnref");
                if (index3 >= 0)
                    response = response.Substring(0, index3);
            }
            return response.Trim();
        }

        #endregion

        #region POS

        /// <summary>
        /// Fires 60 seconds after dTimer.Start if ReturnResult has not stopped the timer, and
        /// reports a fixed message in its place.
        /// </summary>
        private void DTimer_Tick(object sender, EventArgs e)
        {
            ReturnResult("وقفه در انجام عملیات. لطفا نتیجه تراکنش را از پشتیبان تراکنش پرسش کنید");
        }

        /// <summary>
        /// اتصال به خرید
        /// </summary>
        public void PosSend(double price)
        {
            #region Condition Send

            // The checks run in order: connection fields, then currency, then price scaling. Each
            // failure reports through ReturnResult and returns before any device is touched.
            if (ConType == (int)EnumConnectionType.LAN || ConType == (int)EnumConnectionType.E_LAN)
            {
                if (string.IsNullOrEmpty(IP))
                {
                    ReturnResult("مشخصات اتصال به خرید وارد نشده است. لطفا آدرس محل اتصال کارتخوان را وارد کنید");
                    return;
                }
            }
            else if (ConType == (int)EnumConnectionType.Serial || ConType == (int)EnumConnectionType.E_Serial)
            {
                if (string.IsNullOrEmpty(Com))
                {
                    ReturnResult("مشخصات اتصال به خرید وارد نشده است. لطفا پورت اتصال کارتخوان را وارد کنید");
                    return;
                }
                else if (System.IO.Ports.SerialPort.GetPortNames().Length == 0)
                {
                    ReturnResult("پورت سریالی متصل نمی باشد");
                    return;
                }
            }
            else
            {
                ReturnResult("نوع اتصال کارتخوان مشخص نشده است");
                return;
            }

            if (Utils.DisplayData.Currency != Utils.DisplayData.CurrencyTable._1 && Utils.DisplayData.Currency != Utils.DisplayData.CurrencyTable._2)
            {
                ReturnResult("مقدار واحد پول مشخص نشده است");
                return;
            }

            // Only for currency _1: a price of 5000 becomes 50000. Currency _2 sends the price
            // unchanged.
            if (Utils.DisplayData.Currency == Utils.DisplayData.CurrencyTable._1)
                price *= 10;

            // A negative price becomes a fixed test amount for every device except EasyPos, Toseye
            // and Mosque, which keep it negative so their senders run a connection test instead.
            if (price <= -1 && DeviceID != (int)EnumPaymentDevice.EasyPos && DeviceID != (int)EnumPaymentDevice.Toseye && DeviceID != (int)EnumPaymentDevice.Mosque)
                price = 10000; //تست

            #endregion

            // Saman and Toseye are always sent natively, whatever MethodID says. Every other
            // device follows MethodID.
            int PaymentTypePos = (DeviceID == (int)EnumPaymentDevice.Saman || DeviceID == (int)EnumPaymentDevice.Toseye) ? (int)EnumPaymentMethod.Native : MethodID;

            switch (PaymentTypePos)
            {
                case (int)EnumPaymentMethod.Native:
                    _nPosSend(price);
                    break;
                case (int)EnumPaymentMethod._3RDParty:
                    // The result file name cycles through Result0.txt to Result9.txt. When num_2
                    // is 9 this send uses Result9.txt and the counter wraps to 0. num_2 and num_3
                    // are static, so all instances share the rotation.
                    OutputFile = string.Format("Result{0}.txt", num_2);
                    num_2 = (num_2 + 1) % 10;
                    _dPosSend(price, Assembly.GetExecutingAssembly().Location);
                    break;
                case (int)EnumPaymentMethod.Other:
                    // Same rotation as the _3RDParty branch but with its own counter, so two
                    // methods can use the same file name at once.
                    OutputFile = string.Format("Result{0}.txt", num_3);
                    num_3 = (num_3 + 1) % 10;
                    _dPosSend(price, Assembly.GetExecutingAssembly().Location);
                    break;
                default:
                    ReturnResult("طريقه عملیات کارتخوان مشخص نشده است. لطفا نام مربوط به این مشخصات را ثبت کنید");
                    break;
            }
        }



        #region دستی

        /// <summary>
        /// A DeviceID not listed here matches no case, and no send or result follows.
        /// </summary>
        private void _nPosSend(double price)
        {
            switch (DeviceID)
            {
                case (int)EnumPaymentDevice.EasyPos:
                    _EasyPosSend(price);
                    break;
                case (int)EnumPaymentDevice.Axeste:
                    _axPosSend(price);
                    break;
                // Saman with E_Serial matches neither branch, so nothing is sent and nothing is
                // reported.
                case (int)EnumPaymentDevice.Saman:
                    if (ConType == (int)EnumConnectionType.LAN || ConType == (int)EnumConnectionType.Serial)
                        _samanSerialAndLanPosSend(price);
                    else if (ConType == (int)EnumConnectionType.E_LAN)
                        _samanELanPosSend(price);
                    break;
                case (int)EnumPaymentDevice.Toseye:
                    if (ConType == (int)EnumConnectionType.LAN || ConType == (int)EnumConnectionType.Serial)
                        _toseyeSerialAndLanPosSend(price);
                    else if (ConType == (int)EnumConnectionType.E_LAN || ConType == (int)EnumConnectionType.E_Serial)
                        _toseyeELanAndESerialPosSend(price);
                    break;
                case (int)EnumPaymentDevice.Kish:
                    _sepehrPosSend(price);
                    break;
                case (int)EnumPaymentDevice.Shaparak:
                    _pasargadPosSend(price);
                    break;
                case (int)EnumPaymentDevice.Mosque:
                    _mosquePosSend(price);
                    break;
            }
        }

        #endregion

        #region POS_PC

        /// <summary>
        /// Runs the program at programPath, which PosSend passes as this executing assembly, with the
        /// settings as switches. The result is expected back in OutputFile next to the executable.
        /// </summary>
        void _dPosSend(double price, string programPath)
        {
            Terminal += string.IsNullOrEmpty(Terminal) ? "" : "";
            IP += string.IsNullOrEmpty(IP) ? "" : "";
            Com += string.IsNullOrEmpty(Com) ? "" : "";

            // The watcher is created before the process starts, so a result file written quickly
            // is not missed. It watches the running folder, where the result file is read.
            OutputWatcher = new FileSystemWatcher();
            OutputWatcher.Path = Utils.RunningPath;
            OutputWatcher.Filter = Path.GetFileName(OutputFile);
            OutputWatcher.EnableRaisingEvents = true;
            OutputWatcher.Changed += new FileSystemEventHandler(_sendPOS_PChanged);

            Process exeProcess = new Process();
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = programPath;
            // With PSPID 2, DeviceID 5, Terminal "T1", ConType 1, IP "host", Com "COM3", price
            // 50000 and OutputFile Result0.txt, the arguments are
            // "/l2/t5/iT1/c1/phost/mCOM3/r50000/oResult0.txt". There is no separator other than
            // the switch letters, so a value containing "/" would run into the next switch.
            info.Arguments = string.Format("/l{0}/t{1}/i{2}/c{3}/p{4}/m{5}/r{6}/o{7}", PSPID, DeviceID, Terminal, ConType, IP, Com, price.ToString(), OutputFile);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            exeProcess.StartInfo = info;

            // If the process cannot start, the exception message is reported and the watchdog is
            // never started.
            try
            {
                exeProcess.Start();
            }
            catch (Exception ex)
            {
                ReturnResult(ex.Message);
                return;
            }
            dTimer.Start();
        }

        /// <summary>
        /// Changed can fire more than once for one write. A firing that finds the file still locked
        /// reports the error message; one that comes after the file was read and deleted reports
        /// nothing.
        /// </summary>
        void _sendPOS_PChanged(object sender, FileSystemEventArgs e)
        {
            if (!File.Exists(OutputFile))
                return;
            string content = "";

            try
            {
                // OutputFile holds only a file name, so it is opened relative to the current
                // directory, while the watcher looks at Utils.RunningPath. Line breaks are removed
                // before the content is reported.
                StreamReader str = new StreamReader(OutputFile);
                content = str.ReadToEnd().Replace("\r\n", "");
                str.Close();
            }
            catch (Exception ex)
            {
                content = ex.Message;
            }
            finally
            {
                dTimer.Stop();
                ReturnResult(content);

                try
                {
                    File.Delete(OutputFile);
                }
                catch
                { }
            }
        }

        #endregion

        #region Energy Payment

        /// <summary>
        /// "host:5000" gives {"host", "5000"} and "host" gives {"host"}. Callers read only indexes
        /// 0 and 1. A null IP throws on Contains.
        /// </summary>
        string[] _ipSplit(string IP)
        {
            if (!IP.Contains(":"))
            {
                return new string[] { IP };
            }

            return IP.Split(':');
        }

        #region SSP

        void _EasyPosSend(double price)
        {
            // E_LAN and E_Serial set no connection here, so the factory keeps whatever it had from
            // earlier calls on this instance.
            if (ConType == (int)EnumConnectionType.LAN)
                sspFactory.SetLan(IP);
            else if (ConType == (int)EnumConnectionType.Serial)
                sspFactory.SetCom(Com);

            // The call is synchronous, so it runs on a worker thread to keep the caller free. The
            // outcome arrives through the PosResultReceived handler wired in the constructor, not
            // through the local result.
            sspFactory.Initialization(SSP1126.PcPos.Infrastructure.ResponseLanguage.Persian, 3, SSP1126.PcPos.Infrastructure.AsyncType.Synchronous);

            Thread thread_ssp = new Thread(delegate ()
            {
                SSP1126.PcPos.Infrastructure.PosResult result = null;

                // A negative price reaches this point only because PosSend keeps it negative for
                // EasyPos, and here it triggers a connection test in place of a purchase.
                if (price < 0)
                    result = sspFactory.ConnectionTest();
                else
                {
                    result = sspFactory.PcStarterPurchase(
                price.ToString(), "", "", "", "", "", "");
                }
            });

            thread_ssp.Start();
        }

        /// <summary>
        /// Reports the library's response description, which ReturnResult then lowercases and
        /// trims.
        /// </summary>
        private void sspFactory_PosResultReceived(SSP1126.PcPos.Infrastructure.PosResult result)
        {
            ReturnResult(result.ResponseDescription);
        }
        #endregion

        #region PCPos

        void _axPosSend(double price)
        {
            // Each send creates a new PCPos. The port comes from "host:port" or defaults to 17000.
            // A non-numeric port throws FormatException on the caller's thread before anything is
            // sent.
            string[] tmpIp = _ipSplit(IP);
            if (tmpIp.Length > 1)
                objposPc = new PCPos(int.Parse(tmpIp[1]));
            else
                objposPc = new PCPos(17000);

            // Registers this instance as the listener, so OnPosInquiryRequest, OnTitleRequest and
            // OnTransactionDone are called by the library.
            objposPc.ListenPos(this);

            if (ConType == (int)EnumConnectionType.LAN)
                objposPc.InitLAN(tmpIp[0]);
            else if (ConType == (int)EnumConnectionType.Serial)
                objposPc.InitSerial(Com, 115200);

            // Returns without waiting. The outcome arrives later through OnTransactionDone or
            // OnFinish, each of which reports a prefixed string. No watchdog runs on this path.
            objposPc.DoASyncPayment(price.ToString(), "", "", DateTime.Now, this);
        }

        public void OnFinish(string message)
        {
            ReturnResult("ss  " + message);
        }

        /// <summary>
        /// Points the current objposPc at the requesting ip and starts another payment with data as
        /// the amount. This needs an earlier _axPosSend, or objposPc is null.
        /// </summary>
        public void OnPosInquiryRequest(string data, string ip)
        {
            objposPc.InitLAN(ip);
            objposPc.DoASyncPayment(data, "", "", DateTime.Now, this);

            ReturnResult("ddddddddd" + ip + "s  " + data);
        }

        /// <summary>
        /// Describes the input the terminal should ask for: a title with 3 to 6 characters.
        /// </summary>
        public PosInquiryTitleResponseModel OnTitleRequest()
        {
            return new PosInquiryTitleResponseModel()
            {
                Title = "شماره فاکتور",
                MinimumCharacter = 3,
                MaximumCharacter = 6
            };
        }

        public void OnTransactionDone(TransactionResult result)
        {
            ReturnResult("final result sss    " + result);
        }
        #endregion

        #region Toseye ELan

        /// <summary>
        /// The watchdog starts on the calling thread before the worker runs. The whole exchange is
        /// file-based: a request file goes into RequestFolder, and a response with the same name is
        /// awaited in ResponseFolder.
        /// </summary>
        void _toseyeELanAndESerialPosSend(double price)
        {
            dTimer.Start();

            Thread _t = new Thread(
                delegate ()
                {
                    // The name is the current time to the second, so two sends within the same
                    // second use the same request and response name.
                    string fileName = "" + DateTime.Now.ToString("yyyyMMddHHmmss") + "";

                    // The watcher is armed before the request file is written, so a fast response
                    // is not missed. It replaces the previous watcher in the field.
                    WatcherToseyeELan = new FileSystemWatcher();
                    WatcherToseyeELan.Path = ResponseFolder;
                    WatcherToseyeELan.Filter = Path.GetFileName(fileName);
                    WatcherToseyeELan.EnableRaisingEvents = true;
                    WatcherToseyeELan.Changed += new FileSystemEventHandler(WatcherToseyeELan_Changed);

                    string content = "" + price.ToString();

                    if (ConType == (int)EnumConnectionType.LAN || ConType == (int)EnumConnectionType.E_LAN)
                    {
                        content += "";
                        string[] tmpIp = _ipSplit(IP);
                        if (tmpIp.Length > 1)
                        {
                            content = content + "" + tmpIp[0];
                            content = content + "" + tmpIp[1];
                        }
                        else
                        {
                            content = content + "" + IP;
                            content += "";
                        }
                    }
                    else
                    {
                        content += "";
                        content = content + "" + Com;
                    }

                    // RequestFolder is the running folder, and responses are watched in its Sadad
                    // subfolder.
                    StreamWriter writer = new StreamWriter(RequestFolder + "" + fileName);
                    writer.Write(content);
                    writer.Close();
                });

            _t.Start();
        }

        /// <summary>
        /// Stops the watchdog at once. The file is read, reported and then deleted whether or not
        /// reading succeeded; a later firing for the same write, which finds it deleted, reports
        /// nothing.
        /// </summary>
        void WatcherToseyeELan_Changed(object sender, FileSystemEventArgs e)
        {
            if (!File.Exists(e.FullPath))
                return;
            dTimer.Stop();

            try
            {
                StreamReader reader = new StreamReader(e.FullPath);
                string content = reader.ReadToEnd();
                reader.Close();

                if (content.ToLower().Contains(""))
                    ReturnResult("");
                else
                {
                    int index = content.ToLower().IndexOf("");
                    if (index < 0)
                        index = content.Length;
                    ReturnResult(content.Substring(0, index));
                }
            }
            catch (Exception ex)
            {
                ReturnResult(ex.Message);
            }
            finally
            {
                try
                {
                    File.Delete(e.FullPath);
                }
                catch
                { }
            }
        }

        #endregion

        #region  سامان

        /// <summary>
        /// No watchdog is started on this path. The only limit is the three-minute read timeout,
        /// and a timeout or any other failure ends in the connection-error message.
        /// </summary>
        void _samanELanPosSend(double price)
        {
            Thread _t = new Thread(
                delegate ()
                {
                    TcpClient client = null;

                    try
                    {
                        ServicePointManager.Expect100Continue = false;
                        byte[] data = new byte[10025];

                        #region ارسال داده

                        string[] tmpIp = _ipSplit(IP);
                        // The TcpClient constructor connects at once and throws if the host
                        // refuses. The outer catch turns that into the connection-error message.
                        // The default port is 1024.
                        if (tmpIp.Length > 1)
                            client = new TcpClient(tmpIp[0], int.Parse(tmpIp[1]));
                        else
                            client = new TcpClient(tmpIp[0], 1024);

                        if (!client.Connected)
                        {
                            MessageBox.Show("An error has been occurred during the purchase execution. The connection was not successful.");

                            return;
                        }

                        NetworkStream stream = client.GetStream();

                        string strJson = "{\"commuType\":0,\"portnum\":1362,\"pcip\":\"127.0.0.1\",";
                        strJson += "\"amount\":" + price.ToString();
                        strJson += "}";

                        byte[] msg = Encoding.ASCII.GetBytes(strJson);

                        stream.Write(msg, 0, msg.Length);
                        stream.ReadTimeout = 180000;
                        // A single Read of at most 10025 bytes is taken as the whole reply and
                        // decoded as UTF-8.
                        int i = stream.Read(data, 0, data.Length);
                        string responseData = Encoding.UTF8.GetString(data, 0, i);

                        // The reply must be a flat JSON object of string values. Only ResponseCode
                        // is used, and if it is absent _psResult gets an empty string.
                        var myDeserializedClass = JsonConvert.DeserializeObject<Dictionary<String, String>>(responseData);
                        string res = "";
                        foreach (KeyValuePair<string, string> kvp in myDeserializedClass)
                        {
                            if (kvp.Key == "ResponseCode")
                                res = kvp.Value;
                        }
                        ReturnResult(_psResult(res));

                        client.Close();
                        #endregion
                    }
                    catch
                    {
                        try
                        {
                            ReturnResult("اتصال به دستگاه مقدور نیست.لطفا مشخصات دستگاه را بررسی و مجدد تلاش نمایید");

                            try
                            {
                                client?.Close();
                            }
                            catch
                            { }
                        }
                        catch
                        { }
                    }
                }
                );
            _t.Start();
        }

        /// <summary>
        /// سامان(سریال و لن)
        /// </summary>
        /// <param name="a"></param>
        void _samanSerialAndLanPosSend(double price)
        {
            // LAN uses TCP with a default port of 1024. Serial uses the registry-style port at a
            // fixed 9600 baud. The call blocks with a 60-second socket receive timeout, so it runs
            // on a worker thread.
            Thread _t = new Thread(
                delegate ()
                {
                    POS_PC_v3.Transaction.Connection PCPOS_Data = new POS_PC_v3.Transaction.Connection();
                    PCPOS_Data.POSPC_TCPCOMMU_SocketRecTimeout = 60000;

                    if (ConType == (int)EnumConnectionType.LAN)
                    {
                        PCPOS_Data.CommunicationType = POS_PC_v3.CommunicationType.POSPC_CM_Tcp;
                        string[] tmpIp = _ipSplit(IP);
                        PCPOS_Data.POS_IP = tmpIp[0];
                        PCPOS_Data.POS_PORTtcp = tmpIp.Length > 1 ? int.Parse(tmpIp[1]) : 1024;
                    }
                    else
                    {
                        PCPOS_Data.CommunicationType = POS_PC_v3.CommunicationType.POSPC_CM_Reg;
                        PCPOS_Data.PC_PORT_Name = Com;
                        PCPOS_Data.PC_PORT_BaudRate = 9600;
                    }

                    try
                    {
                        POS_PC_v3.Transaction transaction = new POS_PC_v3.Transaction(PCPOS_Data);

                        // The amount is sent as the string form of the already-scaled price. The
                        // numeric ReturnCode is mapped through _psResult.
                        POS_PC_v3.Result res = transaction.Debits_Goods_And_Service(
                        "11", "", "000", price.ToString(), "", "", "");
                        ReturnResult(_psResult(res.ReturnCode.ToString()));
                    }
                    catch (Exception exc)
                    {
                        ReturnResult(exc.Message);
                    }
                });

            _t.Start();
        }

        /// <summary>
        /// Non-numeric text and code 100 return early. Otherwise codes and messages are parallel
        /// arrays of 51 entries each, so a found code returns the message at the same index. For
        /// example, 161 is at index 34 and returns messages[34]. Codes not listed fall through to
        /// the final return. Both arrays must keep the same length and order.
        /// </summary>
        string _psResult(string codeText)
        {
            int code;
            if (!int.TryParse(codeText, out code))
                return "";

            if (code == 100)
                return "";

            int[] codes = new int[]
            {
                101, 102, 103, 104, 105, 106, 107, 108, 109, 110,
                111, 112, 113, 114, 115, 116, 117, 118, 119, 120,
                121, 122, 123, 124, 125, 126, 127, 128, 129, 130,
                131, 132, 133, 134, 161, 162, 163, 164, 165, 166,
                167, 168, 169, 170, 171, 172, 173, 174, 175, 176,
                200
            };

            string[] messages = new string[]
            {
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "",
                ""
            };

            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i] == code)
                    return messages[i];
            }

            return "";
        }
        #endregion

        #region توسه
        /// <summary>
        /// بانک توسعه (لن و سزیال)
        /// </summary>
        /// <param name="a"></param>
        void _toseyeSerialAndLanPosSend(double price)
        {
            // Starts the watchdog, then configures the shared paymentTerminal again on every send.
            // LAN uses port 1362 when IP has none.
            dTimer.Start();

            if (ConType == (int)EnumConnectionType.LAN)
            {
                paymentTerminal.SetConnectionType(PaymentTerminal.ConnectionType.Tcp);
                string[] tmpIp = _ipSplit(IP);
                if (tmpIp.Length > 1)
                {
                    paymentTerminal.SetHostAddress(tmpIp[0]);
                    paymentTerminal.SetPort(int.Parse(tmpIp[1]));
                }
                else
                {
                    paymentTerminal.SetHostAddress(tmpIp[0]);
                    paymentTerminal.SetPort(1362);
                }
            }
            else if (ConType == (int)EnumConnectionType.Serial)
            {
                paymentTerminal.SetConnectionType(PaymentTerminal.ConnectionType.Serial);
                paymentTerminal.SetPortName(Com);
            }

            // The amount is set before the thread starts. A negative test price is stored too, but
            // the test branch does not send it.
            paymentTerminal.Amount = price.ToString();

            Thread _t = new Thread(
                delegate ()
                {
                    if (price < 0)
                    {
                        // A passed test reports an empty result and a failed one reports a fixed
                        // message. In both cases ReturnResult stops the watchdog.
                        if (paymentTerminal.TestConnection())
                            ReturnResult("");
                        else
                            ReturnResult("مشکل در اتصال به کارتخوان");
                        return;
                    }

                    try
                    {
                        // For a real sale the outcome comes back through
                        // PaymentTerminal_ResponseReceived, registered in the constructor. Only an
                        // exception from Send is reported here.
                        paymentTerminal.Send();
                    }
                    catch (Exception e)
                    {
                        ReturnResult(e.Message);
                    }
                });
            _t.Start();
        }

        /// <summary>
        /// The response argument is not used. The code is parsed from the terminal's TrxnResp, and
        /// a value that fails to parse becomes 0 before it is turned into text by ResponseText.
        /// </summary>
        private void PaymentTerminal_ResponseReceived(string response)
        {
            int code;
            int.TryParse(paymentTerminal.GetResponse().GetTrxnResp(), out code);
            ReturnResult(paymentTerminal.GetResponse().ResponseText(code));
        }
        #endregion

        #region مساجد
        /// <summary>
        /// بانک مساجد
        /// </summary>
        /// <param name="a"></param>
        void _mosquePosSend(double price)
        {
            // A new PosTerminal is created each time, so handlers do not pile up across sends. LAN
            // defaults to port 1362. No watchdog runs on this path.
            PosTerminal terminal = new PosTerminal();

            if (ConType == (int)EnumConnectionType.LAN)
            {
                terminal.SetConnectionType(PosTerminal.ConnectionType.Lan);
                string[] tmpIp = _ipSplit(IP);
                if (tmpIp.Length > 1)
                {
                    terminal.SetHost(tmpIp[0]);
                    terminal.SetPort(int.Parse(tmpIp[1]));
                }
                else
                {
                    terminal.SetHost(tmpIp[0]);
                    terminal.SetPort(1362);
                }
            }
            else if (ConType == (int)EnumConnectionType.Serial)
            {
                terminal.SetConnectionType(PosTerminal.ConnectionType.Serial);
                terminal.SetPortName(Com);
            }

            terminal.SetTerminalId(Terminal);
            terminal.Amount = price.ToString();
            terminal.AddResponseHandler(new PosTerminal.ResponseHandler(PosTerminal_ResponseReceived));

            Thread _t = new Thread(
                delegate ()
                {
                    // A connection test clears the amount and connects. Either way, the outcome
                    // comes only through PosTerminal_ResponseReceived.
                    if (price < 0)
                    {
                        terminal.Amount = "";
                        terminal.Connect();
                        return;
                    }

                    terminal.Connect();
                }
                );
            _t.Start();
        }

        /// <summary>
        /// Forwards the raw text. ReturnResult cuts it down to the part between the trxnresp and
        /// trxnref markers when they are present.
        /// </summary>
        private void PosTerminal_ResponseReceived(string response)
        {
            ReturnResult(response);
        }
        #endregion

        #region سپهر شاتل

        /// <summary>
        /// Used for the Kish device. LAN defaults to port 8888. The sale call blocks, so it runs on
        /// a worker thread and reports the library's PcPosStatus text or the exception message.
        /// </summary>
        void _sepehrPosSend(double price)
        {
            Thread _t = new Thread(
                delegate ()
                {
                    Sadad.PcPos.Core.PcPosBusiness pos;
                    if (ConType == (int)EnumConnectionType.LAN)
                    {
                        string[] tmpIp = _ipSplit(IP);
                        pos = new Sadad.PcPos.Core.PcPosBusiness
                        {
                            Amount = price.ToString(),
                            ConnectionType = Sadad.PcPos.Core.PcPosConnectionType.Lan,
                            Ip = tmpIp[0],
                            Port = tmpIp.Length > 1 ? int.Parse(tmpIp[1]) : 8888
                        };
                    }
                    else
                    {
                        pos = new Sadad.PcPos.Core.PcPosBusiness
                        {
                            Amount = price.ToString(),
                            ConnectionType = Sadad.PcPos.Core.PcPosConnectionType.Com,
                            ComPortName = Com
                        };
                    }

                    try
                    {
                        var result = pos.SyncSaleTransaction();
                        ReturnResult(result.PcPosStatus);
                    }
                    catch (Exception e)
                    {
                        ReturnResult(e.Message);
                    }
                }
                );
            _t.Start();
        }

        #endregion

        #region پاسارگاد

        /// <summary>
        /// Used for the Shaparak device. LAN defaults to port 7000. The device is closed in finally
        /// after every outcome of the sale call.
        /// </summary>
        void _pasargadPosSend(double price)
        {
            Thread _t = new Thread(
                delegate ()
                {
                    PcPosClassLibrary.PCPOS pos;
                    if (ConType == (int)EnumConnectionType.LAN)
                    {
                        string[] tmpIp = _ipSplit(IP);
                        pos = new PcPosClassLibrary.PCPOS(tmpIp.Length > 1 ? int.Parse(tmpIp[1]) : 7000, tmpIp[0]);
                    }
                    else
                    {
                        pos = new PcPosClassLibrary.PCPOS(Com);
                    }

                    try
                    {
                        // The cast drops any fraction, so 1234.9 is sent as 1234.
                        var result = pos.SyncSale((long)price);

                        if(result == null)
                            ReturnResult("مشکل در اتصال به کارتخوان");
                        else if(result.HasError)
                            ReturnResult(result.ErrorMessage);
                        else
                            ReturnResult("تراکنش با موفقیت انجام شد");
                    }
                    catch (Exception e)
                    {
                        ReturnResult(e.Message);
                    }
                    finally
                    {
                        pos.Close();
                    }
                }
                );
            _t.Start();
        }

        #endregion

        #endregion

        #endregion

        #region Get Set

        /// <summary>
        /// status null leaves out the filter. GetList(true, false) builds "Select * From Pos Where
        /// Status=True Order By PosID Desc", because bool formats as True or False. The shared
        /// connection is closed before returning.
        /// </summary>
        public static List<Pos> GetList(bool? status, bool useDefaultOrder)
        {
            List<Pos> list = new List<Pos>();

            Utils.OpenConnection();

            string q = "Select * From Pos";
            q += status == null ? "" : string.Format(" Where Status={0}", status);
            q += useDefaultOrder ? " Order By PosID" : " Order By PosID Desc";
            OleDbCommand cmd = new OleDbCommand(q, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                Pos p = ReadPos(dr);
                list.Add(p);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Returns null when no row has that PosID.
        /// </summary>
        public static Pos Get(int id)
        {
            Pos p = null;

            Utils.OpenConnection();

            string q = string.Format("Select * From Pos Where PosID={0}", id);
            OleDbCommand cmd = new OleDbCommand(q, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                p = ReadPos(dr);
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return p;
        }

        /// <summary>
        /// Takes the first row with Default set and returns null when there is none. CreateCopy
        /// relies on that null to fall back to a blank Pos.
        /// </summary>
        public static Pos GetDefault()
        {
            Pos p = null;

            Utils.OpenConnection();

            string q = "Select * From Pos Where [Default]=True";
            OleDbCommand cmd = new OleDbCommand(q, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
                p = ReadPos(dr);
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return p;
        }

        /// <summary>
        /// All rows are cleared before one is set, so at most one default remains. An id with no
        /// row leaves no default at all.
        /// </summary>
        public static void SetDefault(int id)
        {
            Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand("Update Pos Set [Default]=False");
            DatabaseHelper.ExecuteCommand(string.Format("Update Pos Set [Default]=True Where PosID={0}", id));

            DatabaseHelper.MainConnection.Close();
        }

        public static void SetStatus(int id, bool status)
        {
            Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand(string.Format("Update Pos Set Status={0} Where PosID={1}", status, id));

            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Writes all fields, including Default and Status, and returns the value from
        /// NextIdAndInsert.
        /// </summary>
        public static int Insert(Pos item)
        {
            int af = DatabaseHelper.NextIdAndInsert(_getList(item, false), "Pos");

            return af;
        }

        /// <summary>
        /// forUpdate is true, so Default and Status are not written. Only SetDefault and SetStatus
        /// change those columns.
        /// </summary>
        public static int Update(Pos item)
        {
            int af = DatabaseHelper.UpdateRecord(_getList(item, true), "Pos");

            return af;
        }

        public static void Delete(int id)
        {
            Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand(string.Format("Delete From Pos Where PosID={0}", id));

            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Passes the trimmed name and the id to RecordExists, which decides what counts as a
        /// duplicate. A null name throws on Trim.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("Pos", "NameP", name.Trim(), "PosID", id);
        }

        /// <summary>
        /// Column names differ from field names, for example PosID for ID and NameP for Name. The
        /// direct casts throw InvalidCastException if a numeric or Status column is DBNull.
        /// </summary>
        static Pos ReadPos(OleDbDataReader dr)
        {
            Pos item = new Pos
            {
                ID = (Int32)dr["PosID"],
                Name = dr["NameP"].ToString(),
                MethodID = (Int32)dr["MethodID"],
                Terminal = dr["Terminal"].ToString(),
                Com = dr["Com"].ToString(),
                IP = dr["IP"].ToString(),
                ConType = (Int32)dr["ConType"],
                DeviceID = (Int32)dr["DeviceID"],
                PSPID = (Int32)dr["PSPID"],
                BankID = (Int32)dr["BankID"],
                Default = (Int32)dr["Default"],
                Status = (Boolean)dr["Status"],
            };

            return item;
        }

        /// <summary>
        /// Trim is called on Name, Com, IP and Terminal, so all four must be non-null. A Pos
        /// straight from the constructor has null Com, IP and Terminal.
        /// </summary>
        static List<DBQueryField> _getList(Pos item, bool forUpdate)
        {
            var list = new List<DBQueryField>()
            {
                new DBQueryField("PosID", item.ID, DBDataType.Integer),
                new DBQueryField("NameP", item.Name.Trim(), DBDataType.String),
                new DBQueryField("MethodID", item.MethodID, DBDataType.Integer),
                new DBQueryField("PSPID", item.PSPID, DBDataType.Integer),
                new DBQueryField("DeviceID", item.DeviceID, DBDataType.Integer),
                new DBQueryField("ConType", item.ConType, DBDataType.Integer),
                new DBQueryField("COM", item.Com.Trim(), DBDataType.String),
                new DBQueryField("IP", item.IP.Trim(), DBDataType.String),
                new DBQueryField("BankID", item.BankID, DBDataType.Integer),
                new DBQueryField("Terminal", item.Terminal.Trim(), DBDataType.String),
            };

            if (!forUpdate)
            {
                list.Add(new DBQueryField("Default", (Int32)item.Default, DBDataType.Integer));
                list.Add(new DBQueryField("Status", (Boolean)item.Status, DBDataType.Boolean));
            }

            return list;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Static rotation counters for result file names, shared by every instance. num_2 is used
        /// by the _3RDParty method and num_3 by the Other method.
        /// </summary>
        static int num_2 = 0;
        static int num_3 = 0;
        /// <summary>
        /// Set by PosSend before _dPosSend runs. Both the watcher filter and the reader in
        /// _sendPOS_PChanged depend on it.
        /// </summary>
        public string OutputFile;

        /// <summary>
        /// Both paths are fixed when the instance is constructed.
        /// </summary>
        string RequestFolder = Utils.RunningPath;
        string ResponseFolder = Utils.RunningPath + @"\Sadad";

        public static bool HasInitPos = false;
        /// <summary>
        /// Filled lazily by CreateCopy from GetDefault and not refreshed later, so a later
        /// SetDefault does not change it.
        /// </summary>
        public static Pos CurrentPos;

        public static string[] MethodList = { "دستی", "پرداخت با نرم افزار جانبی", "سایر" };

        public static PosDevice[] PosDeviceList = new PosDevice[]{ new PosDevice(1, "POS_PC"),  new PosDevice(2, "PCPOS"),  new PosDevice(3, "سپهر شاتل"),  new PosDevice(4, "پاسارگاد"),
            new PosDevice(5, "ای زی پوز"),  new PosDevice(6, "سامان"), new PosDevice(7, "دی نت")
        };

        PcPosFactory sspFactory;
        /// <summary>
        /// Replaced on every _axPosSend. OnPosInquiryRequest uses whichever instance was created
        /// last.
        /// </summary>
        PCPos objposPc;

        PaymentTerminal paymentTerminal;

        /// <summary>
        /// Each file-based send replaces these watchers. Their handlers read the file, report it
        /// and delete it.
        /// </summary>
        FileSystemWatcher OutputWatcher;
        FileSystemWatcher WatcherToseyeELan;

        /// <summary>
        /// A Windows Forms timer with a 60-second interval that serves as the watchdog. It is
        /// started by the child-process and Toseye routes and stopped by ReturnResult.
        /// </summary>
        System.Windows.Forms.Timer dTimer;

        #endregion
    }
}
