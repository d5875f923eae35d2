// Stand-in for the SSP1126 PC-POS SDK (SEP's PcPosFactory and its result types), the members Pos
// calls. No device is reached: the factory answers from the settings it was given, returning the
// result and raising PosResultReceived as the SDK does in Synchronous mode.
namespace SSP1126.PcPos.Infrastructure
{
    public enum ResponseLanguage
    {
        Persian,
        English
    }

    public enum AsyncType
    {
        Synchronous,
        Asynchronous
    }

    public class PosResult
    {
        public string ResponseCode { get; set; }
        public string ResponseDescription { get; set; }
        public string Amount { get; set; }
    }
}

namespace SSP1126.PcPos.BaseClasses
{
    using SSP1126.PcPos.Infrastructure;

    public delegate void PosResultReceivedHandler(PosResult result);

    public class PcPosFactory
    {
        private string address;
        private bool initialized;

        public event PosResultReceivedHandler PosResultReceived;

        public void SetLan(string ip)
        {
            address = ip;
        }

        public void SetCom(string com)
        {
            address = com;
        }

        public void Initialization(ResponseLanguage language, int retryCount, AsyncType asyncType)
        {
            initialized = true;
        }

        public PosResult ConnectionTest()
        {
            return Answer(null);
        }

        public PosResult PcStarterPurchase(string amount, string payerId, string billId, string paymentId, string extra1, string extra2, string extra3)
        {
            return Answer(amount);
        }

        private PosResult Answer(string amount)
        {
            PosResult result = new PosResult { Amount = amount };
            if (!initialized || string.IsNullOrEmpty(address))
            {
                result.ResponseCode = "99";
                result.ResponseDescription = "no terminal set";
            }
            else
            {
                result.ResponseCode = "00";
                result.ResponseDescription = amount == null ? "connected to " + address : "purchase " + amount + " approved on " + address;
            }
            PosResultReceived?.Invoke(result);
            return result;
        }
    }
}
