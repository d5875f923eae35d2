using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// One required control being checked: the handler may replace the default check
    /// (PerformDefault = false) and refuse it with a message.
    /// </summary>
    public class ValidateProEventArgs : EventArgs
    {
        public ValidateProEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
        public bool PerformDefault { get; set; } = true;
        public bool ValidateOK { get; set; } = true;
        public string ErrorString { get; set; } = "";
    }
}
