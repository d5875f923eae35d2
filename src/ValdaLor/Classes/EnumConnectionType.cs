namespace ValdaLor.Classes
{
    /// <summary>
    /// Pos.ConType: how the terminal is reached. 0 means not set.
    /// </summary>
    public enum EnumConnectionType
    {
        LAN = 1,
        Serial = 2,
        E_LAN = 3,
        E_Serial = 4
    }
}
