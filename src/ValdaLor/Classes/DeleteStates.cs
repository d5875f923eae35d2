namespace ValdaLor.Classes
{
    public enum DeleteStates
    {
        OK = 0,
        None = 0,
        Normal = 0,
        Error = 1
    }
}
