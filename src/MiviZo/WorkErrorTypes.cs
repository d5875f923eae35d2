namespace MiviZo
{
    /// <summary>
    /// The mistakes the quick attendance screen can meet; each is a row of WorkSettings.Errors.
    /// </summary>
    public enum WorkErrorTypes
    {
        NotValidPerson = 0,
        ExpireMembership = 1,
        WithoutRegister = 2,
        ExpireRegisters = 3
    }
}
