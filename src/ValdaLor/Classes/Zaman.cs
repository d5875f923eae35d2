namespace ValdaLor.Classes
{
    /// <summary>
    /// Times of day, kept as minutes since midnight.
    /// </summary>
    public static class Zaman
    {
        /// <summary>
        /// The minutes as HH:mm, e.g. 485 is 08:05.
        /// </summary>
        public static string GetTime(this int minutes)
        {
            return string.Format("{0:00}:{1:00}", minutes / 60, minutes % 60);
        }
    }
}
