namespace ValdaLor.Classes.Constants
{
    /// <summary>
    /// How a receipt came in, stored as a number in the receipt's Type column. As with Pay's
    /// types, 1 takes the system bank 0 and 2 a named bank; 0 is left for "no receipt", the value
    /// Service reads from an empty ReceiveType.
    /// </summary>
    public enum ReceiveTypes
    {
        ByRef = 2,
        Cash = 1
    }
}
