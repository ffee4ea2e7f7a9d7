/*
 * Builds one prize definition from parameters: text fields, stat and gender requirements, rank
 * rewards and battle entries, plus a few derived values. PrizeConfigRoot calls reload once its
 * idol and company tables exist, so that each rank can resolve its references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrizeConfig : NSConfigObject
{
    public string title { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public Dictionary<string, int> require { get; private set; }
    public Dictionary<string, int> gender { get; private set; }
    public List<RequireConfig> requireList { get; private set; }
    public List<RequireConfig> genderList { get; private set; }
    public Dictionary<int, PrizeRankConfig> rank { get; private set; }
    public List<PrizeRankConfig> rankList { get; private set; }
    public Dictionary<int, PrizeBattleConfig> battle { get; private set; }

    /// <summary>
    /// Sum of all gender counts, e.g. {male: 2, female: 3} gives 5.
    /// </summary>
    public int totalIdol { get; private set; }
    public double requireComExp { get; private set; }
    public string requireProperty { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        title = parameters.stringValue("title");
        name = parameters.stringValue("name");
        desc = parameters.stringValue("desc");
        require = parameters.stringIntDictValue("require");
        gender = parameters.stringIntDictValue("gender");
        requireList = parameters.requireConfigList("require");
        genderList = parameters.requireConfigList("gender");
        rank = parameters.objectDictValueByList<PrizeRankConfig>("rank");
        // Sorted by id, which PrizeRankConfig sets to its rank number, so the list ends up in
        // ascending rank order.
        rankList = rank.getValuesList();
        rankList.Sort((x, y) => x.id.CompareTo(y.id));
        battle = parameters.objectDictValueByDict<PrizeBattleConfig>("battle");
        title = parameters.stringValue("title");
        totalIdol = 0;
        foreach (var pair in gender)
        {
            totalIdol += pair.Value;
        }

        // The comexp entry is read with 0 passed as its fallback. Any other key becomes
        // requireProperty: if several remain, the last one enumerated wins, and if none remain it
        // stays null.
        requireComExp = require.objectValue("comexp", 0);
        foreach (var pair in require)
        {
            if (pair.Key != "comexp")
            {
                requireProperty = pair.Key;
            }
        }
    }

    /// <summary>
    /// Needs configRoot's idol and company tables to be filled before the call.
    /// </summary>
    public void reload(PrizeConfigRoot configRoot)
    {
        foreach (var rank in rankList)
        {
            rank.reload(configRoot);
        }
    }
}
