namespace MiviZo
{
    /// <summary>
    /// Where the attendance screen's settings are kept.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The alarm flags, "PlayOk#e00#e01#...", in the settings row 140 of ItemsInformation.
        /// </summary>
        public const string WorkSettings = "SELECT ItemName FROM ItemsInformation WHERE ItemID = 140";
    }
}
