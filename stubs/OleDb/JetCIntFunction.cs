// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: Jet's CInt(value), the value as an
// Integer (16 bits), rounded half to even; Null stays Null.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    [SqliteFunction(Name = "CInt", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCIntFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            double value = Convert.ToDouble(args[0], CultureInfo.InvariantCulture);
            return (long)checked((short)Math.Round(value, MidpointRounding.ToEven));
        }
    }
}
