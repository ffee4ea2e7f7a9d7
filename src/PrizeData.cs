/*
 * Tracks one prize's runtime progress as a state machine over PrizeStatus values, storing its
 * timing, achieved rank and scaled rewards. unlock moves Lock to Unlock, and prepare schedules a
 * window and moves to Prepare. increaseTime then advances Prepare to Stay and Stay to Over as the
 * company clock passes stayTime and overTime. passRank records a rank during Stay, and
 * claimRankReward moves Rank to Over. prepare sets isNew, and view clears it. reloadRate fills
 * requireRate, rewardRate and reward from the level's current stage.
 */
using System.Collections.Generic;

public class PrizeStatus
{
    public const int Lock = 0;
    public const int Unlock = 1;
    public const int Prepare = 2;
    public const int Stay = 3;
    public const int Rank = 4;
    public const int Over = 5;
}

public class PrizeData : UnitSimpleData<PrizeConfig>
{
    public int status { get; private set; }
    public int year { get; private set; }
    public int stayTime { get; private set; }
    public int overTime { get; private set; }
    public float requireRate { get; private set; }
    public float rewardRate { get; private set; }
    public int rank { get; private set; }
    public bool isNew { get; private set; }

    public Dictionary<int, List<ObjectKeyCount>> reward { get; private set; }

    /// <summary>
    /// Uses integer division: year 2 with stayTime 400 gives (400 - 360) / 30 + 1 = 2.
    /// </summary>
    public int month { get { return (stayTime - (year - 1) * 360) / 30 + 1; } }
    /// <summary>
    /// The base requirement scaled by the stage rate from reloadRate; it stays 0 until that call.
    /// </summary>
    public double requireComExp { get { return config.requireComExp * requireRate; } }

    public override void initialize()
    {
        base.initialize();

        reward = new Dictionary<int, List<ObjectKeyCount>>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        status = PrizeStatus.Lock;
        year = 0;
        stayTime = 0;
        overTime = 0;
        rank = IC.NotFound;
        isNew = false;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        status = parameters.intValue("status");
        year = parameters.intValue("year");
        stayTime = parameters.intValue("stayTime");
        overTime = parameters.intValue("overTime");
        rank = parameters.intValue("rank");
        isNew = parameters.boolValue("isNew");
    }

    public override Dictionary<string, object> toCacheData()
    {
        // The reward map and the rates are not cached here; reloadRate rebuilds them.
        cacheData["status"] = status;
        cacheData["year"] = year;
        cacheData["stayTime"] = stayTime;
        cacheData["overTime"] = overTime;
        cacheData["rank"] = rank;
        cacheData["isNew"] = isNew;
        return base.toCacheData();
    }

    public void view()
    {
        isNew = false;
    }

    public bool unlock(int currentCompany)
    {
        if (status != PrizeStatus.Lock)
        {
            return false;
        }

        status = PrizeStatus.Unlock;
        return true;
    }

    public void prepare(CompanyDataRoot companyDataRoot, PrizePermuteConfig permute)
    {
        // Only an unlocked or finished prize can be scheduled, so Over loops back into a new
        // round.
        if (status != PrizeStatus.Unlock && status != PrizeStatus.Over)
        {
            return;
        }

        year = companyDataRoot.year;
        // Example: yearTime 100, unlockTime 30 and effectTime 60 give stayTime 130 and overTime
        // 190.
        stayTime = companyDataRoot.yearTime + permute.unlockTime;
        overTime = stayTime + permute.effectTime;

        status = PrizeStatus.Prepare;
        isNew = true;
    }

    public void reloadRate(PrizeLevelData levelData)
    {
        // Cleared first so that only ranks present in the current config remain.
        reward.Clear();
        var stageConfig = levelData.config.stage.objectValue(levelData.stageId, null as PrizeStageConfig);
        requireRate = stageConfig.requireRate;
        rewardRate = stageConfig.rewardRate;

        foreach (var pair in config.rank)
        {
            var list = new List<ObjectKeyCount>();
            foreach (var rewardConfig in pair.Value.reward)
            {
                // Each reward count is multiplied by the stage rate, e.g. 100 at rewardRate 1.5
                // becomes 150.
                list.Add(new ObjectKeyCount(rewardConfig.Key, rewardConfig.Count * rewardRate));
            }
            reward[pair.Key] = list;
        }
    }

    public bool increaseTime(CompanyDataRoot companyDataRoot)
    {
        // Moves at most one step per call, so a prize whose overTime has also passed reaches Over
        // only on the next call. The return value is true when the status changed.
        if (status == PrizeStatus.Prepare)
        {
            if (companyDataRoot.time >= stayTime)
            {
                status = PrizeStatus.Stay;
                return true;
            }
        }
        else if (status == PrizeStatus.Stay)
        {
            if (companyDataRoot.time >= overTime)
            {
                status = PrizeStatus.Over;
                return true;
            }
        }

        return false;
    }

    public int passRank(int rank)
    {
        if (status != PrizeStatus.Stay)
        {
            return IC.NotFound;
        }

        this.rank = rank;
        status = PrizeStatus.Rank;

        return this.rank;
    }

    public void claimRankReward()
    {
        if (status != PrizeStatus.Rank)
        {
            return;
        }

        status = PrizeStatus.Over;
    }
}
