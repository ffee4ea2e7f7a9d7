/*
 * Per-activity state that moves through integer statuses. unlock moves 1 to 2, begin moves 2 to 3,
 * increaseTime moves 3 to 4 once the target time is reached, claim moves 4 to 1, and lockBack
 * moves 2 to 1. The type "normal" resolves entryId against the activity entry configs, and "story"
 * resolves it against story configs. reloadDataByData does not restore entry or story, so
 * reloadEntry must run afterwards before entry is read.
 */
using System.Collections.Generic;

public class ActivityData : UnitSimpleData<ActivityConfig>
{
	public bool lockByWindow;

	public int status { get; private set; }

	public int entryId { get; private set; }

	public int targetTime { get; private set; }

	public List<int> idolId { get; private set; }

	public string type { get; private set; }

	public bool isNew { get; private set; }

	public Dictionary<string, int> gender { get; private set; }

	public float requireRate { get; private set; }

	public float rewardRate { get; private set; }

	public List<ObjectKeyCount> reward { get; private set; }

	public ActivityEntryConfig entry { get; private set; }

	public StoryConfig story { get; private set; }

	public override void initialize()
	{
		base.initialize();
		gender = new Dictionary<string, int>();
		reward = new List<ObjectKeyCount>();
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		id = config.id;
		// A config reload starts the activity at status 1 with no entry, no idols and type
		// "normal".
		entryId = IC.NotFound;
		status = 1;
		targetTime = 0;
		idolId = new List<int>();
		isNew = false;
		type = "normal";
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		id = DictionaryConvert.intValue(parameters, "id");
		entryId = DictionaryConvert.intValue(parameters, "entryId");
		status = DictionaryConvert.intValue(parameters, "status");
		targetTime = DictionaryConvert.intValue(parameters, "targetTime");
		idolId = DictionaryConvert.intListValue(parameters, "idolId");
		isNew = DictionaryConvert.boolValue(parameters, "isNew");
		type = DictionaryConvert.stringValue(parameters, "type");
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["id"] = id;
		cacheData["entryId"] = entryId;
		cacheData["status"] = status;
		cacheData["targetTime"] = targetTime;
		cacheData["idolId"] = idolId;
		cacheData["isNew"] = isNew;
		cacheData["type"] = type;
		return base.toCacheData();
	}

	public void reloadEntry(ActivityDataRoot activityDataRoot, StoryDataRoot storyDataRoot)
	{
		// When entryId is IC.NotFound nothing is resolved, and entry and story keep their previous
		// values.
		if (entryId != IC.NotFound)
		{
			if (type == "normal")
			{
				entry = DictionaryConvert.objectValue(activityDataRoot.config.entry, entryId, (ActivityEntryConfig)null);
			}
			else if (type == "story")
			{
				story = DictionaryConvert.objectValue(storyDataRoot.config.configs, entryId, (StoryConfig)null);
			}
		}
	}

	public void unlock(ActivityDataRoot activityDataRoot, StoryDataRoot storyDataRoot, int entryId)
	{
		// Only status 1 can unlock; calls in any other status are ignored.
		if (status == 1)
		{
			status = 2;
			idolId.Clear();
			isNew = true;
			this.entryId = entryId;
			// A non-null activityDataRoot selects a "normal" entry; passing null selects a "story"
			// entry from storyDataRoot.
			if (activityDataRoot != null)
			{
				type = "normal";
			}
			else
			{
				type = "story";
			}
			reloadEntry(activityDataRoot, storyDataRoot);
		}
	}

	public void view()
	{
		isNew = false;
	}

	public void reloadRate(ActivityLevelData levelData)
	{
		reward.Clear();
		// Looks up the stage by levelData.stageId; that stage must exist in the level's stage
		// table.
		ActivityStageConfig activityStageConfig = DictionaryConvert.objectValue(levelData.config.stage, levelData.stageId, (ActivityStageConfig)null);
		requireRate = activityStageConfig.requireRate;
		rewardRate = activityStageConfig.rewardRate;
		foreach (ObjectKeyCount rewardConfig in entry.reward)
		{
			// Scales each entry reward by the stage rate, for example a count of 100 with
			// rewardRate 1.5 becomes 150.
			reward.Add(new ObjectKeyCount(rewardConfig.Key, rewardConfig.Count * rewardRate));
		}
	}

	public bool begin(CompanyDataRoot companyDataRoot, List<IdolData> idolDatas)
	{
		if (status != 2)
		{
			return false;
		}
		status = 3;
		// Replaces any previous assignment with the ids of the idols now sent.
		idolId.Clear();
		foreach (IdolData idolData in idolDatas)
		{
			idolId.Add(idolData.id);
		}
		// For example, company time 1000 with effectTime 300 gives targetTime 1300.
		targetTime = companyDataRoot.time + entry.effectTime;
		return true;
	}

	public void claim()
	{
		if (status == 4)
		{
			status = 1;
			entryId = IC.NotFound;
			entry = null;
		}
	}

	public bool lockBack()
	{
		if (status != 2)
		{
			return false;
		}
		status = 1;
		entryId = IC.NotFound;
		entry = null;
		return true;
	}

	public bool increaseTime(CompanyDataRoot companyDataRoot)
	{
		// Completes only a running activity, and only once company time reaches targetTime;
		// earlier calls return false.
		if (status == 3 && targetTime <= companyDataRoot.time)
		{
			status = 4;
			return true;
		}
		return false;
	}

	public bool matchMarket(MarketData marketData)
	{
		// Matches when any single key in the entry's requirements also appears in the market's
		// requirements, not only when all of them do.
		foreach (KeyValuePair<string, int> require in entry.require)
		{
			if (marketData.config.require.ContainsKey(require.Key))
			{
				return true;
			}
		}
		return false;
	}
}
