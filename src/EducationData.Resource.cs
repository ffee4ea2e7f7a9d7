/*
 * Keeps the player's resource balances, which live in cached records of ResourceDataHandler keyed
 * by numeric id. The per-resource add, cost, check and lack wrappers pass literal ids and funnel
 * into addResource, costResource, checkResourceEnough and getResourceLackCount. Every add or cost
 * clamps the balance at zero and reports the flow to StatManager. It then goes through
 * saveResource, which marks the "resource" cache entry and raises changeResourceEvent with the id.
 * Reward claiming turns a reward id or list into key/count pairs and applies each through the same
 * add path, scaled by the parameters' multiple.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class EducationData
{
    /// <summary>
    /// Raised by saveResource with the id of the resource that changed; stopResource drops every
    /// handler at once, so subscribers must add themselves again after a restart.
    /// </summary>
    public event Action<int> changeResourceEvent;

    public ResourceData getResourceData(int id)
    {
        return DataHandler<ResourceDataHandler>.Instance.getCacheData(id);
    }

    public double totalGold { get { return resourceCount(Resource.Gold); } }
    public double totalGem { get { return resourceCount(Resource.Gem); } }
    public double totalPopularity { get { return resourceCount(Resource.Popularity); } }
    public double totalComExp { get { return resourceCount(Resource.ComExp); } }
    public double totalActItem { get { return resourceCount(Resource.ActItem); } }
    public double totalVocalItem { get { return resourceCount(Resource.VocalItem); } }

    /// <summary>
    /// Reads the count stored on the cached record, which is the value each of the total properties
    /// above goes through.
    /// </summary>
    public double resourceCount(int id)
    {
        return getResourceData(id).count;
    }

    void startResource()
    {
    }

    void stopResource()
    {
        changeResourceEvent = null;
    }

    //增加金币
    public void addGold(double count, string source = "")
    {
        addResource(1, count, source);
    }

    //消耗金币
    public void costGold(double count, string source = "")
    {
        costResource(1, count, source);
    }

    //增加宝石
    public void addGem(double count, string source = "")
    {
        addResource(2, count, source);
    }

    //消耗宝石
    public void costGem(double count, string source = "")
    {
        costResource(2, count, source);
    }

    //增加人气点
    public void addPopularity(double count, string source = "")
    {
        addResource(3, count, source);
    }

    //消耗人气点
    public void costPopularity(double count, string source = "")
    {
        costResource(3, count, source);
    }

    public void addComExp(double count, string source = "")
    {
        addResource(4, count, source);
    }

    public void costComExp(double count, string source = "")
    {
        costResource(4, count, source);
    }

    public void addActItem(double count, string source = "")
    {
        addResource(5, count, source);
    }

    public void costActItem(double count, string source = "")
    {
        costResource(5, count, source);
    }

    public void addVocalItem(double count, string source = "")
    {
        addResource(6, count, source);
    }

    public void costVocalItem(double count, string source = "")
    {
        costResource(6, count, source);
    }

    /// <summary>
    /// Adds count and clamps the result at zero, so a negative count acts as a cost that can't go
    /// below zero: with 30 gold, addResource(1, -50) leaves 0.
    /// </summary>
    public void addResource(int id, double count, string source = "")
    {
        var rd = DataHandler<ResourceDataHandler>.Instance.getCacheData(id);
        rd.reloadCount(Mathd.Max(rd.count + count, 0));
        // Statistics get the change and the new balance truncated to int, so 12.7 is logged as 12;
        // flag 1 marks a gain here, and costResource passes 0.
        Singleton<StatManager>.Instance.gt_moneyflow(rd.id, LocalizedUtils.StringForKey(rd.objectConfig.Title), 1, (int)count, (int)rd.count, source);
        // Saving comes after reloadCount, so changeResourceEvent listeners read the updated
        // balance.
        saveResource(id);
    }

    /// <summary>
    /// A cost larger than the balance is not refused: with 30 held, a cost of 50 leaves 0. The
    /// check methods below are the separate way to test affordability.
    /// </summary>
    public void costResource(int id, double count, string source = "")
    {
        var rd = DataHandler<ResourceDataHandler>.Instance.getCacheData(id);
        rd.reloadCount(Mathd.Max(rd.count - count, 0));
        Singleton<StatManager>.Instance.gt_moneyflow(rd.id, LocalizedUtils.StringForKey(rd.objectConfig.Title), 0, (int)count, (int)rd.count, source);
        saveResource(id);
    }

    //检查金币是否能消耗
    public bool checkGoldEnough(double cost)
    {
        return checkResourceEnough(1, cost);
    }

    //获取金币缺少数量
    public double getGoldLackCount(double cost)
    {
        return getResourceLackCount(1, cost);
    }

    public bool checkGemEnough(double cost)
    {
        return checkResourceEnough(2, cost);
    }

    public double getGemLackCount(double cost)
    {
        return getResourceLackCount(2, cost);
    }

    public bool checkComExpEnough(double cost)
    {
        return checkResourceEnough(4, cost);
    }

    public double getComExpLackCount(double cost)
    {
        return getResourceLackCount(4, cost);
    }

    public bool checkActItemEnough(double cost)
    {
        return checkResourceEnough(5, cost);
    }

    public double getActItemLackCount(double cost)
    {
        return getResourceLackCount(5, cost);
    }

    public bool checkVocalItemEnough(double cost)
    {
        return checkResourceEnough(6, cost);
    }

    public double getVocalItemLackCount(double cost)
    {
        return getResourceLackCount(6, cost);
    }

    public bool checkResourceEnough(int id, double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.checkEnough(id, cost);
    }

    public double getResourceLackCount(int id, double cost)
    {
        return DataHandler<ResourceDataHandler>.Instance.getLackCount(id, cost);
    }

    /// <summary>
    /// Marks the "resource" cache entry through addCacheData, then notifies listeners with the id.
    /// </summary>
    public void saveResource(int id)
    {
        addCacheData("resource");
        changeResourceEvent?.Invoke(id);
    }

    public void claimRewardId(int rewardId, string source = "")
    {
        claimRewardIdByParamters(rewardId, ClaimRewardParameters.Default, source);
    }

    /// <summary>
    /// Looks up the reward's key/count list in the RewardDataHandler config and applies it entry by
    /// entry.
    /// </summary>
    public void claimRewardIdByParamters(int rewardId, ClaimRewardParameters parameters, string source = "")
    {
        claimRewardListByParameters(ConfigHandler<RewardDataHandler>.Instance.getRewardList(rewardId), parameters, source);
    }

    public void claimRewardList(List<ObjectKeyCount> list, string source = "")
    {
        claimRewardListByParameters(list, ClaimRewardParameters.Default, source);
    }

    /// <summary>
    /// Entries are applied one at a time, so each gold, gem, popularity or comexp entry saves and
    /// raises changeResourceEvent on its own.
    /// </summary>
    public void claimRewardListByParameters(List<ObjectKeyCount> list, ClaimRewardParameters parameters, string source = "")
    {
        foreach (var item in list)
        {
            claimRewardByParameters(item, parameters, source);
        }
    }

    public void claimReward(ObjectKeyCount item, string source = "")
    {
        claimRewardByParameters(item, ClaimRewardParameters.Default,source);
    }

    /// <summary>
    /// Only objects whose config type is "resource" are handled, and among them only the keys gold,
    /// exp, gem, popularity and comexp; any other key or type is skipped without notice. Counts are
    /// multiplied by parameters.multiple, so 100 gold with multiple 2 adds 200.
    /// </summary>
    public void claimRewardByParameters(ObjectKeyCount item,ClaimRewardParameters parameters, string source = "")
    {
        var type = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key).Type;
        if (type == "resource")
        {
            if (item.Key == "gold")
            {
                addGold(item.Count * parameters.multiple, source);
            }
            else if (item.Key == "exp")
            {
                // Exp goes to the user level path in addExp rather than to a resource id, and the
                // source is not passed on.
                addExp(item.Count * parameters.multiple);
            }
            else if (item.Key == "gem")
            {
                addGem(item.Count * parameters.multiple, source);
            }
            else if (item.Key == "popularity")
            {
                addPopularity(item.Count * parameters.multiple, source);
            }
            else if (item.Key == "comexp")
            {
                addComExp(item.Count * parameters.multiple, source);
            }
        }
    }
}
