namespace ValdaLor.Classes.Constants
{
    /// <summary>
    /// Invoice-number patterns, by the ID of their row in ClubConfiguration.PatternTable.
    /// </summary>
    public enum FactorPatterns
    {
        Coach = 12,
        Member = 13
    }
}
