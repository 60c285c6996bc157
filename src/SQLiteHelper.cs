/*
 * Keeps one SQLite connection, opened in the constructor, and builds CREATE, SELECT, INSERT and
 * UPDATE statements. Table names, column names, column types, the WHERE key and its operator are
 * joined straight into the SQL text. Each value string is turned into a .NET value by LiteralValue
 * and bound through Execute as an @pN parameter. Writes close their reader at once, but
 * ExecuteQuery and ReadFullTable hand the open reader to the caller, who must close it. After
 * CloseConnection the field is null, so any later call throws a NullReferenceException.
 */
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

/// <summary>
/// One SQLite connection with the table helpers AccountBook uses. Callers hand values as SQL
/// literals (quoted text with doubled quotes, or bare numbers); each literal's value is bound as a
/// parameter, so a row reads back as the text that was recorded.
/// </summary>
public class SQLiteHelper
{
    SqliteConnection connection;

    public SQLiteHelper(string connectionString)
    {
        connection = new SqliteConnection(connectionString);
        connection.Open();
    }

    public void CloseConnection()
    {
        if (connection != null)
        {
            connection.Close();
            connection = null;
        }
    }

    public SqliteDataReader ExecuteQuery(string queryString)
    {
        return Execute(queryString, null);
    }

    SqliteDataReader Execute(string queryString, List<object> values)
    {
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = queryString;
        if (values != null)
        {
            for (int i = 0; i < values.Count; i++)
            {
                // Parameter names follow the value's position in the list, matching the @p0, @p1…
                // marks that InsertValues and UpdateValues write into the SQL.
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
        }
        return command.ExecuteReader();
    }

    // 'it''s' gives it's; 12 gives 12 (a long), 1.5 a double.
    static object LiteralValue(string literal)
    {
        // A literal counts as quoted text only when both ends are quotes, and the doubled quotes
        // inside collapse to one. Anything else must parse as a number, so a bare word such as
        // NULL makes double.Parse throw a FormatException.
        if (literal.Length >= 2 && literal[0] == '\'' && literal[literal.Length - 1] == '\'')
        {
            return literal.Substring(1, literal.Length - 2).Replace("''", "'");
        }
        long l;
        if (long.TryParse(literal, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
        {
            return l;
        }
        return double.Parse(literal, CultureInfo.InvariantCulture);
    }

    public void CreateTable(string tableName, string[] colNames, string[] colTypes)
    {
        string queryString = "CREATE TABLE IF NOT EXISTS " + tableName + " (";
        for (int i = 0; i < colNames.Length; i++)
        {
            queryString += (i > 0 ? ", " : "") + colNames[i] + " " + colTypes[i];
        }
        // Nothing is read back from a CREATE, so the reader is closed at once.
        ExecuteQuery(queryString + ")").Close();
    }

    public SqliteDataReader ReadFullTable(string tableName)
    {
        return ExecuteQuery("SELECT * FROM " + tableName);
    }

    public void InsertValues(string tableName, string[] colNames, string[] values, ref string queryString)
    {
        List<object> bound = new List<object>();
        string names = "";
        string marks = "";
        // The loop runs over values, so colNames needs at least values.Length entries, and any
        // extra names are ignored. For example, names {key, note} with values {"1", "'a''b'"} give
        // INSERT INTO t (key, note) VALUES (@p0, @p1), with 1L and a'b bound.
        for (int i = 0; i < values.Length; i++)
        {
            names += (i > 0 ? ", " : "") + colNames[i];
            marks += (i > 0 ? ", " : "") + "@p" + i;
            bound.Add(LiteralValue(values[i]));
        }
        // Through ref, the caller gets the SQL with its parameter marks, not with the bound
        // values.
        queryString = "INSERT INTO " + tableName + " (" + names + ") VALUES (" + marks + ")";
        Execute(queryString, bound).Close();
    }

    public void UpdateValues(string tableName, string[] colNames, string[] colValues, string key, string operation, string value, ref string queryString)
    {
        List<object> bound = new List<object>();
        queryString = "UPDATE " + tableName + " SET ";
        for (int i = 0; i < colNames.Length; i++)
        {
            queryString += (i > 0 ? ", " : "") + colNames[i] + " = @p" + i;
            bound.Add(LiteralValue(colValues[i]));
        }
        // The WHERE value takes the next free parameter number, so with two SET columns it is @p2.
        // key and operation go in as raw SQL, for example "key" and "=".
        queryString += " WHERE " + key + " " + operation + " @p" + bound.Count;
        bound.Add(LiteralValue(value));
        Execute(queryString, bound).Close();
    }

    public long GetMaxKey(string tableName)
    {
        // IFNULL turns the NULL that MAX gives on an empty table into 0. The column read must be
        // named key.
        SqliteDataReader reader = ExecuteQuery("SELECT IFNULL(MAX(key), 0) AS maxKey FROM " + tableName);
        reader.Read();
        long maxKey = reader.GetInt64(0);
        reader.Close();
        return maxKey;
    }
}
