using System.Drawing;

namespace ValdaLor.Controls
{
    /// <summary>
    /// The object list the list forms show, with the row colour for disabled rows and
    /// alternating row colours on.
    /// </summary>
    public class EasyListView : ObjectListView
    {
        public EasyListView()
        {
            GridLines = true;
            MultiSelect = false;
            AlternateRowBackColor = Color.FromArgb(240, 245, 250);
            UseAlternatingBackColors = true;
        }

        public Color DisabledRowBackColor { get; set; } = Color.LightGray;
    }
}
