// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: OleDbDataReader.
// Values come back as Jet gives them: integers as Int32 (Jet has no 64-bit integer), BIT columns
// as bool, DATETIME columns as DateTime, DOUBLE as double, TEXT as string, NULL as DBNull.Value.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Wraps a SQLite reader: each typed getter except GetBytes, GetChars and GetGuid goes through
    /// GetValue, which turns text with no declared type into a date when it has the stored date
    /// form and narrows 64-bit integers that fit into Int32. The reader registers itself with its
    /// connection when made and unregisters on Close, which also disposes its command and closes
    /// the connection when asked to. SQLite errors from Read and NextResult reach callers as
    /// OleDbException.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        private readonly SqliteCommand command;
        private readonly OleDbConnection connection;
        private readonly bool closeConnection;
        private bool onRow;

        internal OleDbDataReader(SqliteDataReader inner, SqliteCommand command, OleDbConnection connection, bool closeConnection)
        {
            this.inner = inner;
            this.command = command;
            this.connection = connection;
            this.closeConnection = closeConnection;
            connection.AddReader(this);
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public override bool HasRows
        {
            get { return inner.HasRows; }
        }

        public override bool IsClosed
        {
            get { return inner.IsClosed; }
        }

        public override int RecordsAffected
        {
            get { return inner.RecordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool Read()
        {
            try
            {
                return onRow = inner.Read();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        public override bool NextResult()
        {
            try
            {
                return inner.NextResult();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        public override void Close()
        {
            if (inner.IsClosed)
            {
                return;
            }
            inner.Close();
            command.Dispose();
            connection.RemoveReader(this);
            if (closeConnection)
            {
                connection.Close();
            }
        }

        public override object GetValue(int ordinal)
        {
            // As Jet: no value before the first Read or after the last.
            if (!onRow)
            {
                throw new InvalidOperationException("No data exists for the row/column.");
            }
            object value = inner.GetValue(ordinal);
            // Jet gives Min or Max of a Date/Time column as a date; SQLite gives such an expression
            // no declared type, only the stored text.
            DateTime date;
            if (value is string && inner.GetDataTypeName(ordinal) == "" && JetSql.TryParseDate((string)value, out date))
            {
                return date;
            }
            return JetSql.ToJetValue(value);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = inner.GetFieldType(ordinal);
            return type == typeof(long) ? typeof(int) : type;
        }

        public override string GetName(int ordinal)
        {
            return inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            int ordinal = inner.GetOrdinal(name);
            if (ordinal < 0)
            {
                throw new IndexOutOfRangeException(name);
            }
            return ordinal;
        }

        public override string GetDataTypeName(int ordinal)
        {
            return inner.GetDataTypeName(ordinal);
        }

        public override DataTable GetSchemaTable()
        {
            return inner.GetSchemaTable();
        }

        public override bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        public override bool GetBoolean(int ordinal)
        {
            return Convert.ToBoolean(GetValue(ordinal));
        }

        public override byte GetByte(int ordinal)
        {
            return Convert.ToByte(GetValue(ordinal));
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return Convert.ToChar(GetValue(ordinal));
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return (DateTime)GetValue(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(GetValue(ordinal));
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(GetValue(ordinal));
        }

        public override float GetFloat(int ordinal)
        {
            return Convert.ToSingle(GetValue(ordinal));
        }

        public override Guid GetGuid(int ordinal)
        {
            return inner.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return Convert.ToInt16(GetValue(ordinal));
        }

        public override int GetInt32(int ordinal)
        {
            return Convert.ToInt32(GetValue(ordinal));
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(GetValue(ordinal));
        }

        public override string GetString(int ordinal)
        {
            return (string)GetValue(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
    }
}
