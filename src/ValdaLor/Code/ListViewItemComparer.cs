/*
 * Orders ListView rows by the text of one sub-item column, numerically when both texts parse as
 * doubles and as strings otherwise. UpdateComparer switches the column or flips the direction
 * between sorts.
 */
using System.Collections;
using System.Windows.Forms;

namespace ValdaLor.Code
{
    public class ListViewItemComparer : IComparer
    {
        private int intCol;
        private bool ascending = true;

        public ListViewItemComparer()
        {
            intCol = 0;
        }

        public ListViewItemComparer(int column)
        {
            ascending = true;
            intCol = column;
        }

        /// <summary>
        /// Repeating the column flips direction; a new column restarts ascending. For example,
        /// column 2 ascending, then UpdateComparer(2), sorts descending, and UpdateComparer(3)
        /// sorts ascending again.
        /// </summary>
        public void UpdateComparer(int column)
        {
            if (intCol == column)
            {
                ascending = !ascending;
            }
            else
            {
                ascending = true;
            }
            intCol = column;
        }

        public int Compare(object x, object y)
        {
            // Nulls come first when ascending and last when descending.
            if (x == null && y == null)
            {
                return 0;
            }
            if (x == null)
            {
                if (!ascending) return 1;
                return -1;
            }
            if (y == null)
            {
                if (!ascending) return -1;
                return 1;
            }

            string sx = ((ListViewItem)x).SubItems[intCol].Text;
            string sy = ((ListViewItem)y).SubItems[intCol].Text;
            // A trailing minus is moved to the front as "-". For example, "12-" becomes "-12",
            // which parses as -12.
            if (sx.Length > 0 && sx[sx.Length - 1] == '-') sx = "-" + sx.Remove(sx.Length - 1);
            if (sy.Length > 0 && sy[sy.Length - 1] == '-') sy = "-" + sy.Remove(sy.Length - 1);
            if (double.TryParse(sx, out var dx) && double.TryParse(sy, out var dy))
            {
                int cvalNum = -1;
                if (dx == dy)
                {
                    cvalNum = 0;
                }
                else if (dx > dy)
                {
                    cvalNum = 1;
                }
                if (!ascending) return cvalNum * -1;
                return cvalNum;
            }
            // Either side failing to parse falls back to comparing the unmodified texts, without
            // the minus move.
            int cval = string.Compare(((ListViewItem)x).SubItems[intCol].Text, ((ListViewItem)y).SubItems[intCol].Text);
            if (!ascending) return cval * -1;
            return cval;
        }
    }
}
