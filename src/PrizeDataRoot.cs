/*
 * Holds the runtime prize entries and, alongside them, per-level and per-pool state keyed like the
 * config tables. Fresh state is built from PrizeConfigRoot alone, with null parameters; saved
 * state is built from the stored dictionary. Caching refreshes every level and pool entry before
 * the base serialization runs.
 */
using System.Collections.Generic;

public class PrizeDataRoot : SimpleDataRoot<PrizeConfig, PrizeData, PrizeConfigRoot>
{
    public Dictionary<int, PrizeLevelData> level { get; private set; }
    public Dictionary<int, PrizePoolData> pool { get; private set; }
    public List<PrizePoolData> poolList { get; private set; }

    public override void initialize()
    {
        base.initialize();

        level = new Dictionary<int, PrizeLevelData>();
        pool = new Dictionary<int, PrizePoolData>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        this.loadUserDataByList(null, "level", level, config.level);
        this.loadUserDataByList(null, "pool", pool, config.pool);
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        this.loadUserDataByList(parameters, "level", level, config.level);
        this.loadUserDataByList(parameters, "pool", pool, config.pool);
    }

    public override Dictionary<string, object> toCacheData()
    {
        foreach (var pair in level)
        {
            pair.Value.toCacheData();
        }

        foreach (var pair in pool)
        {
            pair.Value.toCacheData();
        }

        return base.toCacheData();
    }

    protected override void updateValue()
    {
        base.updateValue();

        // Recomputed on each updateValue call from the current pool dictionary.
        poolList = pool.getValuesList();
    }
}
