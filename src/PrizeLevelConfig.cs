/*
 * Describes a prize level: its list of permute schedules and its stages, which are kept both by id
 * and as an id-sorted list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PrizeLevelConfig : NSConfigObject
{
    public List<PrizePermuteConfig> permute { get; private set; }

    public Dictionary<int, PrizeStageConfig> stage { get; private set; }
    public List<PrizeStageConfig> stageList { get; private set; }
    public int maxStage { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        permute = parameters.objectListValue<PrizePermuteConfig>("permute");
        stage = parameters.objectDictValueByDict<PrizeStageConfig>("stage");
        stageList = stage.getValuesList();
        stageList.Sort((x, y) => x.id.CompareTo(y.id));

        // The largest stage id, or 0 when there are no stages; PrizeLevelData.stageId is capped by
        // it.
        maxStage = 0;
        foreach (var stageConfig in stageList)
        {
            maxStage = Mathf.Max(maxStage, stageConfig.id);
        }
    }
}
