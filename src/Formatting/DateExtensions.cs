using System;
using System.Globalization;

namespace Formatting
{
    /// <summary>
    /// Date formats called as extensions of DateTime, over DateFormatter's Persian-calendar
    /// helpers.
    /// </summary>
    public static class DateExtensions
    {
        private static readonly PersianCalendar Calendar = new PersianCalendar();

        /// <summary>
        /// The Persian date with the month by name: day, month name and year, for example
        /// "15 فروردین 1403".
        /// </summary>
        public static string FormatMMNM(this DateTime date)
        {
            return string.Format("{0} {1} {2}", Calendar.GetDayOfMonth(date), DateFormatter.FormatMonth(DateFormatter.GetMonth(date)), DateFormatter.GetYear(date));
        }

        /// <summary>
        /// The Persian date as yyyy/MM/dd.
        /// </summary>
        public static string KDateToStr(this DateTime date)
        {
            return DateFormatter.Convert(date);
        }
    }
}
