/*
 * Builds one piece of user data from a config entry and, when a saved dictionary is given, from
 * that too. reloadData and reloadByData store the config, run one of two empty virtual load hooks
 * and then updateValue. loadUserDataByList and loadUserDataByProtobuf both lead to one private
 * loader. It indexes saved entries by their "id", makes one child per config key in ascending key
 * order and reloads each child. It then stores the children's cacheData dictionaries as a list in
 * this object's cacheData under the same key.
 */
using System.Collections.Generic;

/// <summary>
/// User data built from a config, from saved data or from config alone.
/// </summary>
public class UnitSimpleData<T> : UnitCacheData
{
    public T config { get; protected set; }

    /// <summary>
    /// Null parameters build the data from config alone.
    /// </summary>
    public void reloadData(Dictionary<string, object> parameters, T config)
    {
        // The config is stored before the hooks run, so both load hooks and updateValue can read
        // it.
        this.config = config;
        if (parameters == null)
        {
            reloadDataByConfig();
        }
        else
        {
            reloadDataByData(parameters);
        }
        updateValue();
    }

    public void reloadByConfig(T config)
    {
        reloadData(null, config);
    }

    /// <summary>
    /// Unlike reloadData, this always takes the saved-data path, even when parameters is null.
    /// </summary>
    public void reloadByData(Dictionary<string, object> parameters, T config)
    {
        this.config = config;
        reloadDataByData(parameters);
        updateValue();
    }

    protected virtual void reloadDataByConfig()
    {
    }

    protected virtual void reloadDataByData(Dictionary<string, object> parameters)
    {
    }

    protected virtual void updateValue()
    {
    }

    /// <summary>
    /// One data per config entry, from its saved entry (matched by "id") in the list under key,
    /// or from config alone. The children's cache dictionaries form that list in cacheData.
    /// </summary>
    protected void loadUserDataByList<TC, TD>(Dictionary<string, object> parameters, string key, Dictionary<int, TD> datas, Dictionary<int, TC> configs)
        where TC : NSConfigObject
        where TD : UnitSimpleData<TC>, new()
    {
        loadUserDataByConfigs<TC, TD>(parameters, key, datas, configs);
    }

    protected void loadUserDataByProtobuf<TA, TB>(Dictionary<string, object> parameters, string key, Dictionary<int, TB> datas, IDictionary<int, TA> configs)
        where TB : UnitSimpleData<TA>, new()
    {
        loadUserDataByConfigs<TA, TB>(parameters, key, datas, configs);
    }

    private void loadUserDataByConfigs<TC, TD>(Dictionary<string, object> parameters, string key, Dictionary<int, TD> datas, IDictionary<int, TC> configs)
        where TD : UnitSimpleData<TC>, new()
    {
        // Saved entries indexed by id: an entry with a repeated id replaces the earlier one, and
        // items that are not dictionaries or lack "id" are dropped.
        Dictionary<int, Dictionary<string, object>> saved = new Dictionary<int, Dictionary<string, object>>();
        List<object> list = DictionaryConvert.listValue(parameters, key);
        if (list != null)
        {
            foreach (object item in list)
            {
                Dictionary<string, object> one = ObjectConvert.toDictionary(item, null);
                if (one != null && one.ContainsKey("id"))
                {
                    saved[one.intValue("id")] = one;
                }
            }
        }

        // Children whose id has no config are removed here, and saved entries whose id has no
        // config are never read.
        datas.Clear();
        List<object> caches = new List<object>();
        List<int> ids = new List<int>(configs.Keys);
        // Sorting fixes the order of the cache list: config keys {5, 2, 9} give caches for 2, 5
        // and 9, in that order.
        ids.Sort();
        foreach (int id in ids)
        {
            TD data = new TD();
            data.id = id;
            // When there is no saved entry for this id the null fallback is passed, so reloadData
            // builds the child from its config alone.
            data.reloadData(DictionaryConvert.objectValue(saved, id, null), configs[id]);
            // The id is set again after the reload, so it holds even if a load hook changed it.
            data.id = id;
            // Writing the id into the child's cache lets the next load match this entry by "id".
            data.cacheData["id"] = id;
            datas[id] = data;
            caches.Add(data.cacheData);
        }
        // Replaces any list already stored under key, so the cache holds only the children just
        // built.
        cacheData[key] = caches;
    }
}
