/*
 * Resource module handler that finds a cached ResourceData by id and hands enough/lack checks to
 * it. The lookup defaults to null for unknown ids, which checkEnough and getLackCount dereference.
 */
using GameLib;

public class ResourceDataHandler: SimpleDataHandler<ResourceConfigRoot, ResourceDataRoot, ResourceDataHandler>
{
    public override string module {
        get { return "resource"; }
    }

    public ResourceData getCacheData(int id)
    {
        return dataRoot.datas.objectValue(id, null);
    }

    public bool checkEnough(int id, double cost)
    {
        return getCacheData(id).checkEnough(cost);
    }

    public double getLackCount(int id, double cost)
    {
        return getCacheData(id).getLackCount(cost);
    }
}
