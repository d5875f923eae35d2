/*
 * Builds a length-framed text request for a payment terminal from its settable properties, sends
 * it over a serial port or a TCP connection, and passes the reply text to registered handlers.
 * Send runs BuildFields, then BuildRequest, then the serial or TCP send. The reply arrives later
 * on another thread, either through the serial DataReceived event or through a thread that reads
 * the TCP stream. Both paths store the reply in the one shared Response object before calling the
 * handlers. The properties are plain fields read at Send time, so they must be set before each
 * Send.
 */
using ValdaLor.Classes;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace App.Terminal
{
  internal partial class PaymentTerminal
  {
    /// <summary>
    /// Rebuilt from the properties on every Send; its keys come from the string table.
    /// </summary>
    private Dictionary<string, string> fields;
    private SerialPort serialPort;
    private TcpClient tcpConnection;
    /// <summary>
    /// Framed bytes of the latest request, set by Send before either transport writes them.
    /// </summary>
    private byte[] requestBytes;
    private PaymentTerminal.ResponseHandler responseReceived;
    private string amount;
    private string command;
    private string terminalId;
    private string sessionId;
    private string currency;
    private string reference;
    private string description;
    private string service;
    private string operatorCode;
    private string extraParameters;
    private string additionalData;
    private string portName;
    private string hostAddress;
    private int port;
    private PaymentTerminal.ConnectionType connectionType;
    /// <summary>
    /// The request text without its four-digit frame prefix, kept for GetLastRequest.
    /// </summary>
    private string lastRequest;
    /// <summary>
    /// One instance for the object's life; each reply overwrites its RawResponse.
    /// </summary>
    private readonly Response response;

    /// <summary>
    /// Adds a handler without a lock: the combined delegate is swapped in only if the field still
    /// holds the value read, otherwise the loop retries with the newer value, so concurrent adds
    /// are not lost.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void AddResponseReceived(PaymentTerminal.ResponseHandler handler)
    {
      PaymentTerminal.ResponseHandler current = this.responseReceived;
      PaymentTerminal.ResponseHandler expected;
      do
      {
        expected = current;
        PaymentTerminal.ResponseHandler combined = (PaymentTerminal.ResponseHandler) Delegate.Combine((Delegate) expected, (Delegate) handler);
        current = Interlocked.CompareExchange<PaymentTerminal.ResponseHandler>(ref this.responseReceived, combined, expected);
      }
      while (current != expected);
    }

    /// <summary>
    /// Uses the same compare-and-swap loop as AddResponseReceived; Delegate.Remove drops the last
    /// matching occurrence and leaves the list unchanged if the handler was never added.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveResponseReceived(PaymentTerminal.ResponseHandler handler)
    {
      PaymentTerminal.ResponseHandler current = this.responseReceived;
      PaymentTerminal.ResponseHandler expected;
      do
      {
        expected = current;
        PaymentTerminal.ResponseHandler remaining = (PaymentTerminal.ResponseHandler) Delegate.Remove((Delegate) expected, (Delegate) handler);
        current = Interlocked.CompareExchange<PaymentTerminal.ResponseHandler>(ref this.responseReceived, remaining, expected);
      }
      while (current != expected);
    }

    public string Amount
    {
      get
      {
        return this.amount;
      }
      set
      {
        this.amount = value;
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCommand()
    {
      return this.command;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCommand(string value)
    {
      this.command = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetTerminalId()
    {
      return this.terminalId;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetTerminalId(string value)
    {
      this.terminalId = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetSessionId()
    {
      return this.sessionId;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSessionId(string value)
    {
      this.sessionId = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCurrency()
    {
      return this.currency;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCurrency(string value)
    {
      this.currency = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetReference()
    {
      return this.reference;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetReference(string value)
    {
      this.reference = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetDescription()
    {
      return this.description;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetDescription(string value)
    {
      this.description = value;
    }

    public string Service
    {
      get
      {
        return this.service;
      }
      set
      {
        this.service = value;
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetOperatorCode()
    {
      return this.operatorCode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetOperatorCode(string value)
    {
      this.operatorCode = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetExtraParameters()
    {
      return this.extraParameters;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetExtraParameters(string value)
    {
      this.extraParameters = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetAdditionalData()
    {
      return this.additionalData;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetAdditionalData(string value)
    {
      this.additionalData = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetPortName()
    {
      return this.portName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPortName(string value)
    {
      this.portName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetHostAddress()
    {
      return this.hostAddress;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetHostAddress(string value)
    {
      this.hostAddress = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetPort()
    {
      return this.port;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPort(int value)
    {
      this.port = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public PaymentTerminal.ConnectionType GetConnectionType()
    {
      return this.connectionType;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetConnectionType(PaymentTerminal.ConnectionType value)
    {
      this.connectionType = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetLastRequest()
    {
      return this.lastRequest;
    }

    [System.Runtime.CompilerServices.SpecialName]
    private void SetLastRequest(string value)
    {
      this.lastRequest = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public Response GetResponse()
    {
      return this.response;
    }

    /// <summary>
    /// Command and terminal id get defaults from the string table; every other property starts
    /// null, and null fields are left out of the request until set.
    /// </summary>
    public PaymentTerminal()
    {
      this.fields = new Dictionary<string, string>();
      this.response = new Response();
      this.SetCommand(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392490445));
      this.SetTerminalId(Resources2.StringTable.Lookup(-197545311 ^ -197319169));
    }

    private void BuildFields()
    {
      // Clearing first lets Send run again on the same object, since Dictionary.Add throws on a
      // key already present.
      this.fields.Clear();
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (-(1200136604)) ^ -1200449072), this.GetTerminalId());
      this.fields.Add(Resources2.StringTable.Lookup(1205282887 << 6 ^ -170928516), this.Amount);
      this.fields.Add(Resources2.StringTable.Lookup(158355826 ^ 158701238), this.GetCommand());
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (-(1200136604)) ^ -1200449112), this.GetSessionId());
      this.fields.Add(Resources2.StringTable.Lookup(1807523496 ^ 1807309180), this.GetCurrency());
      this.fields.Add(Resources2.StringTable.Lookup(746483386 ^ 746301798), this.GetReference());
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (-(576519863)) ^ -576272723), this.GetDescription());
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (-1318176706 + 828981431) ^ -489490363), this.Service);
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (-697939460 + 2087301265) ^ 1388985697), this.GetOperatorCode());
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (-(1200136604)) ^ -1200449136), "");
      this.fields.Add(Resources2.StringTable.Lookup(unchecked (679281331 + 1639374175) ^ -1976162322), Resources2.StringTable.Lookup(~-573373620 ^ 573371991));
    }

    /// <summary>
    /// Each field is written as a two-character tag, a three-digit length and the value; for
    /// example the value "1500" under a one-character tag "X" becomes " X0041500".
    /// </summary>
    private byte[] BuildRequest()
    {
      string body = "";
      foreach (KeyValuePair<string, string> keyValuePair in this.fields)
      {
        // Null or empty values are skipped, so a field is sent only once its property holds text.
        if (!string.IsNullOrEmpty(keyValuePair.Value))
          body = body + keyValuePair.Key.PadLeft(2, ' ') + keyValuePair.Value.Length.ToString().PadLeft(3, '0') + keyValuePair.Value;
      }
      if (!string.IsNullOrEmpty(this.GetExtraParameters()))
      {
        // The replaced text is written back to the property, so the stored value changes with each
        // Send.
        this.SetExtraParameters(this.GetExtraParameters().Replace(Resources2.StringTable.Lookup(-696113402 - -692575843 ^ -3523943), Resources2.StringTable.Lookup(-(1693002687) ^ -1692996679)));
        foreach (string line in this.GetExtraParameters().Split(new char[1]{ '\n' }))
        {
          string prefix = "";
          string[] pair = line.Split('=');
          // Only lines with exactly one '=' are used: "a=b" passes, while "a=b=c" and a blank line
          // are dropped.
          if (pair.Length == 2)
          {
            // A pair becomes two tagged parts, name then value, each with its own three-digit
            // length; for "ab=xyz" that is a tag, "002ab", a tag, "003xyz". The next line wraps
            // the whole entry under an outer tag with the entry's own length.
            string entry = prefix + Resources2.StringTable.Lookup(~-355483394 ^ 355858181).PadLeft(2, ' ') + pair[0].Length.ToString().PadLeft(3, '0') + pair[0] + Resources2.StringTable.Lookup(unchecked (834309398 + 624135758) ^ 1458298072).PadLeft(2, ' ') + pair[1].Length.ToString().PadLeft(3, '0') + pair[1];
            body = body + Resources2.StringTable.Lookup(-85738764 ^ -85560584).PadLeft(2, ' ') + entry.Length.ToString().PadLeft(3, '0') + entry;
          }
        }
      }
      if (!string.IsNullOrEmpty(this.GetAdditionalData()))
      {
        this.SetAdditionalData(this.GetAdditionalData().Replace(Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -222902643), Resources2.StringTable.Lookup(unchecked (-1318176706 + 828981431) ^ -489208051)));
        foreach (string line in this.GetAdditionalData().Split(new char[1]{ '\n' }))
        {
          string prefix = "";
          string[] pair = line.Split('=');
          if (pair.Length == 2)
          {
            string entry = prefix + Resources2.StringTable.Lookup(-610078298 ^ -609797710).PadLeft(2, ' ') + pair[0].Length.ToString().PadLeft(3, '0') + pair[0] + Resources2.StringTable.Lookup(~-573373620 ^ 573125807).PadLeft(2, ' ') + pair[1].Length.ToString().PadLeft(3, '0') + pair[1];
            // Unlike the extra parameters, each pair here is appended twice, under two outer tags,
            // both times with the same entry and length.
            body = body + Resources2.StringTable.Lookup(-1726218022 ^ -1726363394).PadLeft(2, ' ') + entry.Length.ToString().PadLeft(3, '0') + entry + Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080672456).PadLeft(2, ' ') + entry.Length.ToString().PadLeft(3, '0') + entry;
          }
        }
      }
      int length = body.Length;
      // The body gets a header tag and its three-digit length; PadLeft only pads, so a body of
      // 1000 or more characters yields a four-digit count.
      string message = Resources2.StringTable.Lookup(1209383756 ^ 1209082852).PadLeft(2, ' ') + length.ToString().PadLeft(3, '0') + body;
      Console.WriteLine(message);
      this.SetLastRequest(message);
      // Code page 1256 is single-byte, so the character count in the prefix equals the byte count
      // for characters it can encode.
      Encoding encoding = Encoding.GetEncoding(1256);
      length = message.Length;
      // The outer frame counts the message characters in four digits: a 37-character message is
      // sent as "0037" followed by the message. The serial reader expects the reply to be framed
      // the same way.
      string framed = length.ToString().PadLeft(4, '0') + message;
      return encoding.GetBytes(framed);
    }

    /// <summary>
    /// Fields must be built before the request bytes. Any connection type other than Tcp falls
    /// through to the serial path. A connection or write that fails throws to the caller, as no
    /// reply will come.
    /// </summary>
    public void Send()
    {
      this.BuildFields();
      this.requestBytes = this.BuildRequest();
      if (this.GetConnectionType() == PaymentTerminal.ConnectionType.Tcp)
        this.SendTcp();
      else
        this.SendSerial();
    }

    private void SendSerial()
    {
      try
      {
        if (this.serialPort == null)
        {
          // The port and its DataReceived handler are set up only once and reused afterward, so a
          // port name changed after the first Send is not picked up.
          this.serialPort = new SerialPort(this.GetPortName(), 19200, Parity.None, 8, StopBits.One);
          this.serialPort.DataReceived += new SerialDataReceivedEventHandler(this.OnSerialDataReceived);
          this.serialPort.RtsEnable = false;
          this.serialPort.DtrEnable = false;
          this.serialPort.ReadTimeout = 12000;
        }
        else
          this.serialPort.Close();
        // An existing port was closed just above and is opened again here, so each request starts
        // on a freshly opened port at 19200 baud, 8 data bits, no parity and one stop bit.
        this.serialPort.Open();
        // Stale bytes are dropped so that leftover input is not read as the start of this reply.
        this.serialPort.DiscardInBuffer();
        this.serialPort.DiscardOutBuffer();
        this.serialPort.Write(this.requestBytes, 0, this.requestBytes.Length);
      }
      catch (Exception ex)
      {
        // On failure the port is closed but the object is kept, and the exception goes on to the
        // caller.
        Console.WriteLine(Resources2.StringTable.Lookup(1511300783 ^ 1511085723) + ex.Message);
        this.serialPort?.Close();
        throw;
      }
    }

    /// <summary>
    /// Runs on the thread SerialPort uses for DataReceived. It loops on ReadExisting until four
    /// characters have arrived, then until the full length is in; a prefix of "0012" makes it wait
    /// for 16 characters. A prefix that is not all digits makes Convert.ToInt32 throw.
    /// </summary>
    private void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
    {
      string received;
      for (received = ""; received.Length < 4; received += this.serialPort.ReadExisting())
        ;
      // The prefix counts the message after it, as BuildRequest writes it.
      int expectedLength = Convert.ToInt32(received.Substring(0, 4));
      while (received.Length < expectedLength + 4)
        received += this.serialPort.ReadExisting();
      Console.WriteLine(Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1173331330) + received);
      // The stored reply keeps its four-digit prefix.
      this.GetResponse().RawResponse = received;
      this.OnResponseReceived(this.GetResponse().RawResponse);
      // The port is closed after the handlers return, so they run while it is still open.
      this.serialPort.Close();
    }

    /// <summary>
    /// Handlers run on the receiving thread, not on the thread that called Send; with none
    /// registered, the reply is only stored.
    /// </summary>
    private void OnResponseReceived(string rawResponse)
    {
      if (this.responseReceived == null)
        return;
      this.responseReceived(rawResponse);
    }

    private void SendTcp()
    {
      // The state object carries this instance and the new stream to the reading thread.
      PaymentTerminal.TcpReadState state = new PaymentTerminal.TcpReadState();
      state.owner = this;
      try
      {
        // Only one connection is kept, and a previous one is closed before connecting again.
        this.tcpConnection?.Close();
        // The constructor connects synchronously, so a host that refuses the connection or cannot
        // be resolved throws here, into the catch.
        this.tcpConnection = new TcpClient(this.GetHostAddress(), this.GetPort());
        state.stream = this.tcpConnection.GetStream();
        state.stream.Write(this.requestBytes, 0, this.requestBytes.Length);
        // The reply is read on a new thread so Send returns right after the write; threads are
        // foreground by default, so this one can keep the process alive while its read blocks.
        new Thread(new ThreadStart(state.ReadResponse)).Start();
      }
      catch (Exception ex)
      {
        Console.WriteLine(Resources2.StringTable.Lookup(1250356520 ^ 1250108764) + ex.Message);
        this.tcpConnection?.Close();
        throw;
      }
    }

    /// <summary>
    /// Only one Read of at most 500 bytes is made. A longer or fragmented reply is cut short.
    /// </summary>
    private void ReadTcpResponse(NetworkStream stream)
    {
      byte[] buffer = new byte[500];
      int read = stream.Read(buffer, 0, 500);
      // ASCII decoding turns any byte above 127 into '?', although the request was encoded with
      // code page 1256.
      this.GetResponse().RawResponse = Encoding.ASCII.GetString(buffer, 0, read);
      this.OnResponseReceived(this.GetResponse().RawResponse);
      // The stream read from, not the field: a Send from the handler may have put a newer
      // connection there.
      stream.Close();
    }

    /// <summary>
    /// Opens a separate connection of the configured type and closes it again, without touching the
    /// connection Send uses; an exception is logged and gives false, as does a connection type that
    /// is neither Tcp nor Serial.
    /// </summary>
    public bool TestConnection()
    {
      try
      {
        if (this.GetConnectionType() == PaymentTerminal.ConnectionType.Tcp)
        {
          TcpClient tcpClient = new TcpClient(this.GetHostAddress(), this.GetPort());
          if (!tcpClient.Connected)
            return false;
          tcpClient.Close();
          return true;
        }
        if (this.GetConnectionType() != PaymentTerminal.ConnectionType.Serial)
          return false;
        SerialPort serialPort = new SerialPort(this.GetPortName(), 19200, Parity.None, 8, StopBits.One);
        serialPort.Open();
        if (!serialPort.IsOpen)
          return false;
        serialPort.Close();
        return true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(Resources2.StringTable.Lookup(-401431549 ^ -401118067) + ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Holds what the reading thread needs: the owning terminal and the stream of the connection
    /// made for this request.
    /// </summary>
    private sealed class TcpReadState
    {
        public PaymentTerminal owner;
        public NetworkStream stream;

        internal void ReadResponse()
        {
          // A later Send closes this connection, and the read blocked on it fails: that request
          // gets no reply.
          try
          {
            this.owner.ReadTcpResponse(this.stream);
          }
          catch (Exception ex) when (ex is System.IO.IOException || ex is ObjectDisposedException)
          {
          }
        }
    }

    /// <summary>
    /// Receives the raw reply text, including any framing the terminal sent.
    /// </summary>
    public delegate void ResponseHandler(string response);
  }
}
