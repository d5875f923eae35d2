// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: Jet's Date(), today at midnight in
// the text form dates are stored in (it takes the place of SQLite's own date(), which gives UTC).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    [SqliteFunction(Name = "Date", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return JetSql.FormatDate(DateTime.Today);
        }
    }
}
