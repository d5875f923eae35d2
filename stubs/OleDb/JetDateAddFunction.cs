// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: Jet's DateAdd(interval, number,
// date), the date moved by a number of years ("yyyy"), quarters ("q"), months ("m"), weeks ("ww"),
// days ("d", "y", "w"), hours ("h"), minutes ("n") or seconds ("s"), in the text form dates are
// stored in.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    [SqliteFunction(Name = "DateAdd", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal sealed class JetDateAddFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull)
            {
                return DBNull.Value;
            }
            int number = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
            DateTime date = args[2] is DateTime ? (DateTime)args[2] : DateTime.Parse(args[2].ToString(), CultureInfo.InvariantCulture);
            switch (args[0].ToString().ToLowerInvariant())
            {
                case "yyyy": date = date.AddYears(number); break;
                case "q": date = date.AddMonths(3 * number); break;
                case "m": date = date.AddMonths(number); break;
                case "ww": date = date.AddDays(7 * number); break;
                case "d":
                case "y":
                case "w": date = date.AddDays(number); break;
                case "h": date = date.AddHours(number); break;
                case "n": date = date.AddMinutes(number); break;
                case "s": date = date.AddSeconds(number); break;
                default: throw new ArgumentException("Invalid procedure call or argument: DateAdd('" + args[0] + "')");
            }
            return JetSql.FormatDate(date);
        }
    }
}
