/*
 * One stage of a level. requireRate serves as the comexp threshold in PrizeLevelData.changeComExp
 * and as the requirement multiplier in PrizeData; rewardRate scales rank rewards.
 */
using System.Collections.Generic;

public class PrizeStageConfig : NSConfigObject
{
    public float requireRate { get; private set; }
    public float passRate { get; private set; }
    public float rewardRate { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        requireRate = parameters.floatValue("requireRate");
        passRate = parameters.floatValue("passRate");
        rewardRate = parameters.floatValue("rewardRate");
    }
}
