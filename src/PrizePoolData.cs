/*
 * Keeps one pool's sequence state. Each reload builds a new SimpleSequenceData, either from the
 * config alone or with the saved pool dictionary, and caching nests that sequence's own cache
 * under pool.
 */
using System.Collections.Generic;

public class PrizePoolData : UnitSimpleData<PrizePoolConfig>
{
    public SimpleSequenceData pool { get; private set; }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        pool = new SimpleSequenceData();
        pool.reloadData(null, config.pool);
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        id = parameters.intValue("id");
        pool = new SimpleSequenceData();
        pool.reloadData(parameters.dictionaryValue("pool"), config.pool);
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["pool"] = pool.toCacheData();
        return base.toCacheData();
    }
}
