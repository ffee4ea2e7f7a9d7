/*
 * Tracks one levelled attribute: its level, its experience, and per-effect current, next and max
 * values computed from a UnitValueConfig. init must run first because initialize creates the
 * dictionaries. A reload from saved data or from config sets config, level, exp and, when
 * needEffectRange is true, the per-effect range data. updateValue then resets the effect tables,
 * records the range data in cacheData, and recomputes current, next and max values. Later level
 * changes recompute only current and next, since max depends only on config.maxLevel.
 */
using System;
using System.Collections.Generic;

public class UnitValueData : NSObject {

    public string key;

    /// <summary>
    /// 非等级限制成长消耗
    /// </summary>
    public int costUserLevel
    {
        get
        {
            // Cost is looked up for the next level (level + 1), not for the current one.
            int cost = IC.NotFound;
            config.cost.userLevel.TryGetValue(level + 1, out cost);
            return cost;
        }
    }

    /// <summary>
    /// 非等级限制成长
    /// </summary>
    public bool canCostByUserLevel
    {
        get
        {
            // Only a cost of exactly 0 counts as not available.
            return costUserLevel != 0;
        }
    }

    /// <summary>
    /// 缓存数据
    /// </summary>
    public Dictionary<string, object> cacheData { get; private set; }

    /// <summary>
    /// 范围数据
    /// </summary>
    public Dictionary<string, UnitBaseRangeData> effectRangeDatas { get; private set; }

    /// <summary>
    /// 是否需要范围
    /// </summary>
    public virtual bool needEffectRange
    {
        get
        {
            return false;
        }
    }

    public virtual string[] effectRangeKeys
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// level is read and written through this object rather than a plain field, so level must not
    /// be used before initialize creates it.
    /// </summary>
    public NumberObject levelCountObject { get; private set; }

    public override void init()
    {
        base.init();

        initialize();
    }

    public virtual void initialize()
    {
        cacheData = new Dictionary<string, object>();

        effects = new Dictionary<string, double>();
        nextEffects = new Dictionary<string, double>();
        maxEffects = new Dictionary<string, double>();

        // When needEffectRange is false, effectRangeDatas stays null; toCacheData and updateValue
        // guard their use of it with the same flag.
        if (needEffectRange)
        {
            effectRangeDatas = new Dictionary<string, UnitBaseRangeData>();
        }

        levelCountObject = new NumberObject();
        levelCountObject.initialize(1);
    }

    #region data
    /// <summary>
    /// 重载入数据
    /// </summary>
    public void reloadDataByData(Dictionary<string, object> parameters, UnitValueConfig config)
    {
        // config is assigned first because the level default below reads config.level.
        this.config = config;

        level = DictionaryConvert.intValue(parameters, "level", this.config.level);
        exp = DictionaryConvert.doubleValue(parameters, "exp", 0d);

        if (needEffectRange)
        {
            // Saved ranges are kept only for effects still present in config.effects, so entries
            // for removed effects are dropped. The dictionary is filled without being cleared, so
            // keys from an earlier reload stay.
            Dictionary<string, object> rangeDict = DictionaryConvert.dictionaryValue(parameters, "effectRange", (Dictionary<string, object>)null);
            if (rangeDict != null)
            {
                foreach (KeyValuePair<string, object> pair in rangeDict)
                {
                    if (DictionaryConvert.objectValue(this.config.effects, pair.Key, (UnitBaseConfig)null) != null)
                    {
                        UnitBaseRangeData data = new UnitBaseRangeData();
                        data.initializeByData(ObjectConvert.toDictionary(pair.Value, (Dictionary<string, object>)null));
                        effectRangeDatas[pair.Key] = data;
                    }
                }
            }
            else
            {
                // With no saved block, every key in effectRangeKeys that config has gets the fixed
                // defaults (1, 0, 1, 0). effectRangeKeys must then be non-null.
                foreach (string key in effectRangeKeys)
                {
                    if (DictionaryConvert.objectValue(this.config.effects, key, (UnitBaseConfig)null) != null)
                    {
                        UnitBaseRangeData data = new UnitBaseRangeData();
                        data.initialize(1, 0f, 1, 0f);
                        effectRangeDatas[key] = data;
                    }
                }
            }
        }

        updateValue();
    }

