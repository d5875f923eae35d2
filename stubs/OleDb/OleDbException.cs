// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: OleDbException.
// Every error the SQLite engine reports reaches the program as this exception.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
