/*
 * Records which base range and which base-extra range an instance uses, and where inside each
 * range it sits. It also converts that choice to and from a dictionary for caching.
 * UnitValueConfig.getEffect reads these indexes and rates to pick and interpolate ranges from a
 * UnitBaseConfig.
 */
using System.Collections.Generic;

public class UnitBaseRangeData
{
    public int baseIndex { get; private set; }
    public float baseRate { get; private set; }
    public int baseExtraIndex { get; private set; }
    public float baseExtraRate { get; private set; }
    /// <summary>
    /// The same dictionary instance is filled and returned by every toCacheData call, so a caller
    /// still holding it sees later overwrites.
    /// </summary>
    public Dictionary<string, object> cacheData { get; private set; }

    public UnitBaseRangeData()
    {
        cacheData = new Dictionary<string, object>();
    }

    public void initializeByData(Dictionary<string, object> parameters)
    {
        baseIndex = parameters.intValue("baseIndex");
        baseRate = parameters.floatValue("baseRate");
        baseExtraIndex = parameters.intValue("baseExtraIndex");
        baseExtraRate = parameters.floatValue("baseExtraRate");
    }

    public void initialize(int baseIndex, float baseRate, int baseExtraIndex, float baseExtraRate)
    {
        this.baseIndex = baseIndex;
        this.baseRate = baseRate;
        this.baseExtraIndex = baseExtraIndex;
        this.baseExtraRate = baseExtraRate;
    }

    /// <summary>
    /// Changes only the base choice; the base-extra index and rate keep their values.
    /// </summary>
    public void setBase(int baseIndex, float baseRate)
    {
        this.baseIndex = baseIndex;
        this.baseRate = baseRate;
    }

    public Dictionary<string, object> toCacheData()
    {
        cacheData["baseIndex"] = baseIndex;
        cacheData["baseRate"] = baseRate;
        cacheData["baseExtraIndex"] = baseExtraIndex;
        cacheData["baseExtraRate"] = baseExtraRate;
        return cacheData;
    }
}
