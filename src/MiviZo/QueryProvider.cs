namespace MiviZo
{
    /// <summary>
    /// The condition of the enrolment lists.
    /// </summary>
    public static class QueryProvider
    {
        /// <summary>
        /// Enrolments not marked deleted, within the registration date range that GetDateCmd puts
        /// in place of {date} (or removes when no date is given).
        /// </summary>
        public const string Query = " WHERE PersonClasses.Deleted = False AND {date}";
    }
}
