/*
 * Keeps fixed texts for the main window as string constants named by a number, plus one computed
 * path. Constants are compiled into the code that uses them, so a changed text takes effect there
 * only once that code is built again. A screen's access is checked by its name, so editing a menu
 * text also changes the name the access check looks up.
 */
using App.Config;

namespace MiviZo
{
    /// <summary>
    /// The main window's texts: the name of each screen its menus open (the title the screen
    /// gets and the name LocalForm.Validation checks the user's access by), the admin-only
    /// message, and where the help file is.
    /// </summary>
    public static class PrjString
    {
        /// <summary>
        /// The numbers mostly step by ten, with a few in between (10135, 20013, 20089). They serve
        /// only as names, and nothing here orders or parses them.
        /// </summary>
        public const string Menu10000 = "درباره برنامه";
        public const string Menu10010 = "مشخصات باشگاه";
        public const string Menu10020 = "تاریخچه نسخه ها";
        public const string Menu10030 = "پشتیبانی";
        public const string Menu10040 = "شرکت سازنده";
        public const string Menu10050 = "راهنمای برنامه";
        public const string Menu10060 = "راهنما";
        public const string Menu10110 = "پشتیبان گیری";
        public const string Menu10120 = "بازیابی";
        public const string Menu10135 = "پاک کردن اطلاعات";
        public const string Menu10140 = "بهینه سازی پایگاه داده";
        public const string Menu10150 = "پشتیبان گیری اینترنتی";
        public const string Menu10160 = "گزارش رویدادها";
        public const string Menu10170 = "گزارش کاربران";
        public const string Menu10190 = "یادآوری ها";
        public const string Menu10250 = "اعضا";
        public const string Menu10260 = "مربیان";
        public const string Menu10270 = "گروه های اعضا";
        public const string Menu10280 = "رشته های ورزشی";
        public const string Menu10290 = "کلاس ها";
        public const string Menu10300 = "بانک ها";
        public const string Menu10310 = "انواع هزینه";
        public const string Menu10320 = "انواع خدمات";
        public const string Menu10330 = "دستگاه های کارتخوان";
        public const string Menu10340 = "کاربران";
        public const string Menu10380 = "تنظیمات";
        public const string Menu20013 = "تنظیمات مشتری";
        public const string Menu20020 = "حضور و غیاب";
        public const string Menu20030 = "ورود سریع";
        public const string Menu20040 = "فرم فعالیت";
        public const string Menu20060 = "پرداخت ها";
        public const string Menu20070 = "دریافت ها";
        public const string Menu20080 = "هزینه ها";
        public const string Menu20089 = "خدمات";
        public const string Menu20090 = "انتقال وجه";
        public const string Menu20100 = "بدهکاران";
        public const string Menu20110 = "بستانکاران";
        public const string Menu20120 = "تعطیلات";

        /// <summary>
        /// A single fixed message, shared by every admin-only screen.
        /// </summary>
        public const string OnlyAdminErr = "این بخش فقط برای مدیر سیستم است";

        /// <summary>
        /// The help file, beside the program.
        /// </summary>
        public static string Path
        {
            // The path is built on each read from the current AppDirectory, so it follows any
            // change to that value. global:: makes System.IO.Path resolve from the root namespace,
            // so it is not taken for this property, which is also named Path.
            get { return global::System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Help.pdf"); }
        }
    }
}
