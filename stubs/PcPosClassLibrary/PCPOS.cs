// Stand-in for the PcPosClassLibrary PC-POS SDK (PCPOS and its sale result), the members Pos
// calls. No device is reached: a sale of a positive amount on an open terminal with an address
// succeeds; any other comes back with an error.
namespace PcPosClassLibrary
{
    public class SaleResult
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public long Amount { get; set; }
    }

    public class PCPOS
    {
        private string address;

        public PCPOS(int port, string ip)
        {
            address = ip + ":" + port;
        }

        public PCPOS(string comPortName)
        {
            address = comPortName;
        }

        public SaleResult SyncSale(long amount)
        {
            if (string.IsNullOrEmpty(address))
                return new SaleResult { HasError = true, ErrorMessage = "terminal not open", Amount = amount };
            if (amount <= 0)
                return new SaleResult { HasError = true, ErrorMessage = "invalid amount " + amount, Amount = amount };
            return new SaleResult { Amount = amount };
        }

        public void Close()
        {
            address = null;
        }
    }
}
