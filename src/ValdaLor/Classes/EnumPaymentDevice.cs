namespace ValdaLor.Classes
{
    /// <summary>
    /// Pos.DeviceID: the terminal's maker, numbered as Pos.PosDeviceList.
    /// </summary>
    public enum EnumPaymentDevice
    {
        Toseye = 1,
        Axeste = 2,
        Kish = 3,
        Shaparak = 4,
        EasyPos = 5,
        Saman = 6,
        Mosque = 7
    }
}
