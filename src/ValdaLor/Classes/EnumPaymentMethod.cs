namespace ValdaLor.Classes
{
    /// <summary>
    /// Pos.MethodID, 1-based in the order of Pos.MethodList. 0 means not set.
    /// </summary>
    public enum EnumPaymentMethod
    {
        Native = 1,
        _3RDParty = 2,
        Other = 3
    }
}
