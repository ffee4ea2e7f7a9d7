/*
 * Loads idol stories together with the draw pools and rewards tied to them. StoryConfig and
 * StoryDialogueConfig read a title, some text and a nested list of dialogue entries, each of which
 * can carry its own sub-dialogue and a reward id. StoryConfigRoot also reads reward and pool
 * tables keyed by id. StoryDataRoot keeps a lock state for each story plus a draw position for
 * each pool, builds them from config on a fresh start or from saved parameters, and rebuilds
 * poolList after each reload.
 */
using System.Collections.Generic;

public class StoryConfig : NSConfigObject
{
    public int idolId { get; private set; }
    public string title { get; private set; }
    public string desc { get; private set; }
    public List<StoryDialogueConfig> dialogue {get; private set;}
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        idolId = parameters.intValue("idolId");
        title = parameters.stringValue("title");
        desc = parameters.stringValue("desc");
        dialogue = parameters.objectListValue<StoryDialogueConfig>("dialogue");
    }
}

public class StoryConfigRoot : SimpleConfigRoot<StoryConfig>
{
    public Dictionary<int, StoryRewardConfig> reward { get; private set; }
    public List<StoryRewardConfig> rewardList { get; private set; }
    public Dictionary<int, StoryPoolConfig> pool { get; private set; }
    public List<StoryPoolConfig> poolList { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        reward = parameters.objectDictValueByDict<StoryRewardConfig>("reward");
        rewardList = reward.getValuesList();
        // Rewards are sorted by id so the list order is stable, while poolList is left in
        // dictionary order.
        rewardList.Sort((x, y) => x.id.CompareTo(y.id));
        pool = parameters.objectDictValueByDict<StoryPoolConfig>("pool");
        poolList = pool.getValuesList();
    }
}

public class StoryStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlock = 2;
}

public class StoryData : UnitSimpleData<StoryConfig>
{
    public int status {get;private set;}
    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        status = StoryStatus.Lock;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        status = parameters.intValue("status");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        return base.toCacheData();
    }
}

public class StoryDataRoot : SimpleDataRoot<StoryConfig, StoryData, StoryConfigRoot>
{
    public Dictionary<int, StoryPoolData> pool { get; private set; }
    public List<StoryPoolData> poolList { get; private set; }
    public override void initialize()
    {
        base.initialize();

        // The dictionary is created once here and passed to loadUserDataByList as the target on
        // both reload paths, so initialize must run before either reload.
        pool = new Dictionary<int, StoryPoolData>();
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        // Null is passed as the saved source here, whereas the data path below passes the saved
        // parameters under the "pool" key.
        this.loadUserDataByList<StoryPoolConfig, StoryPoolData>(null, "pool", pool, config.pool);
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        this.loadUserDataByList<StoryPoolConfig, StoryPoolData>(parameters, "pool", pool, config.pool);
    }

    protected override void updateValue()
    {
        base.updateValue();
        // The list is rebuilt after each reload so it matches what pool holds now.
        poolList = pool.getValuesList();
    }

    public override Dictionary<string, object> toCacheData()
    {
        foreach (var poolData in pool)
        {
            // Each pool entry writes its id and sequence position into its own cacheData before
            // the root's data is produced.
            poolData.Value.toCacheData();
        }
        return base.toCacheData();
    }
}

public class StoryDialogueConfig : NSConfigObject
{
    public string desc { get; private set; }
    public string title { get; private set; }
    public int rewardId { get; private set; }
    /// <summary>
    /// The type refers to itself, so dialogue forms a tree of any depth, and each node is read by
    /// this same method.
    /// </summary>
    public List<StoryDialogueConfig> dialogue { get; private set; }
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        desc = parameters.stringValue("desc");
        title = parameters.stringValue("title");
        rewardId = parameters.intValue("rewardId");
        dialogue = parameters.objectListValue<StoryDialogueConfig>("dialogue");
    }
}

public class StoryPoolConfig : NSConfigObject
{
    public SimpleSequenceConfig pool { get; private set; }
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        pool = new SimpleSequenceConfig();
        pool.initialize(parameters.dictionaryValue("pool"));
    }
}

public class StoryPoolData : UnitSimpleData<StoryPoolConfig>
{
    public SimpleSequenceData pool { get; private set; }
    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        pool = new SimpleSequenceData();
        pool.reloadData(null, config.pool);
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        pool = new SimpleSequenceData();
        // The saved position is combined with config.pool, so the config must already be set when
        // this runs.
        pool.reloadData(parameters.dictionaryValue("pool"), config.pool);
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["pool"] = pool.toCacheData();
        return base.toCacheData();
    }
}

public class StoryRewardConfig : NSConfigObject
{
    public List<ObjectKeyCount> reward { get; private set; }
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        reward = parameters.objectKeyCountList("reward");
    }
}
