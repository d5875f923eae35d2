namespace MiviZo
{
    public static class PrjValue
    {
        /// <summary>
        /// The maker's home page, which the help menu opens.
        /// </summary>
        public const string HomeAddress = "https://vendor.example/";
    }
}
