/*
 * Builds one UnitValueData per entry of types and stores them by key in values. They are reloaded
 * either from saved parameters or from config, each matched to the config entry with the same key.
 * updateValue then gathers the entries whose config has an effect into curValues and curValueList,
 * and looks up objectConfig when objectTypeKey is set. The upgrade methods pass the call to one
 * value and then raise changeLevelEvent. toCacheData nests each value's cache dictionary under its
 * key before returning the shared cacheData.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 单位数据
/// </summary>
/// <typeparam name="T"></typeparam>
public class UnitData<T> : UnitSimpleData<T> where T : UnitConfig, new()
{
    /// <summary>
    /// 单位类型
    /// </summary>
    public ObjectConfig objectConfig;

    /// <summary>
    /// 基本属性
    /// </summary>
    public Dictionary<string, UnitValueData> values { get; private set; }

    /// <summary>
    /// 类型
    /// </summary>
    public virtual UnitValueType[] types
    {
        get
        {
            // Subclasses must override types with a non-null array, because initialize loops over
            // it with foreach.
            return null;
        }
    }

    /// <summary>
    /// 对象类型字段
    /// </summary>
    public virtual string objectTypeKey
    {
        get
        {
            return null;
        }
    }

    public UnitValueData effectData
    {
        get
        {
            // Throws KeyNotFoundException unless types declared an entry whose key is "effect".
            return values["effect"];
        }
    }

    /// <summary>
    /// 拥有的属性
    /// </summary>
    public Dictionary<string, UnitValueData> curValues { get; private set; }

    /// <summary>
    /// Rebuilt from curValues on every updateValue call.
    /// </summary>
    public List<UnitValueData> curValueList { get; private set; }

    /// <summary>
    /// Receives the UnitValueData whose level was just changed through one of the upgrade methods.
    /// </summary>
    public event Action<UnitValueData> changeLevelEvent;

    public override void initialize()
    {
        base.initialize();

        values = new Dictionary<string, UnitValueData>();
        curValues = new Dictionary<string, UnitValueData>();
        cacheData = new Dictionary<string, object>();

        foreach (UnitValueType type in types)
        {
            // The concrete UnitValueData subclass is chosen by the type's dataClassName, and it is
            // stored under the type's key.
            UnitValueData data = SingletonData<DataUtils>.Instance.getObject<UnitValueData>(type.dataClassName);
            data.key = type.key;

            values[type.key] = data;
        }
    }

    #region data
    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        foreach (KeyValuePair<string, UnitValueData> pair in values)
        {
            // Each value gets the sub-dictionary saved under its own key, or null when the saved
            // data has no entry for it.
            pair.Value.reloadDataByData(DictionaryConvert.dictionaryValue(parameters, pair.Key, (Dictionary<string, object>)null), config.values[pair.Key]);
        }
    }

    /// <summary>
    /// 根据配置重载数据
    /// </summary>
    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        foreach (KeyValuePair<string, UnitValueData> pair in values)
        {
            pair.Value.reloadDataByConfig(config.values[pair.Key]);
        }
    }
    #endregion

    protected override void updateValue()
    {
        base.updateValue();

        // curValues is only added to or overwritten here and never cleared, so a key added by an
        // earlier call stays in it.
        foreach (KeyValuePair<string, UnitValueData> pair in values)
        {
            // 拥有的属性
            if (pair.Value.config.effect != null)
            {
                curValues[pair.Key] = pair.Value;
            }
        }

        curValueList = DictionaryConvert.getValuesList(curValues);

        // 获取对象类型
        if (objectTypeKey != null)
        {
            // objectConfig is resolved from objectTypeKey and this unit's id only when a subclass
            // supplies a key.
            this.objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(objectTypeKey, id);
        }
    }

    public virtual void upgradeByExp(string key, double addExp)
    {
        UnitValueData data = values[key];
        // The event below fires even when the experience did not raise the level, because the bool
        // result is ignored.
        data.upgradeByExp(addExp);

        if (changeLevelEvent != null)
        {
            changeLevelEvent(data);
        }
    }

    public virtual void upgradeLevel(string key, int level = 1)
    {
        UnitValueData data = values[key];
        data.upgradeLevel(level);

        if (changeLevelEvent != null)
        {
            changeLevelEvent(data);
        }
    }

    public virtual void testUpgradeLevel(string key, int level = 1)
    {
        UnitValueData data = values[key];
        // Unlike upgradeLevel, this can push the level above maxLevel, and a negative level can
        // lower it down to 0.
        data.testUpgradeLevel(level);

        if (changeLevelEvent != null)
        {
            changeLevelEvent(data);
        }
    }

    public void upgradeMaxLevel()
    {
        foreach (KeyValuePair<string, UnitValueData> pair in values)
        {
            // Adding maxLevel and letting upgradeLevel clamp it gives maxLevel from any
            // non-negative level (level 3, max 10: min(10, 13) = 10). changeLevelEvent is not
            // raised here.
            pair.Value.upgradeLevel(pair.Value.config.maxLevel);
        }
    }

    public override Dictionary<string, object> toCacheData()
    {
        foreach (KeyValuePair<string, UnitValueData> pair in values)
        {
            // Each entry holds the dictionary returned by the value's toCacheData, which is that
            // value's own cacheData instance.
            cacheData[pair.Key] = pair.Value.toCacheData();
        }

        return base.toCacheData();
    }
}
