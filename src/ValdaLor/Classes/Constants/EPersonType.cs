namespace ValdaLor.Classes.Constants
{
    /// <summary>
    /// The kinds of person; the member names are what Person.Type holds.
    /// </summary>
    public enum EPersonType
    {
        Owner,
        OwnerRenter,
        Renter,
        General,
        Corporation
    }
}
