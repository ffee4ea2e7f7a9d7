/*
 * Saved progress for one activity level, holding a permute cursor and a stage index.
 * getCurrentPermute reads the cursor and advances it on every call. stageId maps the stage index
 * to a stage id capped at the level's maxStage.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityLevelData : UnitSimpleData<ActivityLevelConfig>
{
	public int index { get; private set; }

	public int stageIndex { get; private set; }

	public int stageId
	{
		get
		{
			// Stage ids start at 1, so stageIndex 0 gives 1, and with maxStage 3 a stageIndex of 5
			// still gives 3.
			return Mathf.Min(stageIndex + 1, config.maxStage);
		}
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		id = config.id;
		index = 0;
		stageIndex = 0;
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		id = DictionaryConvert.intValue(parameters, "id");
		index = DictionaryConvert.intValue(parameters, "index");
		stageIndex = DictionaryConvert.intValue(parameters, "stageIndex");
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["id"] = id;
		cacheData["index"] = index;
		cacheData["stageIndex"] = stageIndex;
		return base.toCacheData();
	}

	public ActivityPermuteConfig getCurrentPermute(ActivityDataRoot dataRoot)
	{
		ActivityPermuteConfig result = null;
		foreach (ActivityPermuteConfig permute in config.permute)
		{
			// Each rule covers from start up to but not including stop, and IC.NotFound as stop
			// means no end. Within that range it repeats count hits every interval. For example,
			// start 2, interval 5 and count 2 match indexes 2, 3, 7 and 8. interval must be
			// nonzero for the modulo.
			if (permute.start <= index && (permute.stop == IC.NotFound || permute.stop > index) && (index - permute.start) % permute.interval < permute.count)
			{
				// When several rules match, the last one in list order wins.
				result = permute;
			}
		}
		// Advances even when no rule matched, so each call consumes one index.
		index++;
		return result;
	}
}
