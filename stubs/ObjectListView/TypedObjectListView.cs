// Stand-in for ObjectListView's TypedObjectListView and TypedColumn (outside code that no
// registry serves in this form): typed access to a list's columns and their aspect getters.
namespace ValdaLor.Controls
{
    public delegate object TypedAspectGetterDelegate<T>(T rowObject);

    public class TypedObjectListView<T>
    {
        private readonly ObjectListView listView;

        public TypedObjectListView(ObjectListView listView)
        {
            this.listView = listView;
        }

        /// <summary>
        /// Gives each column with an aspect name a getter that reads that aspect from a T.
        /// </summary>
        public void GenerateAspectGetters()
        {
            foreach (OLVColumn column in listView.AllColumns)
            {
                string name = column.AspectName;
                if (!string.IsNullOrEmpty(name))
                {
                    column.AspectGetter = x => OLVColumn.GetAspect((T)x, name);
                }
            }
        }

        public TypedColumn<T> GetColumn(int index)
        {
            return new TypedColumn<T>(listView.GetColumn(index));
        }
    }

    public class TypedColumn<T>
    {
        private readonly OLVColumn column;

        public TypedColumn(OLVColumn column)
        {
            this.column = column;
        }

        public TypedAspectGetterDelegate<T> AspectGetter
        {
            set { column.AspectGetter = x => value((T)x); }
        }
    }
}
