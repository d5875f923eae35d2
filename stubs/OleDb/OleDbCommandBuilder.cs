// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: OleDbCommandBuilder.
// Builds the INSERT, UPDATE and DELETE commands of an OleDbDataAdapter from its SELECT, with "?"
// placeholders and [bracketed] names, as the Jet builder does.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            DataAdapter = adapter;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "?";
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            OleDbDataAdapter oleDbAdapter = (OleDbDataAdapter)adapter;
            if (adapter == DataAdapter)
            {
                oleDbAdapter.RowUpdating -= HandleRowUpdating;
            }
            else
            {
                oleDbAdapter.RowUpdating += HandleRowUpdating;
            }
        }

        private void HandleRowUpdating(object sender, RowUpdatingEventArgs e)
        {
            RowUpdatingHandler(e);
        }
    }
}
