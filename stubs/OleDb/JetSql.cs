// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: the Jet ways the SQL text,
// parameter values and dates are carried over to SQLite.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private static readonly object FunctionsLock = new object();
        private static bool functionsRegistered;

        /// <summary>
        /// Jet's own functions that SQLite lacks, registered once for every connection opened after.
        /// </summary>
        public static void RegisterFunctions()
        {
            lock (FunctionsLock)
            {
                if (!functionsRegistered)
                {
                    SqliteFunction.RegisterFunction(typeof(JetNowFunction));
                    SqliteFunction.RegisterFunction(typeof(JetDateFunction));
                    SqliteFunction.RegisterFunction(typeof(JetDateAddFunction));
                    SqliteFunction.RegisterFunction(typeof(JetNzFunction));
                    SqliteFunction.RegisterFunction(typeof(JetCIntFunction));
                    functionsRegistered = true;
                }
            }
        }

        /// <summary>
        /// The text form dates are stored in: "yyyy-MM-dd HH:mm", with ":ss" added only when the
        /// seconds are not zero (milliseconds are dropped). Literals written as 'yyyy-MM-dd HH:mm'
        /// compare equal to the same moment bound as a parameter, and the texts sort in time order.
        /// </summary>
        public static string FormatDate(DateTime value)
        {
            string format = value.Second == 0 ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd HH:mm:ss";
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text in exactly the form FormatDate writes, read back as the date it stores.
        /// </summary>
        public static bool TryParseDate(string text, out DateTime value)
        {
            return DateTime.TryParseExact(text, new[] { "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }

        /// <summary>
        /// A parameter value as SQLite should store it: dates as text, Yes/No as 1 or 0, null as NULL.
        /// </summary>
        public static object ToSqliteValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (value is DateTime)
            {
                return FormatDate((DateTime)value);
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            if (value is decimal || value is float)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            if (value is char)
            {
                return value.ToString();
            }
            return value;
        }

        /// <summary>
        /// A value read from SQLite as Jet gives it: Jet has no 64-bit integer, so Int64 becomes Int32.
        /// </summary>
        public static object ToJetValue(object value)
        {
            if (value is long)
            {
                long number = (long)value;
                if (number >= int.MinValue && number <= int.MaxValue)
                {
                    return (int)number;
                }
            }
            return value;
        }

        /// <summary>
        /// Jet binds parameters by position: every "@name" outside string literals and [brackets]
        /// becomes "?", each one taking the next parameter in the order they were added. Jet's "&"
        /// joins texts: it becomes SQLite's "||". Jet's "DELETE * FROM" becomes "DELETE FROM".
        /// </summary>
        public static string RewritePlaceholders(string text)
        {
            if (text == null)
            {
                return "";
            }
            text = Regex.Replace(text, @"^\s*delete\s+\*\s+from\b", "DELETE FROM", RegexOptions.IgnoreCase);
            StringBuilder sql = new StringBuilder(text.Length);
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    int end = text.IndexOf(close, i + 1);
                    if (end < 0)
                    {
                        end = text.Length - 1;
                    }
                    sql.Append(text, i, end - i + 1);
                    i = end + 1;
                }
                else if (c == '@' && i + 1 < text.Length && IsNameChar(text[i + 1]))
                {
                    i++;
                    while (i < text.Length && IsNameChar(text[i]))
                    {
                        i++;
                    }
                    sql.Append('?');
                }
                else if (c == '&')
                {
                    // Jet's string concatenation.
                    sql.Append("||");
                    i++;
                }
                else
                {
                    sql.Append(c);
                    i++;
                }
            }
            return sql.ToString();
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
