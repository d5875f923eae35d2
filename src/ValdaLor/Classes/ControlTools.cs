using System.Windows.Forms;
using ValdaLor.Code;

namespace ValdaLor.Classes
{
    /// <summary>
    /// Helpers that set up a form's controls.
    /// </summary>
    public static class ControlTools
    {
        /// <summary>
        /// Gives the form the program's font.
        /// </summary>
        public static void SetFormFont(Form form)
        {
            form.Font = Utils.DisplayData.SoftwareFont;
        }
    }
}
