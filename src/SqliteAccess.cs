/*
 * Keeps string values in one table, kv, whose text key is the primary key. The connection opens
 * lazily through the connection property, which also creates the table. setValue inserts a row or
 * replaces the value of an existing one, and removeValue deletes a row. dropDB deletes only the
 * keys passed to registerKey, while clearDB empties the whole table. saveDB and update have
 * nothing to do, and exportDB reads every row into a dictionary.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Values kept in a SQLite file under the persistent data path, one row a key; every write is
/// committed at once.
/// </summary>
public class SqliteAccess : IDatabaseAccess
{
    private const string kDatabaseFile = "game.db";

    /// <summary>
    /// Keys in the order they were registered; duplicates are skipped.
    /// </summary>
    private readonly List<string> _keys = new List<string>();

    private SqliteConnection _connection;

    private SqliteConnection connection
    {
        get
        {
            if (_connection == null)
            {
                // Opening also creates the table, so the first read on a fresh file works.
                openDB();
            }
            return _connection;
        }
    }

    public void registerKey(string[] keys)
    {
        foreach (string key in keys)
        {
            if (!_keys.Contains(key))
            {
                _keys.Add(key);
            }
        }
    }

    public void openDB()
    {
        // A second call leaves the open connection as it is.
        if (_connection != null)
        {
            return;
        }
        string path = Path.Combine(Application.persistentDataPath, kDatabaseFile);
        _connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
        _connection.Open();
        // _connection is already set at this point, so execute's use of the connection property
        // does not open the database again.
        execute("CREATE TABLE IF NOT EXISTS kv (key TEXT PRIMARY KEY, value TEXT)", null, null);
    }

    public void closeDB()
    {
        if (_connection != null)
        {
            // The field is cleared so that the next access opens a new connection.
            _connection.Dispose();
            _connection = null;
        }
    }

    /// <summary>
    /// Removes the values of the registered keys.
    /// </summary>
    public void dropDB()
    {
        foreach (string key in _keys)
        {
            removeValue(key);
        }
    }

    public void clearDB()
    {
        execute("DELETE FROM kv", null, null);
    }

    public string getValue(string key)
    {
        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = "SELECT value FROM kv WHERE key = $key";
            command.Parameters.AddWithValue("$key", key);
            object value = command.ExecuteScalar();
            // A missing key makes ExecuteScalar return null, and a NULL value comes back as
            // DBNull; "as string" turns both into null.
            return value as string;
        }
    }

    public void setValue(string key, string value)
    {
        // When the key already exists, its row's value is replaced by the new one.
        execute("INSERT INTO kv (key, value) VALUES ($key, $value) ON CONFLICT(key) DO UPDATE SET value = excluded.value", key, value);
    }

    public void removeValue(string key)
    {
        execute("DELETE FROM kv WHERE key = $key", key, null);
    }

    public void saveDB()
    {
    }

    public Dictionary<string, object> exportDB()
    {
        Dictionary<string, object> result = new Dictionary<string, object>();
        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = "SELECT key, value FROM kv";
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // NULL values are exported as null entries, not skipped.
                    result[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
                }
            }
        }
        return result;
    }

    public void update(float dt)
    {
    }

    private void execute(string sql, string key, string value)
    {
        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = sql;
            // A null key adds no $key parameter, for statements that have none.
            if (key != null)
            {
                command.Parameters.AddWithValue("$key", key);
            }
            // $value is bound only when the statement names it; a null value is stored as SQL
            // NULL.
            if (sql.Contains("$value"))
            {
                command.Parameters.AddWithValue("$value", (object)value ?? System.DBNull.Value);
            }
            command.ExecuteNonQuery();
        }
    }
}
