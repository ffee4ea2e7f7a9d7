/*
 * Implements IDatabaseAccess on Unity PlayerPrefs. Keys given to registerKey are kept without
 * duplicates, and only these keys are touched by dropDB and exportDB, while clearDB wipes every
 * PlayerPrefs key. setValue writes to disk at once; removeValue does not, which leaves the write
 * to saveDB or closeDB.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values kept in PlayerPrefs, saved as soon as they are set.
/// </summary>
public class PlayerPrefAccess : IDatabaseAccess
{
    private readonly List<string> _keys = new List<string>();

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
    }

    public void closeDB()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Removes the values of the registered keys.
    /// </summary>
    public void dropDB()
    {
        foreach (string key in _keys)
        {
            PlayerPrefs.DeleteKey(key);
        }
    }

    public void clearDB()
    {
        PlayerPrefs.DeleteAll();
    }

    public string getValue(string key)
    {
        // A key that was never set gives null.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, null) : null;
    }

    public void setValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    public void removeValue(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public void saveDB()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The values of the registered keys.
    /// </summary>
    public Dictionary<string, object> exportDB()
    {
        Dictionary<string, object> result = new Dictionary<string, object>();
        foreach (string key in _keys)
        {
            if (PlayerPrefs.HasKey(key))
            {
                // Values are read back as strings; registered keys that were never set are left
                // out, not exported as null.
                result[key] = PlayerPrefs.GetString(key, null);
            }
        }
        return result;
    }

    public void update(float dt)
    {
    }
}
