using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;

namespace ValdaLor.Classes
{
    /// <summary>
    /// The software font (display settings) applied to forms and labels.
    /// </summary>
    public static class ControlTools
    {
        public static void SetFormFont(Form form)
        {
            form.Font = Utils.DisplayData.SoftwareFont;
        }

        /// <summary>
        /// The smaller size of the chosen software font: the fonts come in small and large pairs
        /// (0-1, 2-3, 4-5, 6-7).
        /// </summary>
        public static Font GetSoftwareFontSmall()
        {
            return Utils.GetSoftwareFont(Utils.DisplayData.SoftwareFontIndex / 2 * 2);
        }
    }
}
