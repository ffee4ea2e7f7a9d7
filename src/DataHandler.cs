/*
 * Generic base for per-type data handlers. Each concrete type T gets one shared instance, built
 * when the class is first used. Its constructor turns on async loading and then calls the
 * subclass's OnInit, which sets the config path and table name. Config goes from LoadConfig
 * through FileUtils into OnLoadConfig, which decrypts the text with XXTEA and parses it as JSON
 * unless isProtobuf is set. User data is read from DatabaseManager by table name, parsed from JSON
 * into _userData, changed through SetUserData or DelUserData, and written back by serialising the
 * whole dictionary. The DataHandlerUtils extra prefix changes which config file and table are
 * used, so the ByPrefix reload methods are meant to run after it is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class DataHandler<T> : IDataHandler, IConfigHandler where T : new()
{
    /// <summary>
    /// Key passed to XXTEA when decrypting config text, and to DatabaseManager when encryptType is
    /// Common.
    /// </summary>
    private const string kEncryptKey = "ENCRYPT_KEY_PLACEHOLDER";

    /// <summary>
    /// The static initialiser creates this, so T's constructor, and through DataHandler's
    /// constructor OnInit, runs when the type is first used; each closed DataHandler&lt;T&gt; has
    /// its own field.
    /// </summary>
    private static T _instance = new T();

    /// <summary>
    /// Gets the shared instance
    /// </summary>
    public static T Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Default configuration tableName, without extra prefix
    /// </summary>
    protected string _configRelativeURL;

    /// <summary>
    /// Default userdata table name, without extra prefix (usually optional)
    /// </summary>
    protected string _tableName;

    public Dictionary<string, object> userData
    {
        get
        {
            return _userData;
        }
    }

    /// <summary>
    /// LoadConfig() sets this false and OnLoadConfig sets it true even when the file is missing, so
    /// it means loading finished, not that a config was found.
    /// </summary>
    public bool configLoaded { get; set;}

    /// <summary>
    /// When true, OnLoadConfig skips the XXTEA/JSON parse and leaves _config as it was for a
    /// subclass to fill.
    /// </summary>
    public bool isProtobuf = false;

    /// <summary>
    /// The game configuration
    /// </summary>
    protected Dictionary<string, object> _config;

    /// <summary>
    /// The user data
    /// </summary>
    protected Dictionary<string, object> _userData;

    /// <summary>
    /// Whether the config file is loaded asynchronously.
    /// </summary>
    public bool loadAsync { get; set; }

    /// <summary>
    /// Whether there is a table with an extra prefix set
    /// </summary>    
    public bool hasTableExtraPrefix = false;

    /// <summary>
    /// Whether there is a config with an extra prefix set
    /// </summary>   
    public bool hasConfigExtraPrefix = false;

    /// <summary>
    /// configRelativeURL with extra prefix
    /// </summary>  
    private string configRelativeURL
    {
        get
        {
            // The prefix is added only when this handler opts in and the shared prefix is
            // non-empty; e.g. prefix "p_" and "a.json" give "p_a.json".
            if (hasConfigExtraPrefix && DataHandlerUtils.ExtraPrefix.Length > 0)
            {
                return DataHandlerUtils.ExtraPrefix + _configRelativeURL;
            }

            return _configRelativeURL;
        }
    }

    public string tableName
    {
        get
        {
            // Follows the same rule as configRelativeURL. Every user-data read and write goes
            // through this getter, so changing the prefix changes the table used by later saves,
            // while _userData stays the same until it is reloaded.
            if (hasTableExtraPrefix && DataHandlerUtils.ExtraPrefix.Length > 0)
            {
                return DataHandlerUtils.ExtraPrefix + _tableName;
            }

            return _tableName;
        }
    }

    /// <summary>
    /// the encrypt type of this config
    /// </summary>    
    public virtual EncryptType encryptType
    {
        get
        {
            // The default is Private, which reads and writes the table with an empty-string key;
            // subclasses override this to use None (null key) or Common (kEncryptKey).
            return EncryptType.Private;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataHandler&lt;T&gt;"/> class.
    /// </summary>
    protected DataHandler()
    {
        // Set before OnInit so that a subclass can turn async loading off there.
        this.loadAsync = true;

        this.OnInit();
    }

    /// <summary>
    /// Drops the DB.
    /// </summary>
    public virtual void DropDB()
    {
        // Handlers without a table keep their data and write nothing; otherwise the stored table
        // is overwritten with an empty JSON object.
        if (null != tableName)
        {
            this._userData = new Dictionary<string, object>();

            this.SaveUserData();
        }
    }     

    public virtual void ChangeLanguage()
    {
    }

    /// <summary>
    /// Load config
    /// </summary>    
    public void LoadConfig()
    {   
        Debug.Log("init " + typeof(T));
        // Cleared first, so code polling configLoaded during an async load sees false until the
        // callback runs.
        configLoaded = false;
        this.LoadConfig(this.configRelativeURL);
    }

    /// <summary>
    /// Load config
    /// </summary>  
    /// <param name="configRelativeURL">Configuration file for file relative path</param>
    protected void LoadConfig(string configRelativeURL)
    {
        if (configRelativeURL == null)
        {
            //处理没有config的情况，子类各自通过复写OnLoadConfig实现
            this.OnLoadConfig(null);
        }
        else
        {
            // The async path returns at once and OnLoadConfig runs later in the FileUtils
            // callback; the sync path calls it before returning. Either way, a missing asset or
            // text reaches OnLoadConfig as null.
            if (this.loadAsync)
            {
                SingletonData<FileUtils>.Instance.LoadFromFileAsync<TextAsset>(configRelativeURL, delegate (TextAsset obj) {
                    if (obj == null || obj.text == null)
                    {
                        this.OnLoadConfig(null);
                    }
                    else
                    {
                        this.OnLoadConfig(obj);
                    }
                });
            }
            else
            {
                TextAsset textAsset = SingletonData<FileUtils>.Instance.LoadFromFile<TextAsset>(configRelativeURL);

                if (textAsset == null || textAsset.text == null)
                {
                    this.OnLoadConfig(null);
                }
                else
                {
                    this.OnLoadConfig(textAsset);
                }

               
            }
        }
    }

    /// <summary>
    /// Sets the parsed config and automatic formatting based on different configs
    /// </summary>    
    protected virtual void OnLoadConfig(TextAsset textAsset)
    {
        // Set before parsing, so it is already true if the asset is null or the parse throws.
        this.configLoaded = true;
        if (this.isProtobuf == false)
        {
            if (textAsset != null)
            {
                Debug.Log("textAsset.text:" + textAsset.text);
                // The text is XXTEA-decrypted with kEncryptKey and then parsed as a JSON object;
                // _config keeps its old value when textAsset is null.
                this._config = JsonParse.DeserializeObject<Dictionary<string, object>>(GameLib.XXTEA.Decrypt(textAsset.text, kEncryptKey));
            }
        }
    }

    protected abstract void OnInit();

    public virtual void LoadUserData()
    {
        //确保数据已被初始化
        this._userData = new Dictionary<string, object>();

        //尝试读取数据库
        string tableName = this.tableName;
        if (null != tableName)
        {
            // A null result (missing, empty or unparsable table) is replaced below by an empty
            // dictionary and saved, which overwrites stored text that could not be parsed.
            this._userData = this.GetUserDataByDeserialize(tableName);

            //存档格式不正确的话，初始化
            if (null == this._userData)
            {
                this._userData = new Dictionary<string, object>();
                this.SaveUserData();
            }
        }

        object main;
        // A "main" entry that cannot be converted to a dictionary is replaced by an empty one, so
        // subclasses can treat it as a dictionary; a missing "main" stays missing.
        if (this._userData.TryGetValue("main", out main))
        {
            Dictionary<string, object> mainData = ObjectConvert.toDictionary(main, null);
            if (mainData == null)
            {
                this._userData["main"] = new Dictionary<string, object>();
            }
        }

        //子类各自处理该方法
        this.OnLoadUserData();
    }
     
    /// <summary>
    /// Sets the user-data,Progress of each object situation,Etc.
    /// </summary>    
    protected virtual void OnLoadUserData()
    {
    }


    //清理内存中的userdatatable
    public virtual void CleanCacheData()
    {
    }

    //清理监听的函数
    public virtual void RemoveDelegate()
    {
    }

    //保存内存中的数据到数据库
    public virtual void SaveCacheData()
    {
        this.SaveUserData();
    }

    public void ReloadUserData()
    {
        // Subclass caches are cleared before _userData is rebuilt from storage.
        this.CleanCacheData();
        this.LoadUserData();
    }

    public string GetUserDataString(string key)
    {
        object value = this.GetUserData(key);
        if (value == null)
        {
            return null;
        }

        return value.ToString();
    }

    public object GetUserData(string key)
    {
        // Returns null both when the key is missing and when its stored value is null.
        Dictionary<string, object> userData = ObjectConvert.toDictionary(this._userData, null);
        if (userData == null)
        {
            return null;
        }

        object value;
        if (!userData.TryGetValue(key, out value))
        {
            return null;
        }

        return value;
    }

    public void SetUserData(string key, object value, bool saveData = true)
    {
        Dictionary<string, object> userData = ObjectConvert.toDictionary(this._userData, null);
        if (userData == null)
        {
            return;
        }

        // Without a table, writes are dropped rather than kept only in memory.
        if (this.tableName == null)
        {
            return;
        }

        // With saveData false, the change stays in memory until SaveUserData or SaveCacheData
        // runs, so several writes can share one save.
        userData[key] = value;
        if (saveData)
        {
            this.SaveUserData();
        }
    }

    public void DelUserData(string key)
    {
        Dictionary<string, object> userData = ObjectConvert.toDictionary(this._userData, null);
        if (userData == null)
        {
            return;
        }

        if (this.tableName == null)
        {
            return;
        }

        // Saves only when a key was actually removed.
        if (userData.ContainsKey(key))
        {
            userData.Remove(key);
            this.SaveUserData();
        }
    }

    public virtual void SaveUserData()
    {
        // Serialises the whole dictionary on every call, so each save rewrites the full table.
        this.SetUserDataBySerialize(this.tableName, this._userData);
    }

    //直接拿到数据库的存档	
    public void SetUserDataTable(string str)
    {
        // Stores the string as given without parsing it; _userData does not change until
        // LoadUserData runs again.
        this.SetUserDataTableByString(this.tableName, str);
    }

    //直接拿到数据库的存档	
    public virtual string GetUserDataTable()
    {
        return this.GetUserDataTableString(this.tableName);
    }

    private string GetUserDataTableString(string tableName)
    {
        // The key argument follows encryptType: null for None, kEncryptKey for Common, and an
        // empty string for Private or any other value. Reads and writes use the same choice, so
        // stored text round-trips.
        if (encryptType == EncryptType.None)
        {
            return Singleton<DatabaseManager>.Instance.getValue(tableName, null);
        }
        else if (encryptType == EncryptType.Common)
        {
            return Singleton<DatabaseManager>.Instance.getValue(tableName, kEncryptKey);
        }
        return Singleton<DatabaseManager>.Instance.getValue(tableName, string.Empty);
    }
    
    // Deserialize parse userdata used
    private Dictionary<string, object> GetUserDataByDeserialize(string tableName)
    {
        String str = GetUserDataTableString(tableName);
        Debug.Log(string.Concat("tableName ", tableName , " json: ", str));
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        Dictionary<string, object> rlt = null;
        // A parse failure is logged and returned as null, which LoadUserData treats like an empty
        // table.
        try
        {
            rlt = JsonParse.DeserializeObject<Dictionary<string, object>>(str);
        }
        catch
        {
            Debug.LogError("tableName " + tableName + " json: " + str);
            rlt = null;
        }
        return rlt;
    }

    private void SetUserDataTableByString(string tableName, string str)
    {
        if (encryptType == EncryptType.None)
        {
            Singleton<DatabaseManager>.Instance.setValue(tableName, str, null);
        }
        else if (encryptType == EncryptType.Common)
        {
            Singleton<DatabaseManager>.Instance.setValue(tableName, str, kEncryptKey);
        }
        else
        {
            Singleton<DatabaseManager>.Instance.setValue(tableName, str, string.Empty);
        }
    }

    private void SetUserDataBySerialize(string tableName, object userData)
    {
        String str = JsonParse.SerializeObject(userData);
        Debug.Log("SetUserDataBySerialize.tableName:" + tableName + ",str:" + str);
        SetUserDataTableByString(tableName, str);
    }

    /// <summary>
    /// If set extra prefix this config, This method is called after setting the prefix, reload user data
    /// </summary>
    public void ReloadUserDataByPrefix()
    {
        if (!this.hasTableExtraPrefix)
        {
            return;
        }

        this.ReloadUserData();
    }

    /// <summary>
    /// If set extra prefix this config, This method is called after setting the prefix, reload configuration data
    /// </summary>
    public void ReloadConfigByPrefix()
    {
        if (!this.hasConfigExtraPrefix)
        {
            return;
        }

        // Loads synchronously so the config is replaced before this method returns, then restores
        // the caller's loadAsync setting.
        bool isLoadAsync = this.loadAsync;
        this.loadAsync = false;
        this.LoadConfig();
        this.loadAsync = isLoadAsync;
    }

    /// <summary>
    /// Clears the stored user data when the config has an extra prefix
    /// </summary>
    public void ClearGameDataByPrefix()
    {
        if (!this.hasConfigExtraPrefix)
        {
            return;
        }

        // Writes the serialised form of null to the current table; _userData in memory is left as
        // it was.
        this.SetUserDataBySerialize(this.tableName, null);
    }
}
