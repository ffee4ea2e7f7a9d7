/*
 * Root of all activity data. It adds the unlocked company level, per-level progress and pool
 * sequence state to the per-activity items kept by the base root. Both reload paths rebuild the
 * level and pool dictionaries, from config alone or from saved parameters. updateValue then
 * refreshes poolList and picks levelData, the level keyed by company. After a data reload,
 * reloadEntry resolves each activity's entry, since saved data holds only entry ids.
 */
using System.Collections.Generic;

public class ActivityDataRoot : SimpleDataRoot<ActivityConfig, ActivityData, ActivityConfigRoot>
{
	public int company { get; private set; }

	public Dictionary<int, ActivityLevelData> level { get; private set; }

	public Dictionary<int, ActivityPoolData> pool { get; private set; }

	public List<ActivityPoolData> poolList { get; private set; }

	public ActivityLevelData levelData { get; private set; }

	public override void initialize()
	{
		base.initialize();
		level = new Dictionary<int, ActivityLevelData>();
		pool = new Dictionary<int, ActivityPoolData>();
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		company = 0;
		// Passes null in place of saved parameters so each level and pool item is built from its
		// config.
		loadUserDataByList<ActivityLevelConfig, ActivityLevelData>(null, "level", level, config.level);
		loadUserDataByList<ActivityPoolConfig, ActivityPoolData>(null, "pool", pool, config.pool);
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		company = DictionaryConvert.intValue(parameters, "company");
		loadUserDataByList<ActivityLevelConfig, ActivityLevelData>(parameters, "level", level, config.level);
		loadUserDataByList<ActivityPoolConfig, ActivityPoolData>(parameters, "pool", pool, config.pool);
	}

	protected override void updateValue()
	{
		base.updateValue();
		poolList = DictionaryConvert.getValuesList(pool);
		// Gives null when no level is keyed by the current company number, such as the initial
		// company 0 without a level 0.
		levelData = DictionaryConvert.objectValue(level, company, (ActivityLevelData)null);
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["company"] = company;
		// Each child writes its fields into its own cache dictionary before the base cache is
		// returned.
		foreach (KeyValuePair<int, ActivityLevelData> item in level)
		{
			item.Value.toCacheData();
		}
		foreach (KeyValuePair<int, ActivityPoolData> poolItem in pool)
		{
			poolItem.Value.toCacheData();
		}
		return base.toCacheData();
	}

	public void unlockCompany(int company)
	{
		this.company = company;
		// Selects levelData directly, so it follows the new company without waiting for
		// updateValue.
		levelData = DictionaryConvert.objectValue(level, company, (ActivityLevelData)null);
	}

	public void reloadEntry(StoryDataRoot storyDataRoot)
	{
		foreach (ActivityData data in dataList)
		{
			data.reloadEntry(this, storyDataRoot);
		}
	}
}
