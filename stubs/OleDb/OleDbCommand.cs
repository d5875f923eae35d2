// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: OleDbCommand.
// Each execution builds a SQLite command from the Jet text ("@name" placeholders become "?") and
// binds the parameters by position, in the order they were added; their names are ignored.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private string commandText = "";

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? ""; }
        }

        /// <summary>
        /// Never applied here; OleDb passes it to the provider.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;

        /// <summary>
        /// Ignored here: the text always runs as SQL, where OleDb also runs StoredProcedure and
        /// TableDirect commands.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;

        /// <summary>
        /// This and UpdatedRowSource start at their type's zero value here, false and None, where
        /// OleDb defaults them to true and Both.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection { get; set; }

        public new OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public new OleDbTransaction Transaction { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OleDbTransaction)value; }
        }

        public new OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand command = CreateSqliteCommand();
            try
            {
                SqliteDataReader reader = command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                return new OleDbDataReader(reader, command, Connection, (behavior & CommandBehavior.CloseConnection) != 0);
            }
            catch (SqliteException e)
            {
                command.Dispose();
                throw new OleDbException(e.Message, e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw new OleDbException(e.Message, e);
                }
            }
        }

        /// <summary>
        /// The first column of the first row, read as the data reader reads it; null when there is
        /// no row.
        /// </summary>
        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public override void Prepare()
        {
        }

        public override void Cancel()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        private SqliteCommand CreateSqliteCommand()
        {
            // Only a null connection is refused here; OleDb also throws when the connection is
            // closed or has a local transaction this command doesn't carry.
            if (Connection == null)
            {
                throw new InvalidOperationException("Connection property has not been initialized.");
            }
            SqliteCommand command = new SqliteCommand(JetSql.RewritePlaceholders(CommandText), Connection.Inner);
            foreach (OleDbParameter parameter in parameters)
            {
                SqliteParameter value = new SqliteParameter();
                value.Value = JetSql.ToSqliteValue(parameter.Value);
                command.Parameters.Add(value);
            }
            return command;
        }
    }
}
