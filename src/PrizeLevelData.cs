/*
 * Tracks a level's runtime status, year and stage progress. refresh switches to Stay once per new
 * year, prepare switches back, and changeComExp only ever moves stageIndex forward.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class PrizeLevelStatus
{
    public const int None = 0;
    public const int Prepare = 1;
    public const int Stay = 2;
}

public class PrizeLevelData : UnitSimpleData<PrizeLevelConfig>
{
    public int status { get; private set; }
    public int year { get; private set; }
    public int index { get; private set; }
    public int stageIndex { get; private set; }
    /// <summary>
    /// A one-based stage id capped at maxStage: stageIndex 2 with maxStage 5 gives 3, and
    /// stageIndex 5 gives 5.
    /// </summary>
    public int stageId { get { return Mathf.Min(stageIndex + 1, config.maxStage); } }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        status = PrizeLevelStatus.Prepare;
        year = 0;
        index = 0;
        stageIndex = 0;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        status = parameters.intValue("status");
        year = parameters.intValue("year");
        index = parameters.intValue("index");
        stageIndex = parameters.intValue("stageIndex");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["year"] = year;
        cacheData["index"] = index;
        cacheData["stageIndex"] = stageIndex;
        return base.toCacheData();
    }

    public void refresh(int newYear)
    {
        // A call with the same year does nothing, so repeated calls within one year keep any
        // status set by prepare.
        if (year == newYear)
        {
            return;
        }

        year = newYear;
        status = PrizeLevelStatus.Stay;
    }

    public void changeComExp(double comexp)
    {
        // Walks forward from the current stage while each stage's requireRate is at most comexp.
        // For example, rates [0, 100, 500] with comexp 200 end at stageIndex 1, and a lower comexp
        // never moves it back.
        for (int i = stageIndex; i < config.stageList.Count; ++i)
        {
            if (config.stageList[i].requireRate > comexp)
            {
                break;
            }
            stageIndex = i;
        }
    }

    public void prepare()
    {
        status = PrizeLevelStatus.Prepare;
    }
}
