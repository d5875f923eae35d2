namespace ValdaLor.Code
{
    /// <summary>
    /// DisplayInfo.DateLanguage: any value but English (1) shows Persian dates.
    /// </summary>
    public enum DateLanguages
    {
        Persian = 0,
        English = 1
    }
}
