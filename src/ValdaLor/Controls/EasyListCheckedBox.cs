/*
 * Wraps a CheckedListBox with a search TextBox that filters the items by whether their ToString()
 * contains the search text. A HashSet remembers which data objects are ticked, so ticks survive
 * each refill. Fill rebuilds the list from data and restores the ticks from that set. It sets
 * filling so the ItemCheck handler ignores the checks Fill makes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// A checked list with a search box above it: typing narrows the list, ticks are kept,
    /// and with the search box empty CheckedList's indices are those of the data given.
    /// </summary>
    public class EasyListCheckedBox : UserControl
    {
        private object[] data = new object[0];
        /// <summary>
        /// Ticks are keyed by the item objects themselves, so items that are equal share one tick.
        /// </summary>
        private readonly HashSet<object> checkedItems = new HashSet<object>();
        private bool filling;

        public EasyListCheckedBox()
        {
            TxtSearch = new TextBox { Dock = DockStyle.Top };
            CheckedList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            // The Fill-docked list is added before the Top-docked search box, so the box docks
            // first and takes the top edge.
            Controls.Add(CheckedList);
            Controls.Add(TxtSearch);
            TxtSearch.TextChanged += (s, e) => Fill();
            CheckedList.ItemCheck += (s, e) =>
            {
                if (filling)
                {
                    return;
                }
                if (e.NewValue == CheckState.Checked)
                {
                    checkedItems.Add(CheckedList.Items[e.Index]);
                }
                else
                {
                    checkedItems.Remove(CheckedList.Items[e.Index]);
                }
            };
        }

        public TextBox TxtSearch { get; private set; }
        public CheckedListBox CheckedList { get; private set; }

        public void SetData(object[] items)
        {
            data = items ?? new object[0];
            // A new data set starts with nothing ticked.
            checkedItems.Clear();
            Fill();
        }

        public void DeselectAll()
        {
            checkedItems.Clear();
            Fill();
        }

        private void Fill()
        {
            filling = true;
            string text = TxtSearch.Text.Trim();
            CheckedList.Items.Clear();
            // Matching is a case-sensitive Contains on each item's ToString() with the trimmed
            // search text.
            foreach (object item in data.Where(x => text == "" || x.ToString().Contains(text)))
            {
                CheckedList.Items.Add(item, checkedItems.Contains(item));
            }
            filling = false;
        }
    }
}
