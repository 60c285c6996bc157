// Stand-in for Mono.Data.Sqlite (the SQLite ADO.NET provider Unity ships), handing on to Microsoft.Data.Sqlite.
// A reader holds the rows it read, so the statement is finished when ExecuteReader returns.
using System;
using System.Collections.Generic;
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection
    {
        internal Ms.SqliteConnection conn;

        // Mono's form is "URI=file:<path>"; Microsoft's is "Data Source=<path>".
        public SqliteConnection(string connectionString)
        {
            // Only the URI=file: form is rewritten; a string already in Data Source= form, which
            // Mono accepts, gets the prefix twice.
            conn = new Ms.SqliteConnection("Data Source=" + connectionString.Replace("URI=file:", ""));
        }

        public void Open() { conn.Open(); }
        public void Close() { conn.Close(); }
        public SqliteCommand CreateCommand() { return new SqliteCommand(conn.CreateCommand()); }
    }

    public class SqliteCommand
    {
        Ms.SqliteCommand cmd;
        internal SqliteCommand(Ms.SqliteCommand cmd) { this.cmd = cmd; }

        public string CommandText { get { return cmd.CommandText; } set { cmd.CommandText = value; } }
        public Ms.SqliteParameterCollection Parameters { get { return cmd.Parameters; } }

        public SqliteDataReader ExecuteReader()
        {
            using (Ms.SqliteDataReader r = cmd.ExecuteReader())
            {
                return new SqliteDataReader(r);
            }
        }
    }

    public class SqliteDataReader
    {
        List<string> names = new List<string>();
        List<object[]> rows = new List<object[]>();
        int row = -1;

        internal SqliteDataReader(Ms.SqliteDataReader r)
        {
            for (int i = 0; i < r.FieldCount; i++) names.Add(r.GetName(i));
            while (r.Read())
            {
                object[] values = new object[r.FieldCount];
                r.GetValues(values);
                rows.Add(values);
            }
        }

        public bool Read() { return ++row < rows.Count; }
        /// <summary>
        /// An unknown name gives -1 here, where Mono's reader throws IndexOutOfRangeException, so
        /// the failure comes only at the Get call.
        /// </summary>
        public int GetOrdinal(string name) { return names.IndexOf(name); }
        public long GetInt64(int i) { return Convert.ToInt64(rows[row][i]); }
        public int GetInt32(int i) { return Convert.ToInt32(rows[row][i]); }
        public string GetString(int i) { return Convert.ToString(rows[row][i]); }
        public void Close() { }
    }
}
