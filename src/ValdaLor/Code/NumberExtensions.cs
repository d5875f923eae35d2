namespace ValdaLor.Code
{
    /// <summary>
    /// Utils' number formats called as extensions of double.
    /// </summary>
    public static class NumberExtensions
    {
        public static string ToNumberString(this double value, bool money)
        {
            return Utils.ToNumberString(value, money);
        }

        public static string ToNumberStringList(this double value, bool money)
        {
            return Utils.ToNumberStringList(value, money);
        }
    }
}
