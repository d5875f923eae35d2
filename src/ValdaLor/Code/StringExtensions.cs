using System.Globalization;

namespace ValdaLor.Code
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when the cell text reads as a number in the program's culture.
        /// </summary>
        public static bool IsNumber(this string text)
        {
            return !double.IsNaN(GetExcellNumber(text));
        }

        /// <summary>
        /// The cell text as a number: Persian digits made Latin, group separators allowed; NaN
        /// when it is no number.
        /// </summary>
        public static double GetExcellNumber(this string text)
        {
            double d;
            string s = Formatting.DateFormatter.ReplaceNumbers(text).Trim();
            return double.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : double.NaN;
        }
    }
}
