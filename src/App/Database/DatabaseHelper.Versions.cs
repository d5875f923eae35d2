namespace App.Database
{
    internal partial class DatabaseHelper
    {
        /// <summary>
        /// The kind of a backup: its value indexes CreateBackupFiles' folder suffixes and log
        /// names, so kinds that share a folder share a value.
        /// </summary>
        public enum BackupFolderKind
        {
            Manual = 0,
            BeforeDelete = 1,
            BeforeDeleteMembers = 1,
            BeforeAmateurReset = 1,
            BeforeFullReset = 1,
            BeforeRestore = 1,
            BeforeUpdate = 1,
            Upgrade = 1,
            Uninstall = 2,
            ExitAll = 3,
            Auto = 4,
            Scheduled = 4,
            Month = 5,
            Sell = 6,
            Factor = 7,
            File = 8,
            Employee = 9,
            LoginSoftware = 10,
            PersonBirthday = 10,
            Eight = 10,
            Db = 10,
            MySql = 10,
            Wage = 14,
            Wage2 = 16,
            Member = 17,
            Ieta = 18
        }

        public static bool IsVersionBelow(string version, string than)
        {
            return IsLowerVersion(version, than);
        }

        public static bool IsOlderVersion(string version, string than)
        {
            return IsLowerVersion(version, than);
        }
    }
}
