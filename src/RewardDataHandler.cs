/*
 * Loads reward definitions from a protobuf asset into a map keyed by reward id, and returns a
 * reward's config, its first entry or its entries as a List.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

public class RewardDataHandler : SimpleProtoBufConfigHandler<RewardConfigRoot, RewardDataHandler>
{
    public override string module
    {
        get
        {
            return "reward";
        }
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        this.configRoot = RewardConfigRoot.Parser.ParseFrom(textAsset.bytes);

    }

    public ObjectKeyCount getFirstReward(int rewardId)
    {
        return getRewardConfig(rewardId).FirstReward;
    }

    public List<ObjectKeyCount> getRewardList(int rewardId)
    {
        // rewardId is a map key, not a list position, so the MapField indexer throws
        // KeyNotFoundException for an id missing from the asset.
        return RepeatedFieldConvert.toList(this.configRoot.Config[rewardId].List);
    }

    public MapField<int, RewardConfig> getRewardConfigs()
    {
        // Returns the live map, not a copy, so any change a caller makes is seen by every later
        // lookup.
        return this.configRoot.Config;
    }


    public RewardConfig getRewardConfig(int rewardId)
    {
        return this.configRoot.Config[rewardId];
    }


}
