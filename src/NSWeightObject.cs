using System.Collections.Generic;

/// <summary>
/// A config entry with a weight for weighted picks.
/// </summary>
public class NSWeightObject : NSConfigObject
{
    public int weight { get; set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        weight = parameters.intValue("weight", weight);
    }
}
