namespace ValdaLor.Code
{
    /// <summary>
    /// Placeholders an SMS template may hold, replaced by the person's and the class's values
    /// before sending.
    /// </summary>
    public static class SMSToken
    {
        public const string PersonName = "{NAME}";
        public const string FathersName = "{FATHERNAME}";
        public const string StartDate = "{STARTDATE}";
        public const string FinishDate = "{FINISHDATE}";
        public const string Amount = "{TOTAL}";
    }
}
