/*
 * Charges a cost against the player's resources, whether it comes as a cost id, a list or a single
 * entry. Every overload ends in claimCostByParameters, using ClaimRewardParameters.Default when no
 * parameters are passed.
 */
using System;
using System.Collections.Generic;

public partial class EducationData
{
    public void claimCostId(int costId, string source="")
    {
        claimCostIdByParamters(costId, ClaimRewardParameters.Default, source);
    }

    public void claimCostIdByParamters(int costId, ClaimRewardParameters parameters, string source = "")
    {
        claimCostListByParameters(ConfigHandler<CostDataHandler>.Instance.getCostList(costId), parameters, source);
    }

    public void claimCostList(List<ObjectKeyCount> list, string source = "")
    {
        claimCostListByParameters(list, ClaimRewardParameters.Default, source);
    }

    public void claimCostListByParameters(List<ObjectKeyCount> list, ClaimRewardParameters parameters, string source = "")
    {
        // Entries are charged one at a time in list order, each with the same parameters and
        // source.
        foreach (var item in list)
        {
            claimCostByParameters(item,parameters, source);
        }
    }

    public void claimCost(ObjectKeyCount item, string source = "")
    {
        claimCostByParameters(item, ClaimRewardParameters.Default,source);
    }

    public void claimCostByParameters(ObjectKeyCount item,ClaimRewardParameters parameters, string source = "")
    {
        // Only objects whose config type is "resource" are charged; any other type passes through
        // without effect.
        var type = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key).Type;
        if (type == "resource")
        {
            if (item.Key == "gold")
            {
                // The configured count is scaled by parameters.multiple before charging, so a
                // count of 100 with multiple 2 costs 200 gold; gem, popularity and comexp are
                // scaled the same way.
                costGold(item.Count * parameters.multiple, source);
            }
            else if (item.Key == "exp")
            {
                
            }
            else if (item.Key == "gem")
            {
                costGem(item.Count * parameters.multiple, source);
            }
            else if (item.Key == "popularity")
            {
                costPopularity(item.Count * parameters.multiple, source);
            }
            else if (item.Key == "comexp")
            {
                costComExp(item.Count * parameters.multiple, source);
            }
        }
    }
}
