using System;
using System.Drawing;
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

        /// <summary>
        /// The small toolbar: each button's image at 16 pixels beside its text, in place of the
        /// large image above it.
        /// </summary>
        public static void SetToolStripImage(ToolStrip toolStrip)
        {
            toolStrip.ImageScalingSize = new Size(16, 16);
            foreach (ToolStripItem item in toolStrip.Items)
            {
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                item.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }

        /// <summary>
        /// Widens or narrows each column of the list to fit both its header and its cells.
        /// </summary>
        public static void ListAutoSizeColumns(ListView list)
        {
            foreach (ColumnHeader column in list.Columns)
            {
                column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                int header = column.Width;
                column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                column.Width = Math.Max(header, column.Width);
            }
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
