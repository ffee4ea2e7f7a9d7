/*
 * Parses the activity configuration into keyed tables of level, pool and entry configs. It also
 * keeps poolList as the values of pool, so callers can iterate pools without going through the
 * keys.
 */
using System.Collections.Generic;

public class ActivityConfigRoot : SimpleConfigRoot<ActivityConfig>
{
	public Dictionary<int, ActivityLevelConfig> level { get; private set; }

	public Dictionary<int, ActivityPoolConfig> pool { get; private set; }

	public List<ActivityPoolConfig> poolList { get; private set; }

	public Dictionary<int, ActivityEntryConfig> entry { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		level = DictionaryConvert.objectDictValueByDict<ActivityLevelConfig>(parameters, "level");
		pool = DictionaryConvert.objectDictValueByDict<ActivityPoolConfig>(parameters, "pool");
		poolList = DictionaryConvert.getValuesList(pool);
		entry = DictionaryConvert.objectDictValueByDict<ActivityEntryConfig>(parameters, "entry");
	}
}
