/*
 * Loads item definitions from a protobuf asset, indexes them by key and answers stock checks
 * against cost lists. Lack counts come only from ResourceDataHandler, for items of type
 * "resource"; every other type reports no lack. CheckEnough and getLackCountList pull cost lists
 * from CostDataHandler, while mergeObjectList and multiplyObjectConfig build new ObjectKeyCount
 * lists without changing their inputs. OnLoadConfig must run before any lookup by key, because
 * GetObjectConfig(key) reads only _objectMap.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

public class ObjectDataHandler : SimpleProtoBufConfigHandler<ObjectConfigRoot, ObjectDataHandler>
{
    public override string module
    {
        get
        {
            return "object";
        }
    }

    /// <summary>
    /// 物品 资源
    /// </summary>
    public const string ObjectTypeResource = "resource";

    /// <summary>
    /// Key index rebuilt on every config load; GetObjectConfig(string) reads only this map, while
    /// GetObjectConfig(type, fid) scans the list.
    /// </summary>
    private Dictionary<string, ObjectConfig> _objectMap;

    protected override void OnInit()
    {
        base.OnInit();
        this._objectMap = new Dictionary<string, ObjectConfig>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

		this.configRoot = ObjectConfigRoot.Parser.ParseFrom(textAsset.bytes);

        // Cleared before refilling. Dictionary.Add throws ArgumentException if two configs share a
        // Key, which stops the load partway through.
        this._objectMap.Clear();
        foreach (var item in this.configRoot.Config)
        {
            this._objectMap.Add(item.Key, item);
        }
    }

    public void cleanCacheData()
    {
        // Calls CleanCache on every config; cleanDataByType does the same for one type and
        // cleanDataByKey for one key.
        foreach (var item in this.configRoot.Config)
        {
            item.CleanCache();
        }
    }

	public RepeatedField<ObjectConfig> getObjectConfigs()
	{
        return this.configRoot.Config;
	}

    public void cleanDataByKey(string key)
    {
        // The key must exist in the loaded config, since GetObjectConfig returns null for an empty
        // or unknown key.
        GetObjectConfig(key).CleanCache();
    }

    public void cleanDataByType(string type)
    {
        foreach (var item in this.configRoot.Config)
        {
            if (item.Type == type)
            {
                item.CleanCache();
            }
        }
    }

    public string getObjectKey(string type, int fid)
    {
        // Returns the Key of the first config matching type and fid; that pair must exist.
        return GetObjectConfig(type, fid).Key;
    }

    /// <summary>
    /// 获取 ObjectConfig
    /// </summary>
    /// <returns>[description]</returns>
    /// <param name="key">Key.</param>
    public ObjectConfig GetObjectConfig(string key)
    {
        // Empty and unknown keys both log an error and return null rather than throw.
        if (string.IsNullOrEmpty(key))
        {
            Debug.LogError("GetObjectConfig is null ");
            return null;
        }
        ObjectConfig config;
        if (this._objectMap.TryGetValue(key, out config))
        {
            return config;
        }
        Debug.LogError("Can't GetObjectConfig key " + key);

        return null;
    }

    /// <summary>
    /// 获取 ObjectConfig
    /// </summary>
    /// <returns>[description]</returns>
    /// <param name="type">Type.</param>
    /// <param name="fid">Fid.</param>
    public ObjectConfig GetObjectConfig(string type, int fid)
    {
        // Linear scan in config order: the first match wins when several share type and fid, and
        // null means none matched.
        foreach (var item in this.configRoot.Config)
        {
            if (item.Type == type && item.Fid == fid)
            {
                return item;
            }
        }

        return null;
    }

    public ServerErrorCode checkEnough(ObjectKeyCount item)
    {
        if (ObjectConvert.isNull(item))
        {
            // A null item counts as enough.
            return ServerErrorCode.NO_ERROR;
        }
        ServerErrorCode errorCode = ServerErrorCode.NO_ERROR;
        // item.Key must name a loaded config, since getLackCount reads its Type.
        ObjectConfig config = GetObjectConfig(item.Key);
        if (getLackCount(item) > 0)
        {
            // Gold gets its own code, and any other lacking item falls through to
            // OBJECT_NOT_ENOUGH. For example, short gold gives GOLD_NOT_ENOUGH and a short
            // non-gold resource gives OBJECT_NOT_ENOUGH.
            if (config.Type == ObjectTypeResource && config.Fid == Resource.Gold)
            {
                errorCode = ServerErrorCode.GOLD_NOT_ENOUGH;
            }
            if (errorCode == ServerErrorCode.NO_ERROR)
            {
                errorCode = ServerErrorCode.OBJECT_NOT_ENOUGH;
            }
        }
        
		return errorCode;
    }

    /// <summary>
    /// 获取 缺少数量
    /// </summary>
    /// <returns>缺少数量</returns>
    /// <param name="item">item Config.</param>
    public double getLackCount(ObjectKeyCount item)
    {
        ObjectConfig config = GetObjectConfig(item.Key);
        string type = config.Type;
        int fid = config.Fid;
        double lackCount = 0;
        // Non-resource items skip the lookup and report 0, so they never count as lacking.
        if (type == ObjectTypeResource)
        {
            /*
             * item.count < 0 代表消耗流程
             * item.count > 0 代表获得流程
             */
            lackCount = DataHandler<ResourceDataHandler>.Instance.getLackCount(fid, item.Count);
        }
        return lackCount;
    }

    public ServerErrorCode CheckEnough(int costId)
    {
        // Checks every entry of the cost list for costId.
        return CheckEnough(ConfigHandler<CostDataHandler>.Instance.getCostList(costId));
    }
    /// <summary>
    /// 获取 库存物品是否充足
    /// </summary>
    /// <returns>true 库存，false 不足</returns>
    /// <param name="objects">ObjectCount.</param>
    public ServerErrorCode CheckEnough(List<ObjectKeyCount> objects)
    {
        if (ObjectConvert.isNull(objects))
        {
            return ServerErrorCode.NO_ERROR;
        }

        // The loop stops at the first lacking item, so the code reflects only that item. With
        // [wood short, gold short] the result is OBJECT_NOT_ENOUGH even though gold is short too.
        bool isEnough = true;
        ServerErrorCode errorCode = ServerErrorCode.NO_ERROR;
        foreach (var item in objects)
        {
            // Entries without a key are ignored.
            if (item.Key == null)
            {
                continue;
            }
            if (this.getLackCount(item) > 0)
            {
                isEnough = false;
                ObjectConfig config = GetObjectConfig(item.Key);
                if (config.Type == ObjectTypeResource && config.Fid == Resource.Gold)
                {
                    errorCode = ServerErrorCode.GOLD_NOT_ENOUGH;
                }
                break;
            }
        }
        // isEnough tells "all enough" apart from "a non-gold item is lacking"; both leave
        // errorCode at NO_ERROR inside the loop.
        if (!isEnough && errorCode == ServerErrorCode.NO_ERROR)
        {
            errorCode = ServerErrorCode.OBJECT_NOT_ENOUGH;
        }
        return errorCode;
    }

    /// <summary>
    /// 获取列表中第一个需要消耗资源的 缺少数量
    /// </summary>
    /// <returns>GetLackCount</returns>
    /// <param name="costId"><see cref="CostConfig"/>Cost config ID.</param>
    public double GetFirstLackCount(int costId)
    {
        // Only the first cost entry of costId is checked.
        return this.getLackCount(ConfigHandler<CostDataHandler>.Instance.getFirstCost(costId));
    }

    /// <summary>
    /// 获取 缺乏的 资源(库存物品)列表
    /// </summary>
    /// <returns>缺乏的 物品列表</returns>
    /// <param name="costId"><see cref="CostConfig"/>Cost config ID.</param>
    public List<ObjectKeyCount> getLackCountList(int costId, bool ignoreZeroCount = false)
    {

        List<ObjectKeyCount> objectConfigs = getLackCountList(
            ConfigHandler<CostDataHandler>.Instance.getCostList(costId),
            ignoreZeroCount
        );
        // Logs when the result is null; the list overload itself always returns a list.
        if (ObjectConvert.isNull(objectConfigs))
        {
            Debug.LogError("Cannot find lack count from this cost ID : " + costId);
        }
        return objectConfigs;
    }

    /// <summary>
    /// 获取 缺乏的 资源(库存物品)列表
    /// </summary>
    /// <returns>缺乏的 物品列表</returns>
    /// <param name="objects">ObjectCount.</param>
    /// <param name="ignoreZeroCount">If set to <c>true</c> ignore zero count.</param>
    public List<ObjectKeyCount> getLackCountList(List<ObjectKeyCount> objects, bool ignoreZeroCount = false)
    {
        // Builds new ObjectKeyCount entries that hold the lack amount, not the original count, in
        // input order.
        List<ObjectKeyCount> costObjectConfigs = new List<ObjectKeyCount>();
        foreach (var item in objects)
        {
            if (item.Key == null)
            {
                continue;
            }
            double lackCount = getLackCount(item);

            // With ignoreZeroCount only lacking entries remain: lack counts of 30 and 0 give one
            // entry with 30 instead of two entries.
            if (ignoreZeroCount && lackCount == 0)
            {
                continue;
            }
            ObjectKeyCount itemObjectConfig = new ObjectKeyCount( item.Key, lackCount);
            costObjectConfigs.Add(itemObjectConfig);
        }
        return costObjectConfigs;
    }

    /// <summary>
    /// 合并 物品列表，其中列表 1 包含 列表 2（即收取列表2，并返还 物品资源列表1的， 列表1 - 列表2 = 列表3
    /// </summary>
    /// <returns>合并后物品列表</returns>
    /// <param name="objects1">Objects1.</param>
    /// <param name="objects2">Objects2.</param>
    public List<ObjectKeyCount> mergeObjectList(List<ObjectKeyCount> objects1, List<ObjectKeyCount> objects2)
    {
        // A null list returns the other list itself, not a copy; when both are null the result is
        // null.
        if (objects1 == null)
        {
            return objects2;
        }
        if (objects2 == null)
        {
            return objects1;
        }
        List<ObjectKeyCount> newObjectConfigs = new List<ObjectKeyCount>();
        // For each entry of objects2, adds the counts of every objects1 entry with the same key.
        foreach (var obj2 in objects2)
        {
            var objectID = obj2.Key;
            double count = obj2.Count;
            ObjectKeyCount newObjectConfig;
            foreach (var obj1 in objects1)
            {
                if (objectID.Equals(obj1.Key))
                {
                    count += obj1.Count;
                }
            }
            newObjectConfig = new ObjectKeyCount(objectID, count);
            newObjectConfigs.Add(newObjectConfig);
        }
        // Then appends objects1 entries whose key does not appear in objects2. For example,
        // objects1 [A:5, B:2] and objects2 [A:-3, C:1] give [A:2, C:1, B:2]. Duplicate keys in
        // objects2 each produce their own summed entry.
        foreach (var obj1 in objects1)
        {
            var objectID = obj1.Key;
            double count = obj1.Count;
            bool isExist = false;
            foreach (var obj2 in objects2)
            {
                if (objectID.Equals(obj2.Key))
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                ObjectKeyCount newObjectConfig = new ObjectKeyCount(objectID, count);
                newObjectConfigs.Add(newObjectConfig);
            }
        }
        return newObjectConfigs;
    }

    /// <summary>
    /// 更新 指定比率的 物品的物品资源
    /// </summary>
    /// <returns>更新后的 物品资源列表</returns>
    /// <param name="objectKeyCount">Object config.</param>
    /// <param name="multiply">比例系数.</param>
    public ObjectKeyCount multiplyObjectConfig(ObjectKeyCount objectKeyCount, long multiply)
    {
        // Returns a new entry and leaves the input unchanged; a count of 10 with multiply 3 gives
        // 30.
        ObjectKeyCount object1 = new ObjectKeyCount(objectKeyCount.Key, objectKeyCount.Count * multiply);
        return object1;
    }
}
