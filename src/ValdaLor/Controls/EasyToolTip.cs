/*
 * A ToolTip whose Draw handler paints the text right-to-left and centred, in its own Font and
 * ForeColor. Its Popup handler widens the tip when the text, measured in that font, is wider than
 * the size offered.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// A tool tip drawn in its own font and colours.
    /// </summary>
    public class EasyToolTip : ToolTip
    {
        public EasyToolTip()
        {
            Draw += (s, e) =>
            {
                e.DrawBackground();
                e.DrawBorder();
                TextRenderer.DrawText(e.Graphics, e.ToolTipText, Font, e.Bounds, ForeColor, TextFormatFlags.RightToLeft | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            };
            Popup += (s, e) =>
            {
                Size size = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl) ?? "", Font);
                // Widens the tip only under OwnerDraw, since only then does the Draw handler paint
                // with this Font. The extra 10 and 8 pixels pad the measured text.
                if (OwnerDraw && size.Width > e.ToolTipSize.Width)
                {
                    e.ToolTipSize = new Size(size.Width + 10, size.Height + 8);
                }
            };
        }

        public Font Font { get; set; } = SystemFonts.DefaultFont;
    }
}
