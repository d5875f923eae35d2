namespace ValdaLor.Code
{
    /// <summary>
    /// The language of a printed member card.
    /// </summary>
    public enum Languages
    {
        Persian,
        English
    }
}
