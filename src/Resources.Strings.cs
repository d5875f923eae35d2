/// <summary>
/// The named texts of the enrolment details (PersonClassDetail) and the five ready-made
/// certificate layouts (Certificate.DefineCerts).
/// </summary>
internal partial class Resources
{
    /// <summary>
    /// Table and column names, SQL fragments, captions and SMS fields of the enrolment details:
    /// table PersonClassDetails, one row a registered period (instalment) of an enrolment in
    /// PersonClasses, with its coach, sessions, dates, prices, receipt and bank.
    /// </summary>
    internal static class Strings
    {
        #region Lists

        /// <summary>
        /// The detail list: one row a detail, with its member, coach, class, receipt and bank. The
        /// joined columns are gathered in the derived table PCD, so that every column the readers
        /// and the sort items name is one plain, unambiguous name. It ends in a condition, so the
        /// filters below are added with AND.
        /// </summary>
        internal const string S_PERSON_CLASSES_DETAIL =
            "SELECT * FROM (SELECT PersonClassDetails.ID, PersonClassDetails.PersonClassID, PersonClasses.MemberID, " +
            "Members.FirstName, Members.LastName, Members.Code, PersonClassDetails.CoachID, Coaches.LastName AS CoachName, " +
            "PersonClasses.ClassID, Classes.Name AS ClassName, Classes.[Type] AS ClassType, Classes.CreditType, Classes.Sex, Classes.MaxCapacity, " +
            "PersonClassDetails.StartDate, PersonClassDetails.FinishDate, PersonClassDetails.Sessions, PersonClassDetails.Description, " +
            "PersonClassDetails.Price, PersonClassDetails.TaxPrice, PersonClassDetails.DiscountPrice, PersonClassDetails.MainPrice, " +
            "PersonClassDetails.ReceiveID, PersonClassDetails.ReceiveType, Receives.Description AS ReceiveDescription, " +
            "PersonClassDetails.BankID, Banks.BankName, PersonClassDetails.Deleted, PersonClassDetails.RegTime, PersonClassDetails.EditTime, PersonClassDetails.UserID " +
            "FROM (((((PersonClassDetails INNER JOIN PersonClasses ON PersonClasses.ID = PersonClassDetails.PersonClassID) " +
            "INNER JOIN Person AS Members ON Members.ID = PersonClasses.MemberID) " +
            "INNER JOIN Class AS Classes ON Classes.ID = PersonClasses.ClassID) " +
            "LEFT JOIN Person AS Coaches ON Coaches.ID = PersonClassDetails.CoachID) " +
            "LEFT JOIN Receives ON Receives.ReceiveID = PersonClassDetails.ReceiveID) " +
            "LEFT JOIN Banks ON Banks.BankID = PersonClassDetails.BankID) AS PCD WHERE Deleted = False";

        internal const string S_PERSON_CLASS_DETAIL_BY_ID = S_PERSON_CLASSES_DETAIL + " AND ID = ";
        internal const string S_PERSON_CLASS_DETAIL_BY_PCID = S_PERSON_CLASSES_DETAIL + " AND PersonClassID = ";

        internal const string A_AND_CDID_EQUAL = " AND ClassID = {0}";
        internal const string A_AND_PDID_EQUAL = " AND MemberID = {0}";
        internal const string A_AND_CI_IS_NULL = " AND CoachID IS NULL";
        internal const string A_AND_CI_EQUAL = " AND CoachID = {0}";

        /// <summary>
        /// The place of the date range, just before the order. GetDateCmd fills it with the range
        /// on A_WHERE_PD_REG_TIME_BETWEEN, or removes it when no date is given; the order itself,
        /// by start date unless the filter names another, comes from BuildOrderBy.
        /// </summary>
        internal const string A_AND_ORDER_BY_START_DATE = " AND {date}";
        internal const string A_WHERE_PD_REG_TIME_BETWEEN = "RegTime";
        internal const string A_ORDER_BY_PDID_DESC = " ORDER BY ID DESC";

        internal const string A_SELECT_COUNT_ALL_PDS = "SELECT Count(*) FROM PersonClassDetails WHERE PersonClassID = ";

        #endregion

