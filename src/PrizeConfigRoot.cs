/*
 * Loads the prize tables that sit beside the per-prize configs (levels, pools, idols and
 * companies), then links each prize to them.
 */
using System.Collections.Generic;

public class PrizeConfigRoot : SimpleConfigRoot<PrizeConfig>
{
    public Dictionary<int, PrizeLevelConfig> level { get; private set; }
    public Dictionary<int, PrizePoolConfig> pool { get; private set; }
    public List<PrizePoolConfig> poolList { get; private set; }
    public Dictionary<int, PrizeIdolConfig> idol { get; private set; }
    public Dictionary<int, PrizeCompanyConfig> company { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        level = parameters.objectDictValueByDict<PrizeLevelConfig>("level");
        pool = parameters.objectDictValueByDict<PrizePoolConfig>("pool");
        poolList = pool.getValuesList();
        idol = parameters.objectDictValueByDict<PrizeIdolConfig>("idol");
        company = parameters.objectDictValueByDict<PrizeCompanyConfig>("company");

        // Must run after idol and company are assigned, because each prize's ranks resolve their
        // idol and company configs from these tables.
        foreach(var config in configList)
        {
            config.reload(this);
        }
    }
}
