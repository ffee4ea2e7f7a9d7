/*
 * Reads module.json to build two registries, module name to config handler and module name to data
 * handler, by resolving each entry's class name to a type and taking its static Instance. The keys
 * of the data registry are then registered with DatabaseManager. The bulk operations below
 * (reloading user data, clearing or reloading by prefix, switching language) fan out over these
 * registries. OnInit must run before a load so the dictionaries exist, and each load clears and
 * refills them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class ModuleManager : ConfigHandler<ModuleManager>
{
    private Dictionary<string, IConfigHandler> _moduleConfigs;

    private Dictionary<string, IDataHandler> _moduleDatas;

    /// <summary>
    /// Gets the module configs.
    /// </summary>
    /// <value>The module configs.</value>
    public Dictionary<string, IConfigHandler> moduleConfigs
    {
        get { return _moduleConfigs; }
    }

    /// <summary>
    /// Gets the module datas.
    /// </summary>
    /// <value>The module datas.</value>
    public Dictionary<string, IDataHandler> moduleDatas
    {
        get { return _moduleDatas; }
    }

    protected override void OnInit()
    {
        base._configRelativeURL = "module.json";
        // Both registries are created only here; OnLoadConfig just clears them, so it depends on
        // OnInit having run first.
        this._moduleConfigs = new Dictionary<string, IConfigHandler>();
        this._moduleDatas = new Dictionary<string, IDataHandler>();
    }

    /// <summary>
    /// Loads the config.
    /// </summary>
    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // Clearing first means a reload drops modules that are no longer listed instead of keeping
        // stale handlers.
        this._moduleConfigs.Clear();
        this._moduleDatas.Clear();
        // Each item in the "config" list is a dictionary with "class", "module" and optionally
        // "configPath" and "tableName"; one entry can register in both maps.
        var config = DictionaryConvert.listValue(this._config, "config");
        foreach (var item in config)
        {
            var dic = ObjectConvert.toDictionary(item);
            string className = DictionaryConvert.stringValue(dic, "class");
            string moduleName = DictionaryConvert.stringValue(dic, "module");

            string configPath = DictionaryConvert.stringValue(dic, "configPath");
            // The type is resolved once and used for both registrations, so the same Instance can
            // serve as both config handler and data handler.
            Type configClassType = Type.GetType(className);
            if (!string.IsNullOrEmpty(configPath))
            {
                IConfigHandler config1;
                var result = this._moduleConfigs.TryGetValue(moduleName, out config1);
                // If the module already has a config handler, continue skips the whole rest of the
                // entry, its tableName included.
                if (result)
                {
                    continue;
                }
                var configHandler = configClassType.getStaticProperty<IConfigHandler>("Instance");
                this._moduleConfigs.Add(moduleName, configHandler);
            }
            
            string tableName = DictionaryConvert.stringValue(dic, "tableName");
            if (!string.IsNullOrEmpty(tableName) )
            {
                IDataHandler config1;
                var result = this._moduleDatas.TryGetValue(moduleName, out config1);
                // When a module name repeats, the first data handler is kept and later ones are
                // ignored without a message.
                if (!result)
                {
                    var configHandler = configClassType.getStaticProperty<IDataHandler>("Instance");
                    this._moduleDatas.Add(moduleName, configHandler);
                }
            }
        }
        
        // Only data modules are registered with the database, under their module names.
        DatabaseManager.Instance.registerKey(DictionaryConvert.getKeys(this.moduleDatas));
    }

    /// <summary>
    /// 重新加载全部模块的用户数据，并记录当前版本号
    /// </summary>
    public void ReloadGameData()
    {
        // User defaults reload first, ahead of every module's data.
        UserDefaultsDataHandler.Instance.ReloadUserData();

        foreach (var moduleData in this._moduleDatas)
        {
            moduleData.Value.ReloadUserData();
        }

        string appVersion = UserDefaults.StringFromUserDefaults("AppVersion");
        string currenrVersion = Application.version;
        // AppVersion is rewritten only when it is missing or differs: a stored "1.2" with a
        // running "1.3" becomes "1.3", while a matching value is left alone.
        if (string.IsNullOrEmpty(appVersion) || !appVersion.Equals(currenrVersion) )
        {
            UserDefaults.SetStringToUserDefaults(currenrVersion, "AppVersion");
        }
        
    }

    /// <summary>
    /// 根据前缀，清空数据库数据
    /// </summary>
    public void ClearGameDataByPrefix()
    {
        // Delegates to each data module in turn; modules registered only with a configPath are not
        // reached.
        foreach (var moduleData in this._moduleDatas)
        {
            moduleData.Value.ClearGameDataByPrefix();
        }
    }

    /// <summary>
    /// 根据前缀，重置数据库游戏配置
    /// </summary>
    public void ReloadGameConfigByPrefix()
    {
        foreach (var moduleData in this._moduleDatas)
        {
            // Config reload is driven through the data handlers, so modules registered only as
            // config handlers are not reloaded here.
            moduleData.Value.ReloadConfigByPrefix();
        }
    }

    /// <summary>
    /// 根据前缀，重置数据库游戏数据
    /// </summary>
    public void ReloadGameDataByPrefix()
    {
        foreach (var moduleData in this._moduleDatas)
        {
            moduleData.Value.ReloadUserDataByPrefix();
        }
    }

    public void DropDB()
    {
        // Drops the whole database through DatabaseManager, whatever modules are registered.
        DatabaseManager.Instance.dropDB();
    }

    public override void ChangeLanguage()
    {
        //数据模块
        foreach (var item in this._moduleDatas)
        {
            // Data modules switch language first, then config handlers, then the date formatter;
            // null entries are skipped so one empty slot does not stop the rest.
            if (ObjectConvert.isNull(item.Value))
            {
                continue;
            }
            item.Value.ChangeLanguage();
        }

        //参数配置
        foreach (var item in this._moduleConfigs)
        {
            if (ObjectConvert.isNull(item.Value))
            {
                continue;
            }
            item.Value.ChangeLanguage();
        }
        DateTimeFormatter.ChangeLanguage();
    }
}
