namespace Formatting
{
    /// <summary>
    /// The captions of the attendance report's title and totals.
    /// </summary>
    public static class LanguageUtils
    {
        /// <summary>
        /// The spaces at either end belong to each value and are kept as written, so captions
        /// placed side by side stay apart.
        /// </summary>
        public const string FilterTitleStatus = "گزارش ورود و خروج ";
        public const string FilterTitlePerson = "- عضو : ";
        public const string DateFilterFrom = " - از تاریخ : ";
        public const string DateFilterTo = " - تا تاریخ : ";
        public const string FilterHolidaysTotal = "جمع";
        public const string Yes = "بله";
        public const string TotalIn = " در ";
        public const string Workout = " جلسه";
        public const string Count = " روز";
    }
}
