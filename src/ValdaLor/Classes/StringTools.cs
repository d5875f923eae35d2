namespace ValdaLor.Classes
{
    public static class StringTools
    {
        /// <summary>
        /// Whether the text has no letters outside the Latin (ASCII) range.
        /// </summary>
        public static bool IsEnglishString(string text)
        {
            foreach (char c in text)
            {
                if (c > 127)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
