namespace ValdaLor.Code
{
    /// <summary>
    /// The two currency names DisplayInfo.Currency may hold. Amounts in _1 are a tenth of the
    /// terminal's unit, so Pos multiplies them by 10.
    /// </summary>
    public class CurrencyTable
    {
        public readonly string _1 = "تومان";
        public readonly string _2 = "ریال";
    }
}
