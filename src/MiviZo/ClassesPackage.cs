namespace MiviZo
{
    /// <summary>
    /// Enrolments read together with their member and class.
    /// </summary>
    public static class ClassesPackage
    {
        /// <summary>
        /// The enrolment query the PersonClass readers use.
        /// </summary>
        public static class ClassPackageQueryProvider
        {
            /// <summary>
            /// Every column of PersonClasses, the member's columns (from Person, named Members) and
            /// the class's (from Class, named Classes) under the names PersonClass reads. It has no
            /// WHERE; the joins are closed in parentheses, so one more join may follow.
            /// </summary>
            public const string QUERY =
                "SELECT PersonClasses.*, Members.LastName, Members.FirstName, Members.NationalCode AS PPrice, Members.Code AS RegShNo, " +
                "Members.Sex, Members.Father, Members.ShSh, Members.Tel, Members.Mobile, Members.Fax, Members.Email, Members.PostalCode, " +
                "Members.Address, Members.[Desc] AS Notes, Classes.Name AS cName, Classes.CreditType AS cbDiscount, Classes.[Type] AS ClassType, " +
                "Classes.StartDate AS cStartDate, Classes.FinishDate AS cFinishDate, Classes.Sessions AS cSessions " +
                "FROM ((PersonClasses INNER JOIN Person AS Members ON Members.ID = PersonClasses.MemberID) " +
                "INNER JOIN Class AS Classes ON Classes.ID = PersonClasses.ClassID)";
        }
    }
}
