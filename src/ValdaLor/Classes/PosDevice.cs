namespace ValdaLor.Classes
{
    /// <summary>
    /// One entry of Pos.PosDeviceList: the device id stored in Pos.DeviceID and its name.
    /// </summary>
    public class PosDevice
    {
        public int ID;
        public string Name;

        public PosDevice(int id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
