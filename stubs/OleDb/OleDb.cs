// Stand-in for System.Data.OleDb: Mono does not implement OleDb and the Jet provider exists only
// on Windows. It holds only the members that the program calls and hands the SQL to SQLite
// through Mono.Data.Sqlite, so the .mdb files named in the connection strings are SQLite
// databases here (made from src/db/*.sql).
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            var jet = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Jet refuses a missing file, where SQLite would create an empty one.
            Sqlite = new SqliteConnection("Data Source=" + jet["Data Source"] + ";FailIfMissing=True");
        }

        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }
    }

    public class OleDbCommand
    {
        readonly SqliteCommand command;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            command = new SqliteCommand(sql, connection.Sqlite);
            Parameters = new OleDbParameterCollection(command);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(command.ExecuteReader()); }

        public object ExecuteScalar()
        {
            object value = command.ExecuteScalar();
            // Jet's COUNT gives Int32, and the program casts it so; SQLite gives Int64.
            return value is long ? (object)Convert.ToInt32(value) : value;
        }
    }

    public class OleDbParameterCollection
    {
        readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command) { this.command = command; }

        // OLE DB binds ? parameters by position and ignores their names, so the name is dropped.
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public object this[int i] { get { return reader[i]; } }

        public int GetInt32(int i) { return reader.GetInt32(i); }

        public void Close() { reader.Close(); }
    }
}