        #region Writes and deletes

        internal const string M_PERSON_CLASS_DETAILS = "PersonClassDetails";

        internal const string R_RECEIVE = "DELETE FROM Receives WHERE ReceiveID = ";
        internal const string R_PERSON_CLASSES_DETAIL = "DELETE FROM PersonClassDetails WHERE ID = ";

        /// <summary>
        /// Removes the predicted (not yet held) sessions of the member's enrolments up to the end of
        /// the deleted period. Parameters, by position: member id, the predicted marker, finish
        /// date.
        /// </summary>
        internal const string D_PERSON_CLASS_DETAIL =
            "DELETE FROM Sessions WHERE PersonClassID IN (SELECT ID FROM PersonClasses WHERE MemberID = @MemberID) " +
            "AND IsPredicted = @IsPredicted AND StartTime <= @FinishDate";
        internal const string PCD_PD_ID = "@MemberID";
        internal const string PCD_FINISH_PARAM = "@IsPredicted";
        internal const string PCD_FAKE = "1";
        internal const string PCD_END_TIME = "@FinishDate";

        #endregion

        #region Columns written

        internal const string PCD_ID = "ID";
        internal const string PCD_P_CLASS_ID = "PersonClassID";
        internal const string PCD_C_ID = "CoachID";
        internal const string PCD_SESSIONS = "Sessions";
        internal const string PCD_START_DATE = "StartDate";
        internal const string PCD_END_DATE = "FinishDate";
        internal const string PCD_PRICE = "Price";
        internal const string PCD_TAX_PRICE = "TaxPrice";
        internal const string PCD_DISCOUNT_PRICE = "DiscountPrice";
        internal const string PCD_MAIN_PRICE = "MainPrice";
        internal const string PCD_DESC = "Description";
        internal const string PCD_RID = "ReceiveID";
        internal const string PCD_RTYPE = "ReceiveType";
        internal const string PCD_BANK_ID = "BankID";
        internal const string PCD_EDIT_TIME = "EditTime";
        internal const string PCD_UID = "UserID";

        #endregion

        #region Columns read

        internal const string PCD_DETAIL_ID = "ID";
        internal const string PCD_P_D_ID = "MemberID";
        internal const string PCD_P_NAME = "FirstName";
        internal const string PCD_P_LAST_NAME = "LastName";
        internal const string PCD_P_IMAGE = "Code";
        internal const string PCD_CG_NAME = "CoachName";
        internal const string PCD_C_D_ID = "ClassID";
        internal const string PCD_C_NAME = "ClassName";
        internal const string PCD_CT_ID = "ClassType";
        internal const string PCD_CT_NAME = "CreditType";
        internal const string PCD_C_SEX = "Sex";
        internal const string PCD_C_MAX_CAPACITY = "MaxCapacity";
        internal const string PCD_P_DATE = "StartDate";
        internal const string PCD_P_FINISH = "FinishDate";
        internal const string PCD_P_SESSIONS = "Sessions";
        internal const string PCD_P_DESC = "Description";
        internal const string PCD_P_PRICE = "Price";
        internal const string PCD_P_TAX_PRICE = "TaxPrice";
        internal const string PCD_P_DISCOUNT_PRICE = "DiscountPrice";
        internal const string PCD_P_MAIN_PRICE = "MainPrice";
        internal const string PCD_R_ID = "ReceiveID";
        internal const string PCD_R_TYPE = "ReceiveType";
        internal const string PCD_R_DESC = "ReceiveDescription";
        internal const string PCD_BANK_NAME = "BankName";
        internal const string PCD_P_DELETED = "Deleted";
        internal const string PCD_P_TIME = "RegTime";
        internal const string PCD_P_ETIME = "EditTime";
        internal const string PCD_U_ID = "UserID";

        #endregion

        #region Sort columns and captions

        internal const string PCD_SORT_FIELD_1 = "RegTime";
        internal const string PCD_SORT_FIELD_3 = "Code";
        internal const string PCD_SORT_FIELD_4 = "FirstName";
        internal const string PCD_SORT_FIELD_5 = "LastName";
        internal const string PCD_SORT_FIELD_6 = "CoachName";
        internal const string PCD_SORT_FIELD_13 = "BankName";
        internal const string PCD_SORT_FIELD_17 = "TaxPrice";

