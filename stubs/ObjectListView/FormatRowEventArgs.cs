// Stand-in for ObjectListView's row and list-change event arguments (outside code that no
// registry serves in this form).
using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class FormatRowEventArgs : EventArgs
    {
        public object Model { get; set; }
        public ListViewItem Item { get; set; }
        public int RowIndex { get; set; }
    }

    public class ItemsChangingEventArgs : EventArgs
    {
    }

    public class ItemsChangedEventArgs : EventArgs
    {
    }
}
