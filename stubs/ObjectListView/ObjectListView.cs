// Stand-in for ObjectListView's list (BrightIdeasSoftware.ObjectListView, here under the
// maker's namespace as the code names it; outside code that no registry serves in this form):
// a details list view that shows a list of model objects, one row each, its cells taken from
// the columns' aspects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        private List<object> objects = new List<object>();

        public event EventHandler<FormatRowEventArgs> FormatRow;
        public event EventHandler<ItemsChangingEventArgs> ItemsChanging;
        public event EventHandler<ItemsChangedEventArgs> ItemsChanged;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public Color AlternateRowBackColor { get; set; } = Color.Empty;
        public bool UseAlternatingBackColors { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool UseFilterIndicator { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseHotItem { get; set; }

        /// <summary>
        /// Kept as a setting only: the rows are always built from the objects, so the list
        /// view's own virtual mode (which needs a row provider) is never switched on.
        /// </summary>
        public new bool VirtualMode { get; set; }

        public IEnumerable Objects
        {
            get { return objects; }
            set { SetObjects(value); }
        }

        public IList SelectedObjects
        {
            get { return SelectedIndices.Cast<int>().Select(i => objects[i]).ToList(); }
        }

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set
            {
                SelectedIndices.Clear();
                if (value >= 0)
                {
                    SelectedIndices.Add(value);
                }
            }
        }

        public OLVColumn GetColumn(int index)
        {
            return (OLVColumn)Columns[index];
        }

        public void SetObjects(IEnumerable list)
        {
            ItemsChanging?.Invoke(this, new ItemsChangingEventArgs());
            objects = list == null ? new List<object>() : list.Cast<object>().ToList();
            BuildList();
            ItemsChanged?.Invoke(this, new ItemsChangedEventArgs());
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void DeselectAll()
        {
            SelectedIndices.Clear();
        }

        public void RebuildColumns()
        {
            Columns.Clear();
            Columns.AddRange(AllColumns.ToArray());
            BuildList();
        }

        private void BuildList()
        {
            BeginUpdate();
            Items.Clear();
            List<OLVColumn> columns = Columns.Cast<OLVColumn>().ToList();
            for (int i = 0; i < objects.Count; i++)
            {
                object model = objects[i];
                ListViewItem item = new ListViewItem(columns.Count > 0 ? columns[0].GetStringValue(model) : model.ToString()) { Tag = model };
                for (int j = 1; j < columns.Count; j++)
                {
                    item.SubItems.Add(columns[j].GetStringValue(model));
                }
                if (UseAlternatingBackColors && i % 2 == 1)
                {
                    item.BackColor = AlternateRowBackColor;
                }
                Items.Add(item);
                FormatRow?.Invoke(this, new FormatRowEventArgs { Model = model, Item = item, RowIndex = i });
            }
            EndUpdate();
        }
    }
}
