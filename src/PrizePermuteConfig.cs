/*
 * One scheduling entry of a level: a pool id, plus the unlockTime offset and effectTime length
 * that PrizeData.prepare adds to get stayTime and overTime.
 */
using System.Collections.Generic;

public class PrizePermuteConfig : NSConfigObject
{
    public int pool { get; private set; }
    public int unlockTime { get; private set; }
    public int effectTime { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        pool = parameters.intValue("pool");
        unlockTime = parameters.intValue("unlockTime");
        effectTime = parameters.intValue("effectTime");
    }
}
