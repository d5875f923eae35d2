// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: OleDbDataAdapter.
// Fill and Update come from DbDataAdapter; RowUpdating lets OleDbCommandBuilder supply commands.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public event EventHandler<RowUpdatingEventArgs> RowUpdating;

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            RowUpdating?.Invoke(this, value);
        }
    }
}
