// Stand-in for System.Data.OleDb (the Jet engine) over SQLite: OleDbConnection.
// The connection string's Data Source names the SQLite file; backslashes are folder separators and
// a relative path is resolved against the current folder when the connection opens, as Jet does.
// The Jet password and every other key are ignored.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private readonly List<OleDbDataReader> openReaders = new List<OleDbDataReader>();
        private string connectionString;
        private SqliteConnection inner;

        public OleDbConnection()
            : this("")
        {
        }

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString ?? "";
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (inner != null)
                {
                    throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
                }
                connectionString = value ?? "";
            }
        }

        public override string Database
        {
            get { return ""; }
        }

        public override string DataSource
        {
            get
            {
                foreach (string part in connectionString.Split(';'))
                {
                    int equals = part.IndexOf('=');
                    if (equals > 0 && string.Equals(part.Substring(0, equals).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(equals + 1).Trim().Trim('"');
                    }
                }
                return "";
            }
        }

        public override string ServerVersion
        {
            // This returns the SQLite library's version string, not the OLE DB provider's as
            // OleDbConnection does; as there, it throws while the connection is closed.
            get { return Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection Inner
        {
            get
            {
                if (inner == null)
                {
                    throw new InvalidOperationException("The connection's current state is closed.");
                }
                return inner;
            }
        }

        public override void Open()
        {
            if (inner != null)
            {
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            }
            string path = Path.GetFullPath(DataSource.Replace('\\', Path.DirectorySeparatorChar));
            // Jet never creates the database file; SQLite would.
            if (!File.Exists(path))
            {
                throw new OleDbException("Could not find file '" + path + "'.", null);
            }
            JetSql.RegisterFunctions();
            SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;DateTimeFormat=ISO8601");
            try
            {
                connection.Open();
            }
            catch (SqliteException e)
            {
                connection.Dispose();
                throw new OleDbException(e.Message, e);
            }
            inner = connection;
        }

        public override void Close()
        {
            if (inner == null)
            {
                return;
            }
            // As with Jet, closing the connection ends any reader still open on it.
            foreach (OleDbDataReader reader in openReaders.ToArray())
            {
                reader.Close();
            }
            inner.Dispose();
            inner = null;
        }

        public new OleDbTransaction BeginTransaction()
        {
            try
            {
                return new OleDbTransaction(this, Inner.BeginTransaction());
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The requested isolation level is dropped and SQLite's default is used, unlike
            // OleDbConnection, which passes the level on to the provider.
            return BeginTransaction();
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand("", this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public override DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, null);
        }

        /// <summary>
        /// "Tables": one row per user table, with the columns TABLE_CATALOG, TABLE_SCHEMA,
        /// TABLE_NAME and TABLE_TYPE ("TABLE"). "DataSourceInformation": what DbCommandBuilder
        /// reads of it, saying parameters are "?" without names, as for Jet.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            // The restriction values are never applied, unlike OleDbConnection, which filters the
            // rows by them; GetSchema with no name is not overridden and so falls to DbConnection,
            // which throws NotSupportedException.
            if (string.Equals(collectionName, DbMetaDataCollectionNames.DataSourceInformation, StringComparison.OrdinalIgnoreCase))
            {
                DataTable information = new DataTable(DbMetaDataCollectionNames.DataSourceInformation);
                information.Columns.Add(DbMetaDataColumnNames.ParameterMarkerFormat, typeof(string));
                information.Columns.Add(DbMetaDataColumnNames.ParameterNameMaxLength, typeof(int));
                information.Columns.Add(DbMetaDataColumnNames.ParameterNamePattern, typeof(string));
                information.Rows.Add("?", 0, DBNull.Value);
                return information;
            }
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");
            }
            DataTable tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_CATALOG", typeof(string));
            tables.Columns.Add("TABLE_SCHEMA", typeof(string));
            tables.Columns.Add("TABLE_NAME", typeof(string));
            tables.Columns.Add("TABLE_TYPE", typeof(string));
            // Views and system tables are left out, whereas the OleDb Tables collection lists them
            // too, each with its own TABLE_TYPE.
            string sql = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name";
            using (SqliteCommand command = new SqliteCommand(sql, Inner))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    tables.Rows.Add(DBNull.Value, DBNull.Value, reader.GetString(0), "TABLE");
                }
            }
            return tables;
        }

        internal void AddReader(OleDbDataReader reader)
        {
            openReaders.Add(reader);
        }

        internal void RemoveReader(OleDbDataReader reader)
        {
            openReaders.Remove(reader);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
