namespace ValdaLor.Classes
{
    /// <summary>
    /// The currency name the lists and labels show in place of "ریال".
    /// </summary>
    public static class CurrencyLabel
    {
        public static string Currency { get; set; } = "ریال";
    }
}