    /// <summary>
    /// 根据配置重载数据
    /// </summary>
    /// <param name="config"></param>
    public void reloadDataByConfig(UnitValueConfig config)
    {
        this.config = config;

        // A config reload resets progress: level comes from config.level and exp goes back to 0.
        level = this.config.level;
        exp = 0;

        if (needEffectRange)
        {
            // 需要范围
            foreach (string key in effectRangeKeys)
            {
                UnitBaseConfig unitBaseConfig = DictionaryConvert.objectValue(this.config.effects, key, (UnitBaseConfig)null);
                if (unitBaseConfig != null)
                {
                    // 拥有的属性
                    UnitBaseRangeData data = new UnitBaseRangeData();
                    // Unlike the data reload, the range is rebuilt from the counts of the config's
                    // baseValues and baseExtras and from two FloatConvert.toCCRandom01 values,
                    // instead of from saved values or fixed defaults.
                    data.initialize(
                        IntConvert.toCCRandomIndex(unitBaseConfig.baseValues.Count),
                        FloatConvert.toCCRandom01(1f),
                        IntConvert.toCCRandomIndex(unitBaseConfig.baseExtras.Count),
                        FloatConvert.toCCRandom01(1f)
                    );
                    effectRangeDatas[key] = data;
                }
            }
        }

        updateValue();
    }
    #endregion

    protected virtual void updateValue()
    {
        // Every key in config.effectKeys is zeroed first, so it exists for later lookups; keys
        // with no entry in config.effects keep 0.
        foreach (string key in config.effectKeys)
        {
            effects[key] = 0;
            nextEffects[key] = 0;
            maxEffects[key] = 0;
        }

        if (needEffectRange)
        {
            // The snapshot of range data is taken here, after a reload has filled
            // effectRangeDatas.
            Dictionary<string, object> rangeDict = new Dictionary<string, object>();
            foreach (KeyValuePair<string, UnitBaseRangeData> pair in effectRangeDatas)
            {
                rangeDict[pair.Key] = pair.Value.toCacheData();
            }
            cacheData["effectRange"] = rangeDict;
        }

        // updateProperty also refreshes cost; updateMax evaluates each effect at config.maxLevel.
        updateProperty();
        updateMax();
    }

