using GameLib;

/// <summary>
/// The saved tables of the game. A table is stored plain (key null), encrypted with the given
/// key, or, for the key "", with the key of the user set by setSecretSourceKey.
/// </summary>
public class DatabaseManager : Singleton<DatabaseManager>
{
    private DatabaseAccess _db;

    private string _privateKey = StringConvert.MD5(string.Empty);

    private DatabaseAccess db
    {
        get
        {
            if (_db == null)
            {
                _db = new DatabaseAccess(DBType.Sqlite);
                _db.openDB();
            }
            return _db;
        }
    }

    /// <summary>
    /// The tables of the game's modules (those dropDB erases).
    /// </summary>
    public void registerKey(string[] keys)
    {
        db.registerKey(keys);
    }

    public void setSecretSourceKey(string sourceKey)
    {
        _privateKey = StringConvert.MD5(sourceKey ?? string.Empty);
    }

    /// <summary>
    /// Null or empty when the table is absent; null when it can't be decrypted with the key.
    /// </summary>
    public string getValue(string table, string encryptKey)
    {
        string value = db.getValue(table);
        if (encryptKey == null || string.IsNullOrEmpty(value))
        {
            return value;
        }
        return XXTEA.Decrypt(value, keyOf(encryptKey));
    }

    public void setValue(string table, string value, string encryptKey)
    {
        if (encryptKey != null)
        {
            value = XXTEA.Encrypt(value, keyOf(encryptKey));
        }
        db.setValue(table, value);
    }

    /// <summary>
    /// Erases the tables of the registered modules.
    /// </summary>
    public void dropDB()
    {
        db.dropDB();
    }

    private string keyOf(string encryptKey)
    {
        return encryptKey.Length == 0 ? _privateKey : encryptKey;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_db != null)
        {
            _db.closeDB();
            _db = null;
        }
    }
}
