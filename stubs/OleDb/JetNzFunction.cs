// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: Jet's Nz(value, other), the value,
// or the other when the value is Null.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    [SqliteFunction(Name = "Nz", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class JetNzFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[0] == null || args[0] is DBNull ? args[1] : args[0];
        }
    }
}