    #region level
    /// <summary>
    /// 通过经验来成长
    /// </summary>
    public bool upgradeByExp(double addExp)
    {
        int oldLevel = level;
        // Example: at level 2 with exp 30, addExp 100, a cost of 80 at level 2 and 100 at level 3.
        // The first pass reaches 130 ≥ 80, so the level becomes 3, addExp becomes 50 and exp
        // becomes 0. The second pass has 50 < 100, so exp becomes 50 and the method returns true.
        while (addExp > 0)
        {
            // At max level the loop stops, and the remaining addExp is discarded with exp
            // unchanged.
            if (isMaxLevel)
            {
                break;
            }

            // cost is left holding the requirement for the level being filled, and the cost
            // property exposes it.
            cost = config.getCost(level);

            if ((exp + addExp) >= cost)
            {
                level = Math.Min(config.maxLevel, level + 1);
                addExp = exp + addExp - cost;
                exp = 0;
            }
            else
            {
                exp += addExp;
                addExp = 0;
            }
        }

        // Effects are recomputed only when the level rose. A gain that only adds exp changes
        // nothing else.
        if (level > oldLevel)
        {
            updateProperty();
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 成长， 此方法用于概率性成长，一定会成长
    /// </summary>
    public void upgradeLevel(int lv = 1)
    {
        // Capped at maxLevel, but there is no lower bound, so a negative lv can reduce the level
        // below 0.
        level = Math.Min(config.maxLevel, level + lv);
        updateProperty();
    }

    /// <summary>
    /// 测试成长， 此方法用于概率性成长，一定会成长
    /// </summary>
    public void testUpgradeLevel(int lv = 1)
    {
        // Floored at 0 but not capped: at level 9 with max 10, lv 5 gives 14. isMaxLevel then
        // reads true.
        level = Math.Max(0, level + lv);
        updateProperty();
    }

    public virtual void updateProperty()
    {
        cost = config.getCost(level);

        foreach (KeyValuePair<string, UnitBaseConfig> pair in config.effects)
        {
            // Effects without range data pass null to config.getEffect.
            UnitBaseRangeData unitBaseRangeData = DictionaryConvert.objectValue(effectRangeDatas, pair.Key, (UnitBaseRangeData)null);

            double curEffect = config.getEffect(level, pair.Value, unitBaseRangeData);
            // At or above max level, the next value equals the current one, so no level past the
            // current one is evaluated.
            double nextEffect = isMaxLevel ? curEffect : config.getEffect(level + 1, pair.Value, unitBaseRangeData);
            setEffect(pair.Key, curEffect);
            setNextEffect(pair.Key, nextEffect);
        }

        // getEffect and getNextEffect use the dictionary indexer, so "effect" must be one of the
        // keys written above.
        if (config.effect != null)
        {
            this.effect = getEffect("effect");
            this.nextEffect = getNextEffect("effect");
        }
    }

    public virtual void updateMax()
    {
        foreach (KeyValuePair<string, UnitBaseConfig> pair in config.effects)
        {
            UnitBaseRangeData unitBaseRangeData = DictionaryConvert.objectValue(effectRangeDatas, pair.Key, (UnitBaseRangeData)null);
            // The max value uses the same range data as the current value, only at
            // config.maxLevel.
            double effect = config.getEffect(config.maxLevel, pair.Value, unitBaseRangeData);
            setMaxEffect(pair.Key, effect);
        }

        if (config.effect != null)
        {
            this.maxEffect = getMaxEffect("effect");
        }
    }
    #endregion

    #region property
    public double exp { get; private set; }

    public double cost { get; private set; }

    public int level
    {
        get { return levelCountObject.getInt(); }
        set { levelCountObject.setInt(value); }
    }

    public double effect { get; private set; }

    public double nextEffect { get; private set; }

    public double maxEffect { get; private set; }

    public Dictionary<string, double> effects { get; private set; }

    public Dictionary<string, double> nextEffects { get; private set; }

    public Dictionary<string, double> maxEffects { get; private set; }

    public void setEffect(string key, double e)
    {
        effects[key] = e;
    }

    public void setNextEffect(string key, double e)
    {
        nextEffects[key] = e;
    }

    public void setMaxEffect(string key, double e)
    {
        maxEffects[key] = e;
    }

    public double getEffect(string key)
    {
        return effects[key];
    }

    public double getNextEffect(string key)
    {
        return nextEffects[key];
    }

    public double getMaxEffect(string key)
    {
        return maxEffects[key];
    }

    public UnitValueConfig config;

    /// <summary>
    /// 等级是否已满级
    /// </summary>
    public bool isMaxLevel
    {
        // Uses >= so levels pushed past the cap by testUpgradeLevel also count as maxed.
        get { return level >= config.maxLevel; }
    }
    #endregion

    public Dictionary<string, object> toCacheData()
    {
        if (needEffectRange)
        {
            foreach (KeyValuePair<string, UnitBaseRangeData> pair in effectRangeDatas)
            {
                pair.Value.toCacheData();
            }
        }

        // Written on every call into the same dictionary instance that updateValue filled, so the
        // returned reference also carries effectRange when needEffectRange is true.
        cacheData["level"] = level;
        cacheData["exp"] = exp;

        return cacheData;
    }
}
