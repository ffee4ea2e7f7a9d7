/*
 * Stores string values by key through one of two backends chosen by DBType. DatabaseAccess creates
 * that backend once, in its constructor. It then passes every interface call, with its arguments
 * and return value, straight to the backend, so behaviour on missing keys or an unopened store is
 * the backend's.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The explicit numbers fix each member's integer value, whatever order the members are listed in.
/// </summary>
public enum DBType
{
    Prefs = 0,
    Sqlite = 1
}

/// <summary>
/// A store of string values by key (one value a table of the game).
/// </summary>
public interface IDatabaseAccess
{
    void registerKey(string[] keys);

    void openDB();

    void closeDB();

    void dropDB();

    void clearDB();

    string getValue(string key);

    void setValue(string key, string value);

    void removeValue(string key);

    void saveDB();

    Dictionary<string, object> exportDB();

    void update(float dt);
}

public class DatabaseAccess : IDatabaseAccess
{
    /// <summary>
    /// Set only in the constructor, so an instance uses one backend for its whole life.
    /// </summary>
    private IDatabaseAccess _db;

    public DatabaseAccess(DBType type)
    {
        // Only Prefs and Sqlite assign _db, so callers must pass one of these two values.
        switch (type)
        {
            case DBType.Prefs:
                _db = new PlayerPrefAccess();
                break;

            case DBType.Sqlite:
                _db = new SqliteAccess();
                break;
        }
    }

    public void registerKey(string[] keys)
    {
        _db.registerKey(keys);
    }

    public void openDB()
    {
        _db.openDB();
    }

    public void closeDB()
    {
        _db.closeDB();
    }

    public void dropDB()
    {
        _db.dropDB();
    }

    public void clearDB()
    {
        _db.clearDB();
    }

    public string getValue(string key)
    {
        return _db.getValue(key);
    }

    public void setValue(string key, string value)
    {
        _db.setValue(key, value);
    }

    public void removeValue(string key)
    {
        _db.removeValue(key);
    }

    public void saveDB()
    {
         _db.saveDB();
    }

    public Dictionary<string, object> exportDB()
    {
        return _db.exportDB();
    }

    public void update(float dt)
    {
        _db.update(dt);
    }
}
