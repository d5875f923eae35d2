// Stand-in for the PosInterface PC-POS SDK (PCPos, its callback interface and result types), the
// members Pos calls. ListenPos holds the port the SDK listens on for terminal inquiries (a second
// listener on a taken port fails as it would there); a payment is answered on a worker thread
// through the handler's OnTransactionDone.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PosInterface
{
    public interface ITransactionDoneHandler
    {
        void OnFinish(string message);
        void OnPosInquiryRequest(string data, string ip);
        PosInquiryTitleResponseModel OnTitleRequest();
        void OnTransactionDone(TransactionResult result);
    }

    public class PosInquiryTitleResponseModel
    {
        public string Title { get; set; }
        public int MinimumCharacter { get; set; }
        public int MaximumCharacter { get; set; }
    }

    public class TransactionResult
    {
        public string Amount { get; set; }
        public string Address { get; set; }
        public string ResponseCode { get; set; }

        public override string ToString()
        {
            return "ResponseCode=" + ResponseCode + " Amount=" + Amount + " Address=" + Address;
        }
    }

    public class PCPos
    {
        private readonly int port;
        private TcpListener listener;
        private string address;

        public PCPos(int port)
        {
            this.port = port;
        }

        public void ListenPos(ITransactionDoneHandler handler)
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
        }

        public void InitLAN(string ip)
        {
            address = ip;
        }

        public void InitSerial(string portName, int baudRate)
        {
            address = portName;
        }

        public void DoASyncPayment(string amount, string payerId, string description, DateTime time, ITransactionDoneHandler handler)
        {
            TransactionResult result = new TransactionResult
            {
                Amount = amount,
                Address = address,
                ResponseCode = string.IsNullOrEmpty(address) ? "99" : "00"
            };
            new Thread(() => handler.OnTransactionDone(result)).Start();
        }
    }
}
