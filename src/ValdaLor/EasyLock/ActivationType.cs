namespace ValdaLor.EasyLock
{
    /// <summary>
    /// What an activation code is asked for: Extension lengthens the licence in force.
    /// </summary>
    public enum ActivationType
    {
        Extension
    }
}
