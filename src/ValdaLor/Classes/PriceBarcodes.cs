namespace ValdaLor.Classes
{
    /// <summary>
    /// How a scale's price barcode is read: whether it is on, the product it stands for, the
    /// amount, and the digit counts of its prefix, value and suffix.
    /// </summary>
    public static class PriceBarcodes
    {
        public static bool PriceBarcodeEnable { get; set; }
        public static int ProductID { get; set; }
        public static double ProductAmount { get; set; }
        public static int BarcodePreCount { get; set; }
        public static int BarcodeCount { get; set; }
        public static int BarcodePostCount { get; set; }
    }
}