        internal const string PCD_NAME = "تاریخ ثبت نام";
        internal const string PCD_CLASS_NAME = "نام کلاس";
        internal const string PCD_SORT_TITLE_3 = "کد";
        internal const string PCD_SORT_TITLE_4 = "نام";
        internal const string PCD_SORT_TITLE_5 = "نام خانوادگی";
        internal const string PCD_SORT_TITLE_6 = "مربی";
        internal const string PCD_CLASS_TYPE = "نوع کلاس";
        internal const string PCD_CREDIT_TYPE = "نوع اعتبار";
        internal const string PCD_START_DATE_TITLE = "تاریخ شروع";
        internal const string PCD_END_DATE_TITLE = "تاریخ پایان";
        internal const string PCD_SESSIONS_TITLE = "تعداد جلسات";
        internal const string PCD_RECEIVE_TYPE = "نوع دریافت";
        internal const string PCD_SORT_TITLE_13 = "بانک";
        internal const string PCD_DESC_TITLE = "توضیحات";
        internal const string PCD_MAIN_PRICE_TITLE = "هزینه پیش فاکتور";
        internal const string PCD_DISCOUNT_PRICE_TITLE = "تخفیف";
        internal const string PCD_SORT_TITLE_17 = "مالیات بر ارزش افزوده";
        internal const string PCD_PRICE_TITLE = "هزینه نهایی";

        #endregion

        #region Registration SMS

        /// <summary>
        /// The rows of the registration SMS: {0} takes the sex-title expression of
        /// Person.GetSexTitleDB, {1} the detail id. The member's mobile must come back in a column
        /// named Mobile, where the SMS sender looks for it.
        /// </summary>
        internal const string MSG_REGISTER =
            "SELECT {0} AS SexTitle, Members.FirstName, Members.LastName, Members.Tel, Members.Mobile, PersonClasses.ClassID, Members.Code " +
            "FROM (PersonClassDetails INNER JOIN PersonClasses ON PersonClasses.ID = PersonClassDetails.PersonClassID) " +
            "INNER JOIN Person AS Members ON Members.ID = PersonClasses.MemberID WHERE PersonClassDetails.ID = {1}";

        internal const string PD_FIELD_SX = "SexTitle";
        internal const string PD_FIELD_NAME = "FirstName";
        internal const string PD_FIELD_LASTNAME = "LastName";
        internal const string PD_FIELD_PHONE = "Tel";
        internal const string PD_FIELD_MOBILE = "Mobile";
        internal const string PD_FIELD_CID = "ClassID";
        internal const string PD_FIELD_CODE = "Code";

        #endregion
    }

    #region Certificate layouts

    // The five ready-made certificate layouts, packed as Certificate.Encode packs one: 48 tokens,
    // each followed by the separator "|*#" (Utils.SepRow), in this order: class id; background
    // shown, width, height; logo shown, width, x, y; photo shown, width, x, y; signature image
    // shown, width, x, y; club name shown, font, colour R, G, B, x, y; date font, colour R, G, B,
    // date shown, date (empty: none), x, y; number shown, number text, x, y; message font,
    // colour R, G, B; signature text shown, text, x, y; message, width, height, x, y.

    /// <summary>
    /// Landscape A4 on a background image: logo top right, photo top left.
    /// </summary>
    internal const string CertSet1 =
        "0|*#" +
        "True|*#1123|*#794|*#" +
        "True|*#110|*#960|*#40|*#" +
        "True|*#110|*#60|*#40|*#" +
        "True|*#150|*#120|*#620|*#" +
        "True|*#Tahoma, 24pt, style=Bold|*#0|*#51|*#102|*#400|*#60|*#" +
        "Tahoma, 12pt|*#0|*#0|*#0|*#True|*#|*#120|*#560|*#" +
        "True|*#شماره:|*#900|*#560|*#" +
        "Tahoma, 16pt|*#0|*#0|*#0|*#" +
        "True|*#مدیر باشگاه|*#140|*#590|*#" +
        "بدینوسیله گواهی می‌شود نامبرده دوره آموزشی را با موفقیت به پایان رسانده است.|*#800|*#260|*#160|*#250|*#";

