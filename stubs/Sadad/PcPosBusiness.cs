// Stand-in for the Sadad.PcPos.Core PC-POS SDK (PcPosBusiness and its result), the members Pos
// calls. No device is reached: the sale's status names the amount and where it went.
namespace Sadad.PcPos.Core
{
    public enum PcPosConnectionType
    {
        Lan,
        Com
    }

    public class PcPosSaleResult
    {
        public string PcPosStatus { get; set; }
    }

    public class PcPosBusiness
    {
        public string Amount { get; set; }
        public PcPosConnectionType ConnectionType { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public string ComPortName { get; set; }

        public PcPosSaleResult SyncSaleTransaction()
        {
            string address = ConnectionType == PcPosConnectionType.Lan ? Ip + ":" + Port : ComPortName;
            return new PcPosSaleResult { PcPosStatus = "sale " + Amount + " done on " + address };
        }
    }
}
