/*
 * Reads a resource's starting count, url and limit, then fetches its shared object config by the
 * resource category and id.
 */
using System.Collections.Generic;

public class ResourceConfig : NSConfigObject
{
    public double count { get; private set; }
    public string url { get; private set; }
    public double limit { get; private set; }

    public ObjectConfig objectConfig { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        count = parameters.doubleValue("count");
        url = parameters.stringValue("url");
        // A limit of 0 or less leaves counts uncapped in ResourceData.reloadCount.
        limit = parameters.doubleValue("limit");
        objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", id);
    }
}
