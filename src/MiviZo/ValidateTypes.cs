namespace MiviZo
{
    /// <summary>
    /// How an enrolment's credit runs out: by date, by sessions, or both, for open, limited
    /// and private classes.
    /// </summary>
    public enum ValidateTypes
    {
        PermanentTime,
        PermanentCount,
        LimitedTime,
        LimitedCount,
        PrivateTime,
        PrivateCount
    }
}
