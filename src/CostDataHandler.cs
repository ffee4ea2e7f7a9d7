/*
 * Loads cost definitions from a protobuf binary asset and answers lookups by cost id. It can
 * return the whole config, the first cost entry, the raw repeated field or a List copy of that
 * field.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

public class CostDataHandler : SimpleProtoBufConfigHandler<CostConfigRoot, CostDataHandler>
{
    public override string module
    {
        get
        {
            return "cost";
        }
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // configRoot is replaced wholesale on each load with the tree parsed from this asset's
        // bytes.
        this.configRoot = CostConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    public CostConfig getCostConfig(int costId)
    {
        // Every getter below goes through this lookup, so they all behave alike for an unknown
        // costId.
        return this.configRoot.Config[costId];
    }


    public ObjectKeyCount getFirstCost(int costId)
    {
        return getCostConfig(costId).FirstCost;
    }


    public RepeatedField<ObjectKeyCount> getCostRepeatField(int costId)
    {
        return getCostConfig(costId).List;
    }

    public List<ObjectKeyCount> getCostList(int costId)
    {
        // Gives a List so that callers such as ObjectDataHandler.CheckEnough and getLackCountList
        // can take List<ObjectKeyCount>.
        return RepeatedFieldConvert.toList(this.getCostRepeatField(costId));
    }
}
