namespace ValdaLor.Code
{
    /// <summary>
    /// The SMS template of one section, by its tokens and by numbered places, and whether its
    /// messages go out without asking.
    /// </summary>
    public class SMSSection
    {
        public int ID { get; set; }
        public string Text { get; set; }
        public string NumberedText { get; set; }
        public bool AutoSend { get; set; }

        public SMSSection(int id, string text, string numberedText)
        {
            ID = id;
            Text = text;
            NumberedText = numberedText;
        }
    }
}