    /// <summary>
    /// Portrait A4 on a background image: logo centred at the top, photo under it.
    /// </summary>
    internal const string CertSet2 =
        "0|*#" +
        "True|*#794|*#1123|*#" +
        "True|*#120|*#337|*#40|*#" +
        "True|*#120|*#337|*#230|*#" +
        "True|*#150|*#90|*#930|*#" +
        "True|*#Tahoma, 22pt, style=Bold|*#128|*#0|*#0|*#230|*#180|*#" +
        "Tahoma, 12pt|*#0|*#0|*#0|*#True|*#|*#90|*#880|*#" +
        "True|*#شماره:|*#560|*#880|*#" +
        "Tahoma, 15pt|*#0|*#0|*#0|*#" +
        "True|*#مدیر باشگاه|*#110|*#900|*#" +
        "بدینوسیله گواهی می‌شود نامبرده دوره آموزشی را با موفقیت به پایان رسانده است.|*#620|*#300|*#87|*#420|*#";

    /// <summary>
    /// Landscape A4 on plain paper: no background, logo and photo, only the texts and the
    /// signature image.
    /// </summary>
    internal const string CertSet3 =
        "0|*#" +
        "False|*#1123|*#794|*#" +
        "False|*#110|*#960|*#40|*#" +
        "False|*#110|*#60|*#40|*#" +
        "True|*#150|*#120|*#600|*#" +
        "True|*#Tahoma, 26pt, style=Bold|*#0|*#0|*#0|*#380|*#80|*#" +
        "Tahoma, 12pt|*#0|*#0|*#0|*#True|*#|*#120|*#540|*#" +
        "True|*#شماره:|*#900|*#540|*#" +
        "Tahoma, 16pt|*#0|*#0|*#0|*#" +
        "True|*#مدیر باشگاه|*#140|*#570|*#" +
        "بدینوسیله گواهی می‌شود نامبرده دوره آموزشی را با موفقیت به پایان رسانده است.|*#820|*#240|*#150|*#230|*#";

    /// <summary>
    /// Landscape A4 on a background image with the photo at the right beside the message, and no
    /// number.
    /// </summary>
    internal const string CertSet4 =
        "0|*#" +
        "True|*#1123|*#794|*#" +
        "True|*#100|*#511|*#30|*#" +
        "True|*#130|*#900|*#230|*#" +
        "True|*#150|*#480|*#620|*#" +
        "True|*#Tahoma, 22pt, style=Bold|*#0|*#100|*#0|*#380|*#140|*#" +
        "Tahoma, 12pt, style=Bold|*#0|*#0|*#0|*#True|*#|*#120|*#680|*#" +
        "False|*#شماره:|*#900|*#680|*#" +
        "Tahoma, 16pt|*#0|*#0|*#0|*#" +
        "True|*#مدیر باشگاه|*#490|*#600|*#" +
        "بدینوسیله گواهی می‌شود نامبرده دوره آموزشی را با موفقیت به پایان رسانده است.|*#700|*#280|*#150|*#240|*#";

    /// <summary>
    /// A5 landscape card on a background image: small logo and photo, smaller texts.
    /// </summary>
    internal const string CertSet5 =
        "0|*#" +
        "True|*#794|*#559|*#" +
        "True|*#80|*#680|*#25|*#" +
        "True|*#80|*#35|*#25|*#" +
        "True|*#110|*#80|*#430|*#" +
        "True|*#Tahoma, 18pt, style=Bold|*#0|*#51|*#102|*#270|*#40|*#" +
        "Tahoma, 10pt|*#0|*#0|*#0|*#True|*#|*#80|*#400|*#" +
        "True|*#شماره:|*#620|*#400|*#" +
        "Tahoma, 13pt|*#0|*#0|*#0|*#" +
        "True|*#مدیر باشگاه|*#90|*#410|*#" +
        "بدینوسیله گواهی می‌شود نامبرده دوره آموزشی را با موفقیت به پایان رسانده است.|*#560|*#180|*#115|*#170|*#";

    #endregion
}
