// Stand-in for Jet's compaction library (JRO, "Microsoft Jet and Replication Objects", a COM
// host component this machine lacks): JetEngine.CompactDatabase writes a compacted copy of the
// database the source connection string names to the file the destination one names, here with
// the SQLite engine (VACUUM INTO). As with Jet, the destination must not exist yet.
using System;
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string source = Path.GetFullPath(new OleDbConnection(SourceConnection).DataSource.Replace('\\', Path.DirectorySeparatorChar));
            string destination = Path.GetFullPath(new OleDbConnection(Destconnection).DataSource.Replace('\\', Path.DirectorySeparatorChar));
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("Could not find file '" + source + "'.", source);
            }
            if (File.Exists(destination))
            {
                throw new IOException("Database '" + destination + "' already exists.");
            }
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + source + ";FailIfMissing=True"))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand("VACUUM INTO @destination", connection))
                {
                    command.Parameters.AddWithValue("@destination", destination);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
