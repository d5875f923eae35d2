// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: Jet's Now(), the current date and
// time in the text form dates are stored in.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetNowFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return JetSql.FormatDate(DateTime.Now);
        }
    }
}
