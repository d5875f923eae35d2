using System;
using System.Globalization;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// A text box that takes only a number: digits, a decimal point when HasDecimal is set and a
    /// leading minus when AcceptNegative is set.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool AcceptNegative { get; set; }
        public bool HasDecimal { get; set; }
        public string Format { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool ok = char.IsControl(c) || char.IsDigit(c)
                || (HasDecimal && c == '.' && !Text.Contains("."))
                || (AcceptNegative && c == '-' && SelectionStart == 0 && !Text.Contains("-"));
            e.Handled = !ok;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// The number typed; an empty or unreadable box counts as 0.
        /// </summary>
        public double GetValue()
        {
            double value;
            return double.TryParse(Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
