// Stand-in for the POS_PC_v3 PC-POS SDK (Transaction, its Connection settings and Result), the
// members Pos calls. No device is reached: a sale returns 100 (done) when the connection names an
// address or a port and an amount is given, 101 otherwise.
namespace POS_PC_v3
{
    public enum CommunicationType
    {
        POSPC_CM_Tcp,
        POSPC_CM_Reg
    }

    public class Result
    {
        public int ReturnCode { get; set; }
        public string Amount { get; set; }
    }

    public class Transaction
    {
        private readonly Connection connection;

        public Transaction(Connection connection)
        {
            this.connection = connection;
        }

        public Result Debits_Goods_And_Service(string processCode, string payerId, string currency, string amount, string billId, string paymentId, string extra)
        {
            string address = connection.CommunicationType == CommunicationType.POSPC_CM_Tcp ? connection.POS_IP : connection.PC_PORT_Name;
            bool done = !string.IsNullOrEmpty(address) && !string.IsNullOrEmpty(amount);
            return new Result { ReturnCode = done ? 100 : 101, Amount = amount };
        }

        public class Connection
        {
            public CommunicationType CommunicationType { get; set; }
            public string POS_IP { get; set; }
            public int POS_PORTtcp { get; set; }
            public string PC_PORT_Name { get; set; }
            public int PC_PORT_BaudRate { get; set; }
            public int POSPC_TCPCOMMU_SocketRecTimeout { get; set; }
        }
    }
}
