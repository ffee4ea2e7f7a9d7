/*
 * Keeps a string-keyed dictionary of cached values, created by the overridable initialize, and
 * toCacheData hands back that same dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 单位缓存数据
/// </summary>
public class UnitCacheData : NSConfigObject
{
    /// <summary>
    /// 缓存数据
    /// </summary>
    public Dictionary<string, object> cacheData;

    public UnitCacheData()
    {
        // initialize is virtual, so a subclass override runs here, before that subclass's own
        // constructor body.
        initialize();
    }

    public virtual void initialize() 
    {
        cacheData = new Dictionary<string, object>();
    }

    public virtual Dictionary<string, object> toCacheData()
    {
        return cacheData;
    }
}
