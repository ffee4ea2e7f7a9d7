/*
 * Holds a resource's current amount in a lazily created NumberObject, loaded from config or save
 * data and cached under count. reloadCount applies the config limit, while the load paths set the
 * amount directly without capping. checkEnough and getLackCount compare a cost against the amount.
 */
using System.Collections.Generic;
using System.Linq;

public class ResourceData : UnitSimpleData<ResourceConfig>, IObjectCount
{
    private NumberObject cntObject;
    /// <summary>
    /// Both accessors create the NumberObject on first use, so either one can come first.
    /// </summary>
    public double cnt
    {
        get
        {
            if (cntObject == null)
            {
                cntObject = new NumberObject();
                cntObject.initialize(AttributeNumberCalcFuncType.None);
            }
            return cntObject.getDouble();
        }
        private set
        {
            if (cntObject == null)
            {
                cntObject = new NumberObject();
                cntObject.initialize(AttributeNumberCalcFuncType.None);
            }
            cntObject.setDouble(value);
        }
    }

    // IObjectCount
    public double count { get { return cnt; } }
    // IObject
    public ObjectConfig objectConfig { get { return config.objectConfig; } }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        cnt = config.count;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        cnt = parameters.doubleValue("count");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["count"] = cnt;
        return base.toCacheData();
    }

    public void reloadCount(double count)
    {
        // Caps only when limit is positive: limit 100 turns 150 into 100, while limit 0 stores 150
        // as is.
        if (config.limit > 0)
        {
            if (count > config.limit)
            {
                count = config.limit;
            }
            cnt = count;
        }
        else
        {
            cnt = count;
        }
    }

    public bool checkEnough(double cost)
    {
        return getLackCount(cost) <= 0;
    }

    public double getLackCount(double cost)
    {
        // The shortfall never goes below 0: cost 50 with 30 held gives 20, and cost 20 gives 0.
        return Mathd.Max(0, cost - cnt);
    }
}
