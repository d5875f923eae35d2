// Stand-in for a card terminal on the network, the device PaymentTerminal, PosTerminal and Pos's
// Saman JSON route talk to: it listens on a port of this machine and answers each request in the
// framing its driver reads. The field tags and headers are hidden in the source, so it reads no
// request's meaning: it keeps the bytes it got and answers with a reply of the right shape,
// carrying ResultCode. Started by the tests, or on its own by Run/ (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LoopbackTerminal
{
    public enum TerminalFraming
    {
        /// <summary>4-digit length, then the message; the reply is one write under 500 bytes.</summary>
        PaymentTerminal,
        /// <summary>One request per write; the reply is a 7-character header and 8 fields of 2-digit length.</summary>
        PosTerminal,
        /// <summary>A JSON object; the reply is {"ResponseCode":"..."}.</summary>
        Json
    }

    public class Terminal : IDisposable
    {
        /// <summary>The tag App.Terminal.Response reads the result code under.</summary>
        public const string ResultTag = "RS";

        private readonly TcpListener listener;
        private readonly List<byte[]> requests = new List<byte[]>();
        private int connections;

        public readonly TerminalFraming Framing;
        public string ResultCode;

        public Terminal(TerminalFraming framing, int port)
        {
            Framing = framing;
            ResultCode = framing == TerminalFraming.Json ? "100" : "00";
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public int Connections
        {
            get { lock (requests) return connections; }
        }

        public byte[][] Requests
        {
            get { lock (requests) return requests.ToArray(); }
        }

        public event Action<byte[]> RequestReceived;

        public void Dispose()
        {
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (requests) connections++;
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] request;
                    while ((request = ReadRequest(stream)) != null)
                    {
                        lock (requests) requests.Add(request);
                        RequestReceived?.Invoke(request);
                        byte[] reply = Encoding.ASCII.GetBytes(Reply(Encoding.ASCII.GetString(request)));
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private byte[] ReadRequest(NetworkStream stream)
        {
            if (Framing == TerminalFraming.PaymentTerminal)
            {
                byte[] prefix = ReadExactly(stream, 4);
                int length;
                if (prefix == null || !int.TryParse(Encoding.ASCII.GetString(prefix), out length))
                    return null;
                byte[] message = ReadExactly(stream, length);
                if (message == null)
                    return null;
                byte[] frame = new byte[4 + length];
                prefix.CopyTo(frame, 0);
                message.CopyTo(frame, 4);
                return frame;
            }
            byte[] buffer = new byte[4096];
            int read = stream.Read(buffer, 0, buffer.Length);
            if (read <= 0)
                return null;
            Array.Resize(ref buffer, read);
            return buffer;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                    return null;
                done += read;
            }
            return buffer;
        }

        private string Reply(string request)
        {
            switch (Framing)
            {
                case TerminalFraming.PaymentTerminal:
                    // The request's own 2-character header, the body length, then one field.
                    string body = ResultTag + Length(ResultCode, 3) + ResultCode;
                    string message = request.Substring(4, Math.Min(2, request.Length - 4)).PadLeft(2, ' ') + body.Length.ToString("000") + body;
                    return message.Length.ToString("0000") + message;
                case TerminalFraming.PosTerminal:
                    // The request's first 7 characters as the header; terminal id, STAN, RNN,
                    // batch, response type, response code, PAN and time.
                    string reply = request.PadRight(7).Substring(0, 7);
                    foreach (string field in new[] { "", "000001", "000000000001", "1", "1", ResultCode, "", DateTime.Now.ToString("HHmmss") })
                        reply += Length(field, 2) + field;
                    return reply;
                default:
                    return "{\"ResponseCode\":\"" + ResultCode + "\"}";
            }
        }

        private static string Length(string value, int digits)
        {
            return value.Length.ToString().PadLeft(digits, '0');
        }
    }
}
