/*
 * Reads an activity level's permute rules and stage table. It keeps stageList sorted by ascending
 * id and maxStage as the largest stage id, which is 0 when the level has no stages.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityLevelConfig : NSConfigObject
{
	public List<ActivityPermuteConfig> permute { get; private set; }

	public Dictionary<int, ActivityStageConfig> stage { get; private set; }

	public List<ActivityStageConfig> stageList { get; private set; }

	public int maxStage { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		permute = DictionaryConvert.objectListValue<ActivityPermuteConfig>(parameters, "permute");
		stage = DictionaryConvert.objectDictValueByDict<ActivityStageConfig>(parameters, "stage");
		stageList = DictionaryConvert.getValuesList(stage);
		stageList.Sort((ActivityStageConfig x, ActivityStageConfig y) => x.id.CompareTo(y.id));
		maxStage = 0;
		foreach (ActivityStageConfig item in stageList)
		{
			maxStage = Mathf.Max(maxStage, item.id);
		}
	}
}
