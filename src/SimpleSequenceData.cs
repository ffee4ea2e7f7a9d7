/*
 * Saved progress through a SimpleSequenceConfig. getCurrentId hands out the config's sequence ids
 * in order and then draws from a random pool. index and the remaining pool are written by
 * toCacheData and restored by reloadDataByData.
 */
using System.Collections.Generic;

// 简单序列数据
// index: 当前使用到的索引
// random: 随机列表
public class SimpleSequenceData: UnitSimpleData<SimpleSequenceConfig>
{
    public int index { get; private set; }
    public List<int> random { get; private set; }

    public override void initialize()
    {
        base.initialize();
        this.random = new List<int>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        this.id = this.config.id;
        // A fresh entry starts at the first sequence id.
        this.index = 0;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        this.id = DictionaryConvert.intValue(parameters, "id");
        this.index = DictionaryConvert.intValue(parameters, "index");
        List<object> vs = DictionaryConvert.listValue(parameters, "random");
        if (null != vs)
        {
            foreach (object one in vs)
            {
                // Saved entries that cannot convert become 0.
                this.random.Add(ObjectConvert.toInt(one, 0));
            }
        }
    }

    public override Dictionary<string, object> toCacheData()
    {
        this.cacheData["id"] = this.id;
        this.cacheData["index"] = this.index;
        this.cacheData["random"] = this.random;
        return base.toCacheData();
    }

    public int getCurrentId()
    {
        // Once index passes the sequence, ids come from the pool through
        // ListConvert.getRandomOneByRemove, and the pool is refilled from config.random only when
        // it is empty. E.g. with sequence [4, 7], the first two calls return 4 and then 7, leaving
        // index at 2; later calls use the pool.
        if (this.index >= this.config.sequence.Count)
        {
            if (0 == this.random.Count)
            {
                this.random.AddRange(this.config.random);
            }
            return ListConvert.getRandomOneByRemove(this.random);
        }
        int rlt = this.config.sequence[this.index];
        ++this.index;
        return rlt;
    }
}
