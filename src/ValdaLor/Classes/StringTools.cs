namespace ValdaLor.Classes
{
    /// <summary>
    /// Character checks for the barcode kinds Numeral.BarcodeValid accepts.
    /// </summary>
    public static class StringTools
    {
        private const string Code39Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

        /// <summary>
        /// True when every character is printable ASCII (32 to 126), the set Code 128 B encodes.
        /// </summary>
        public static bool CodeASCII(string text)
        {
            foreach (char c in text)
            {
                if (c < 32 || c > 126)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when every character is one Code 39 encodes: digits, capitals, space and - . $ / + %.
        /// </summary>
        public static bool Code39(string text)
        {
            foreach (char c in text)
            {
                if (Code39Characters.IndexOf(c) < 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the text has no letters outside the Latin (ASCII) range.
        /// </summary>
        public static bool IsEnglishString(string text)
        {
            foreach (char c in text)
            {
                if (c > 127)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
