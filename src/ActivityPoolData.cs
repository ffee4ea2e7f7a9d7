/*
 * Saved state for one activity pool. It builds a SimpleSequenceData from the pool config, either
 * fresh or from the saved "pool" dictionary, and caches its id with the sequence's own cache.
 */
using System.Collections.Generic;

public class ActivityPoolData : UnitSimpleData<ActivityPoolConfig>
{
	public SimpleSequenceData pool { get; private set; }

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		id = config.id;
		pool = new SimpleSequenceData();
		// Passes null in place of saved parameters so the sequence is built from config alone.
		pool.reloadData(null, config.pool);
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		id = DictionaryConvert.intValue(parameters, "id");
		pool = new SimpleSequenceData();
		pool.reloadData(DictionaryConvert.dictionaryValue(parameters, "pool"), config.pool);
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["id"] = id;
		cacheData["pool"] = pool.toCacheData();
		return base.toCacheData();
	}
}
