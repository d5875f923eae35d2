using System;
using System.Globalization;

namespace ValdaLor.Classes
{
    /// <summary>
    /// Times of day, kept as minutes since midnight, and the lunar (Hijri) date.
    /// </summary>
    public static class Zaman
    {
        private static readonly HijriCalendar Qamari = new HijriCalendar();
        private static readonly string[] QamariMonths = { "محرم", "صفر", "ربیع‌الاول", "ربیع‌الثانی", "جمادی‌الاول", "جمادی‌الثانی", "رجب", "شعبان", "رمضان", "شوال", "ذی‌القعده", "ذی‌الحجه" };
        private static readonly string[] QamariDays = { "الأحد", "الاثنین", "الثلاثاء", "الأربعاء", "الخمیس", "الجمعة", "السبت" };

        /// <summary>
        /// The minutes as HH:mm, e.g. 485 is 08:05.
        /// </summary>
        public static string GetTime(this int minutes)
        {
            return string.Format("{0:00}:{1:00}", minutes / 60, minutes % 60);
        }

        /// <summary>
        /// The day of the week in Arabic.
        /// </summary>
        public static string GetQamariDay(DateTime date)
        {
            return QamariDays[(int)date.DayOfWeek];
        }

        /// <summary>
        /// The lunar date as day, month name and year, e.g. "1 رمضان 1447".
        /// </summary>
        public static string GetLongQamariDate(DateTime date)
        {
            return Qamari.GetDayOfMonth(date) + " " + QamariMonths[Qamari.GetMonth(date) - 1] + " " + Qamari.GetYear(date);
        }
    }
}
