using System;
using System.Windows.Forms;

namespace ValdaLor.EasyMaskedTextBox
{
    /// <summary>
    /// A time box: the time is typed and shown as HH:mm; GetTime and SetTime give and take it
    /// as minutes after midnight. The editing settings are kept as the designer sets them.
    /// </summary>
    public class EasyTimePicker : TextBox
    {
        public EasyTimePicker()
        {
            Text = "00:00";
        }

        public bool ByDigit { get; set; }
        public bool CaretVisible { get; set; }
        public bool CaretWrapsAround { get; set; }
        public bool ChopRunningText { get; set; }
        public MaskFormat CutCopyMaskFormat { get; set; }
        public bool DeleteKeyShiftsTextLeft { get; set; }
        public bool EscapeKeyRevertsValue { get; set; }
        public bool ImmediateValueChange { get; set; }
        public InsertKeyMode InsertKeyMode { get; set; }
        public bool KeepSelectedIncludesWhitespace { get; set; }
        public bool KeepTokenSelected { get; set; }
        public string Mask { get; set; }
        public int MilliDigitsCount { get; set; }
        public char PromptChar { get; set; }
        public bool ShowClock { get; set; }
        public bool ShowSeconds { get; set; }
        public bool ShowUpDown { get; set; }
        public char[] SplitChars { get; set; }
        public MaskFormat TextMaskFormat { get; set; }
        public bool Use24Hour { get; set; }
        public bool UseMaxValueIfTooLarge { get; set; }
        public bool ValuesCarryOver { get; set; }
        public bool ValuesWrapAround { get; set; }
        public bool ValuesWrapIfNoCarryRoom { get; set; }
        public ValueFixMode ValueTooLargeFixMode { get; set; }
        public ValueFixMode ValueTooSmallFixMode { get; set; }

        public DateTime Value
        {
            get { return DateTime.Today.AddMinutes(GetTime()); }
            set { SetTime(value.Hour * 60 + value.Minute); }
        }

        /// <summary>
        /// The time typed, in minutes after midnight; an unreadable part counts as 0.
        /// </summary>
        public int GetTime()
        {
            string[] parts = Text.Split(':');
            int hour, minute;
            int.TryParse(parts[0].Trim(), out hour);
            int.TryParse(parts.Length > 1 ? parts[1].Trim() : "0", out minute);
            return hour * 60 + minute;
        }

        public void SetTime(int minutes)
        {
            Text = (minutes / 60 % 24).ToString("00") + ":" + (minutes % 60).ToString("00");
        }
    }
}
