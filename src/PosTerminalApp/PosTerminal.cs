/*
 * Runs one payment exchange with a card terminal over TCP or a serial line and reports the outcome
 * as text to registered handlers. Callers fill the request fields through the setters, then call
 * Connect, which picks ipProcess or comProcess by connection type. Both paths build a message with
 * GenerateRequest, send it as ASCII, parse the reply with ResultParser and pass its ResponseText
 * to DisplayCallBack. Transaction type 2 is a two-stage exchange: a short message goes first, then
 * the full message once a valid reply not coded 99 arrives. Over TCP this happens inline; over
 * serial, DataReceived collects text into _response and a one-second timer polls it to send the
 * second message.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using ValdaLor.Classes;


namespace PosTerminalApp
{
    class PosTerminal
    {
        /// <summary>
        /// Handlers receive the text of each parsed reply or error message.
        /// </summary>
        public delegate void ResponseHandler(string response);

        /// <summary>
        /// The field defaults to Lan (0); Connect sends every other value down the serial path.
        /// </summary>
        public enum ConnectionType
        {
            Lan = 0,
            Serial = 1
        }

        /// <summary>
        /// Created on the first serial Connect and reused afterwards; later calls close and reopen
        /// the same instance.
        /// </summary>
        private SerialPort _serialPort = null;

        /// <summary>
        /// Replaced by a new socket on every LAN Connect.
        /// </summary>
        private Socket _clientSocket;
        /// <summary>
        /// Sent in the full message, so it must be set before any exchange that builds one, which
        /// includes the second stage of type 2.
        /// </summary>
        public string Amount { get; set; }
        /// <summary>
        /// Raw reply text. Serial events append to it and the timer parses it, so it can span
        /// several chunks. comProcess clears it before each send, and the timer clears it after a
        /// valid first-stage reply; the LAN path overwrites it with the decoded reply.
        /// </summary>
        private string _response;
        /// <summary>
        /// Multicast: every added handler gets each message, in the order the handlers were added.
        /// </summary>
        private ResponseHandler _displayCallBack;

        private string _portName;
        private string _host;
        private int _port;
        /// <summary>
        /// 1 means a single request and reply, and 2 means the two-stage exchange; both
        /// GenerateRequest and the connection paths branch on it.
        /// </summary>
        private int _transactionType = 1;
        private string _terminalId = "";
        private string _stan = "";
        private string _rnn = "";
        private int _receiptNumber;
        private string _pan = "";
        private string _time = "";
        private string _requestBody = "";
        /// <summary>
        /// Appended as the last element of every message.
        /// </summary>
        private int _sessionStep = 1;
        private ConnectionType _connectionType;
        private string _lastMessage;
        /// <summary>
        /// Started only after a serial type 2 send. As a Windows Forms timer, its ticks run on the
        /// UI thread and need a running message loop.
        /// </summary>
        Timer _timer = new Timer() { Interval = 1000 };

        public PosTerminal()
        {
            // Wired once here, so repeated Start calls don't add extra handlers.
            _timer.Tick += _timer_Tick;
        }

        public void AddResponseHandler(ResponseHandler handler)
        {
            _displayCallBack += handler;
        }

        public void RemoveResponseHandler(ResponseHandler handler)
        {
            _displayCallBack -= handler;
        }

        public string GetPortName()
        {
            return _portName;
        }

        public void SetPortName(string portName)
        {
            _portName = portName;
        }

        public string GetHost()
        {
            return _host;
        }

        public void SetHost(string host)
        {
            _host = host;
        }

        public int GetPort()
        {
            return _port;
        }

        public void SetPort(int port)
        {
            _port = port;
        }

        public int GetTransactionType()
        {
            return _transactionType;
        }

        public void SetTransactionType(int transactionType)
        {
            _transactionType = transactionType;
        }

        public string GetTerminalId()
        {
            return _terminalId;
        }

        public void SetTerminalId(string terminalId)
        {
            _terminalId = terminalId;
        }

        public string GetStan()
        {
            return _stan;
        }

        public void SetStan(string stan)
        {
            _stan = stan;
        }

        public string GetRnn()
        {
            return _rnn;
        }

        public void SetRnn(string rnn)
        {
            _rnn = rnn;
        }

        public int GetReceiptNumber()
        {
            return _receiptNumber;
        }

        public void SetReceiptNumber(int receiptNumber)
        {
            _receiptNumber = receiptNumber;
        }

        public string GetPan()
        {
            return _pan;
        }

        public void SetPan(string pan)
        {
            _pan = pan;
        }

        public string GetTime()
        {
            return _time;
        }

        public void SetTime(string time)
        {
            _time = time;
        }

        public string GetRequestBody()
        {
            return _requestBody;
        }

        public void SetRequestBody(string requestBody)
        {
            _requestBody = requestBody;
        }

        public int GetSessionStep()
        {
            return _sessionStep;
        }

        public void SetSessionStep(int sessionStep)
        {
            _sessionStep = sessionStep;
        }

        public ConnectionType GetConnectionType()
        {
            return _connectionType;
        }

        public void SetConnectionType(ConnectionType connectionType)
        {
            _connectionType = connectionType;
        }

        public string GetLastMessage()
        {
            return _lastMessage;
        }

        private void SetLastMessage(string lastMessage)
        {
            _lastMessage = lastMessage;
        }

        /// <summary>
        /// On the LAN path the caller is blocked until the whole exchange ends or times out; the
        /// serial path returns after sending and reports later from events.
        /// </summary>
        public void Connect()
        {
            if (GetConnectionType() == ConnectionType.Lan)
            {
                ipProcess();
                return;
            }
            comProcess();
        }
        
        private void comProcess()
        {
            try
            {
                if (_serialPort == null)
                {
                    // 115200 baud, no parity, 8 data bits, one stop bit, with RTS and DTR off
                    // below.
                    _serialPort = new SerialPort(GetPortName(), 115200, Parity.None, 8, StopBits.One);
                    // Attached only when the port is created, so reopening doesn't add a second
                    // handler.
                    _serialPort.DataReceived += _serialPort_DataReceived;

                    _serialPort.RtsEnable = false;
                    _serialPort.DtrEnable = false;
                    _serialPort.ReadTimeout = 12000;
                }
                else
                {
                    try
                    {
                        // A failed close is ignored so the reopen below still runs.
                        _serialPort.Close();
                    }
                    catch { };
                }
                _serialPort.Open();
                // Clearing both buffers keeps leftover bytes from an earlier exchange out of this
                // reply.
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();

                // Cleared before writing, since DataReceived may fire as soon as the terminal
                // answers.
                _response = "";

                string req = GenerateRequest(GetTransactionType());

                // ASCII encoding turns any non-ASCII character in the fields into '?'.
                byte[] _requestBytes = Encoding.ASCII.GetBytes(req);
                _serialPort.Write(_requestBytes, 0, _requestBytes.Length);
                // Only type 2 needs the timer, which watches for the first-stage reply and then
                // sends the second message.
                if (GetTransactionType() == 2)
                    _timer.Start();

            }
            catch (Exception)
            {
                // Any failure while opening or writing shows a fixed table message and closes the
                // port.
                DisplayCallBack(Resources2.StringTable.Lookup(~-355483394 ^ 355859129));
                if (_serialPort != null)
                    _serialPort.Close();
            }
        }

        /// <summary>
        /// This runs on a serial-port worker thread, not the UI thread. Only the chunk read here is
        /// parsed, so a reply split across several events parses as invalid here. Except for type
        /// 2, the port is closed after every event, even one that read nothing.
        /// </summary>
        void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Returns whatever is buffered right now, which may be only part of a reply.
            string buf = _serialPort.ReadExisting();
            if (buf != string.Empty)
            {
                // Appending lets the timer parse the complete reply once all chunks are in.
                _response += buf;
                NovinPosResponse result = ResultParser(buf);
                DisplayCallBack(result.ResponseText);
            }
            // Type 2 keeps the port open so the timer can write the second message on it.
            if (GetTransactionType() != 2)
                _serialPort.Close();

        }
		
		private void ipProcess()
        {
            try
            {
                // Drops any connection left from an earlier call; errors here are ignored.
                if (_clientSocket.Connected)
                {
                    _clientSocket.Disconnect(true);
                    _clientSocket.Close();
                }
            }
            catch { };
            // IPv4 TCP stream socket.
            _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // This runs outside any try, so a host string that isn't an IP address throws out of
            // Connect.
            IPAddress remoteIPAddress = IPAddress.Parse(GetHost());
            IPEndPoint remoteEndPoint = new IPEndPoint(remoteIPAddress, GetPort());
            try
            {
                if (_clientSocket.Connected)
                _clientSocket.Disconnect(false);

                _clientSocket.Connect(remoteEndPoint);
            }
            catch (Exception ex)
            {
                // A connection failure is reported as a fixed table message and ends the call.
                _displayCallBack(Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1440863802));
                return;
            }
            if (GetTransactionType() == 1)
            {

                // Type 1 does one send, then a single Receive of up to 1024 bytes, waiting at most
                // 20 seconds.
                _clientSocket.Blocking = true;
                _clientSocket.SendTimeout = 1000;
                _clientSocket.ReceiveTimeout = 20000;
                string req = GenerateRequest(1);


                byte[] _requestBytes = Encoding.ASCII.GetBytes(req);
                _clientSocket.Send(_requestBytes);

                byte[] _responseBytes = new byte[1024];
                try
                {
                    // Only what this one Receive returns is parsed. A reply split across TCP
                    // segments, or longer than 1024 bytes, is cut short and may then fail to
                    // parse.
                    int receives = _clientSocket.Receive(_responseBytes);

                    // Sized by byte count, which matches the char count for single-byte text.
                    char[] chars = new char[receives];

                    // The reply is decoded as UTF-8 although requests go out as ASCII; for pure
                    // ASCII text the two agree.
                    System.Text.Decoder d = System.Text.Encoding.UTF8.GetDecoder();
                    int charLen = d.GetChars(_responseBytes, 0, receives, chars, 0);

                    _response = new System.String(chars);
                    NovinPosResponse result = ResultParser(_response);
                    DisplayCallBack(result.ResponseText);
                }
                catch (SocketException se)
                {
                    // This includes the receive timeout: the error text is shown in a message box
                    // and the socket is closed.
                    MessageBox.Show(se.Message);                    
                    _clientSocket.Close();
                    return;
                }


            }
            else if (GetTransactionType() == 2)
            {
                // Type 2 over TCP runs both stages inline on this one connection.
                _clientSocket.Blocking = true;
                _clientSocket.SendTimeout = 5000;
                _clientSocket.ReceiveTimeout = 20000;

                // The first stage is the short message carrying the request body and session step.
                string requestA5 = GenerateRequest(2);
                byte[] _Requestabyte = Encoding.ASCII.GetBytes(requestA5);
                try
                {
                _clientSocket.Send(_Requestabyte);


                // The full second-stage message is built here but sent only after the first reply
                // passes the check below.
                string requestA7 = GenerateRequest(1);
                _Requestabyte = Encoding.ASCII.GetBytes(requestA7);


                byte[] _responseBytes = new byte[1024];
                int receives = _clientSocket.Receive(_responseBytes);
                char[] chars = new char[receives];
                System.Text.Decoder d = System.Text.Encoding.UTF8.GetDecoder();
                int charLen = d.GetChars(_responseBytes, 0, receives, chars, 0);
                string response = new System.String(chars);
                NovinPosResponse result = ResultParser(response);
                // An unparsable first reply or response code 99 ends the session: the raw text is
                // shown and the socket is closed.
                if(!result.Valid || result.ResponseCode == 99)
                {
                    MessageBox.Show(response);
                    if (_clientSocket.Connected)
                    {
                        _clientSocket.Disconnect(false);
                        _clientSocket.Close();
                    }
                    return;
                    
                }
                // The second stage is sent on the same connection.
                _clientSocket.Send(_Requestabyte);

                // Reuses the buffer and decoder; only the second reply reaches the handlers.
                receives = _clientSocket.Receive(_responseBytes);

                chars = new char[receives];

                charLen = d.GetChars(_responseBytes, 0, receives, chars, 0);

                _response = new System.String(chars);
                result = ResultParser(_response);
                DisplayCallBack(result.ResponseText);
                }
                catch (SocketException se)
                {
                    MessageBox.Show(se.Message);
                    _clientSocket.Close();
                    return;
                }


            }
            // Reached after a completed type 1 or type 2 exchange, and by any other type, which
            // connects and sends nothing.
            if (_clientSocket.Connected)
            {
                _clientSocket.Disconnect(false);
                _clientSocket.Close();
            }

        }

        /// <summary>
        /// Type 2 builds a short message: the request body with its length prefix, then the session
        /// step. Any other type builds the full field list. Every field goes out as its length
        /// followed by its text. A null Amount throws here; the other fields start empty.
        /// </summary>
        private string GenerateRequest(int type)
        {
            if (type == 2)
            {
                // LAN and serial differ only in the table strings around the length and the step;
                // the body and step values are the same.
                if (GetConnectionType() == ConnectionType.Lan)
                    return Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032373811) + GetRequestBody().Length.ToString(Resources2.StringTable.Lookup(100863754 ^ 100800202)) + GetRequestBody() + Resources2.StringTable.Lookup(1205282887 << 6 ^ -171243432) + GetSessionStep().ToString();

                return Resources2.StringTable.Lookup(896373834 ^ 896029214) + GetRequestBody().Length.ToString(Resources2.StringTable.Lookup(-1278185686 ^ -1278118166)) + GetRequestBody() + Resources2.StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304730196) + GetSessionStep().ToString();
            }
            // Field order is transaction type, terminal id, amount, stan, rnn, receipt number,
            // pan, time, request body, session step. The three numeric fields get a fixed table
            // literal in front instead of a computed length, and every length and number is
            // formatted with a table format string.
            return Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976162606) + GetTransactionType().ToString(Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080459702)) +
                       GetTerminalId().Length.ToString(Resources2.StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859214009)) + GetTerminalId() +
                       Amount.Length.ToString(Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011235650)) + Amount +
                       GetStan().Length.ToString(Resources2.StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -3161153)) + GetStan() +
                       GetRnn().Length.ToString(Resources2.StringTable.Lookup(1147614120 ^ 1147546216)) + GetRnn() +
                       Resources2.StringTable.Lookup(1978091090 ^ 1978031930) + GetReceiptNumber().ToString(Resources2.StringTable.Lookup(unchecked(-(-1396360715)) ^ 1396432843)) +
                       GetPan().Length.ToString(Resources2.StringTable.Lookup(1511300783 ^ 1511360367)) + GetPan() +
                       GetTime().Length.ToString(Resources2.StringTable.Lookup(1978091090 ^ 1978032018)) + GetTime() +
                       GetRequestBody().Length.ToString(Resources2.StringTable.Lookup(1482816939 << 5 ^ 205434016)) + GetRequestBody() +
                       Resources2.StringTable.Lookup(1783396402 ^ 1783456170) + GetSessionStep().ToString(Resources2.StringTable.Lookup(964503126 ^ 964505352));
        }

        /// <summary>
        /// Reads a fixed 7-character header, then eight fields, each a 2-digit length followed by
        /// that many characters: terminal id, stan, rnn, batch number, response type, response
        /// code, pan, time. For example, after the header, "08" plus eight terminal id characters
        /// moves start from 7 to 9 to 17. Anything after time is ignored.
        /// </summary>
        private NovinPosResponse ResultParser(string response)
        {
            NovinPosResponse result = new NovinPosResponse();
            int len;
            int start = 0;
            try
            {
                // A header mismatch returns the default struct: Valid false, strings null, codes
                // 0.
                if (response.Substring(0, 7) != Resources2.StringTable.Lookup(-849624218 << 6 ^ 1458904926))
                {
                    result.Valid = false;
                    return result;
                }
                start += 7;
                // ushort.Parse rejects signs and non-digits, which lands in the catch.
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                result.TerminalId = response.Substring(start, len);
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                result.Stan = response.Substring(start, len);
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                result.Rnn = response.Substring(start, len);
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                result.BatchNumber = response.Substring(start, len);
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                // An empty response type or code stays 0, which ResponseText treats as the default
                // case.
                if (len > 0)
                    result.ResponseType = int.Parse(response.Substring(start, len));
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                if (len > 0)
                    result.ResponseCode = int.Parse(response.Substring(start, len));
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                result.Pan = response.Substring(start, len);
                start += len;
                len = ushort.Parse(response.Substring(start, 2));
                start += 2;
                result.Time = response.Substring(start, len);
                start += len;
                result.Valid = true;

            }
            catch
            {
                // Short input, a bad length or a null string all end here; fields read before the
                // failure stay filled, but Valid is false.
                result.Valid = false;
            }
            return result;

        }

        private void DisplayCallBack(string _msg)
        {
            // With no handler registered, the message is dropped.
            if (_displayCallBack == null)
                return;
            _displayCallBack(_msg);
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Runs every second on the UI thread, while DataReceived may still be appending on its
            // worker thread.
            NovinPosResponse result = ResultParser(_response);

            // An incomplete or unparsable buffer just waits for the next tick.
            if (!result.Valid)
                return;


            // Stopped and cleared before sending, so the second reply accumulates from empty and
            // isn't reprocessed here.
            _timer.Stop();
            _response = "";
            // Code 99 ends the session without the second message.
            if (result.ResponseCode == 99)
            {
                _timer.Stop();
                return;
            }


            
            // The next request is the full type 1 message. It is written to the port that the
            // DataReceived handler keeps open for type 2.
            string request = GenerateRequest(1);
            
            byte[] _Requestbbyte = Encoding.ASCII.GetBytes(request);
            _serialPort.Write(_Requestbbyte, 0, _Requestbbyte.Length);

        }

    }

}
