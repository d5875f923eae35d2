namespace ValdaLor.Localization
{
    /// <summary>
    /// Texts shown for enrolments: the status and credit warnings, and the grid and sort headers.
    /// </summary>
    public static class Terms
    {
        /// <summary>
        /// Follows the number of days left until a class's finish date.
        /// </summary>
        public const string DaysSuffix = " روز تا پایان کلاس";

        /// <summary>
        /// Precedes the last finish date of a time-based enrolment.
        /// </summary>
        public const string ValidThrough = "معتبر تا ";

        /// <summary>
        /// Status texts of an enrolment's credit.
        /// </summary>
        public static class Warnings
        {
            public const string ClassOutOfDate = "مهلت کلاس به پایان رسیده است";
            public const string ClassOver = "اعتبار ثبت نام به پایان رسیده است";
            public const string RemainDay = "باقیمانده: ";
            public const string DaysSuffix = " روز";
            public const string RemainRecord = "جلسات باقیمانده: ";
            public const string RecordSuffix = " جلسه";

            /// <summary>
            /// {0} sessions used, {1} sessions left.
            /// </summary>
            public const string UsedRemain = "جلسات استفاده شده: {0} - باقیمانده: {1}";

            /// <summary>
            /// {0} sessions in all, {1} used, {2} left.
            /// </summary>
            public const string SumUsedRemain = "کل جلسات: {0} - استفاده شده: {1} - باقیمانده: {2}";
        }

        /// <summary>
        /// Column and sort headers of enrolment lists.
        /// </summary>
        public static class GridHeaders
        {
            public const string ID = "کد";
            public const string EditTime = "زمان ویرایش";
            public const string RegTime = "تاریخ ثبت نام";
            public const string ValidityType = "نوع اعتبار";
            public const string TotalTax = "کل مالیات بر ارزش افزوده";
            public const string DisplayOrder = "ترتیب نمایش";
            public const string Sessions = "کل جلسات";
            public const string UsedSessionCount = "جلسات مصرف شده";
            public const string RemainSessionCount = "جلسات باقیمانده";
            public const string ClassName = "نام کلاس";
            public const string LastName = "نام خانوادگی";
            public const string FirstName = "نام";
            public const string Bank = "بانک";
            public const string Score = "نمره";
            public const string PostalCode = "کد پستی";
            public const string Price = "هزینه نهایی";
            public const string BillAmount = "کل هزینه پیش فاکتورها";
            public const string Discount = "کل هزینه تخفیف‌ها";
            public const string LastFinishDate = "تاریخ پایان آخرین دوره";
            public const string LastStartDate = "تاریخ شروع آخرین دوره";
            public const string FirstStartDate = "تاریخ شروع اولین دوره";
            public const string RegShNo = "کد عضویت";
            public const string PPrice = "کد ملی";
            public const string Pos = "سمت";
            public const string Group = "گروه";
        }
    }
}
