/*
 * Holds shop product definitions and a purchase count for each product. ShopProductConfig reads
 * every field from a raw dictionary in ReloadConfig, including a per-level reward table, and works
 * out which reward applies at the current user level. ShopProductData binds a saved or fresh count
 * to its config and writes productId and currentCount back out through toDictionary.
 */
using System.Collections.Generic;

public class ShopLevelRewardConfig
{
    public int Level { get; set; }
    public int RewardId { get; set; }
}

public class ShopProductConfig
{
    public Dictionary<string, object> Config { get; private set; }
    public int ProductId { get; private set; }
    public string Type { get; private set; }
    public int Order { get; private set; }
    public bool Visible { get; private set; }
    public int CostId { get; private set; }
    public int RewardId { get; private set; }
    public string Title { get; private set; }
    public string Desc { get; private set; }
    public float Price { get; private set; }
    public string Url { get; private set; }
    public string ProductIdentifier { get; private set; }
    public float Bonus { get; private set; }
    public bool IsHot { get; private set; }
    public int LimitCount { get; private set; }
    public Dictionary<int, ShopLevelRewardConfig> LevelRewards { get; private set; }

    public ServerErrorCode CheckResourceEnough => ObjectDataHandler.Instance.CheckEnough(CostId);

    public int LevelRewardId
    {
        get
        {
            // A nonzero RewardId always wins, and the level table is used only when RewardId is 0.
            // The lookup needs an exact level match: with RewardId 0 and levelRewards {5: 301}, a
            // level-5 user gets 301 and a level-6 user gets 0.
            if (RewardId != 0)
            {
                return RewardId;
            }

            var levelRewardConfig = GetLevelReward(DataHandler<UserDataHandler>.Instance.dataRoot.userLevel);
            if (ObjectConvert.isNull(levelRewardConfig))
            {
                return 0;
            }

            return levelRewardConfig.RewardId;
        }
    }

    /// <summary>
    /// This uses RewardId directly, not LevelRewardId.
    /// </summary>
    public ObjectKeyCount RewardKeyCount => RewardDataHandler.Instance.getFirstReward(RewardId);

    public ShopLevelRewardConfig GetLevelReward(int level)
    {
        return LevelRewards.objectValue(level, null);
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        Config = config;
        ProductId = config.intValue("productId");
        Type = config.stringValue("type");
        Order = config.intValue("order");
        Visible = config.boolValue("visible");
        CostId = config.intValue("costId");
        RewardId = config.intValue("rewardId");
        Title = config.stringValue("title");
        Desc = config.stringValue("desc");
        Price = config.floatValue("price");
        Url = config.stringValue("url");
        Bonus = config.floatValue("bonus");
        IsHot = config.boolValue("isHot");
        LimitCount = config.intValue("limitCount");
        ProductIdentifier = config.stringValue("productIdentifier");
        LevelRewards = new Dictionary<int, ShopLevelRewardConfig>();

        var levelRewards = config.dictionaryValue("levelRewards");
        if (!levelRewards.isEmpty())
        {
            foreach (var levelReward in levelRewards)
            {
                var shopLevelRewardConfig = new ShopLevelRewardConfig();
                // Keys arrive as strings and are converted to ints, so two keys that convert to
                // the same level make Add throw.
                shopLevelRewardConfig.Level = levelReward.Key.toInt();
                shopLevelRewardConfig.RewardId = levelReward.Value.toInt();
                LevelRewards.Add(shopLevelRewardConfig.Level, shopLevelRewardConfig);
            }
        }
    }
}

public class ShopProductData
{
	public int currentCount;
	
    public ShopProductConfig config { get; private set; }
    public int productId { get; private set; }

    private Dictionary<string, object> cacheData;

    public void reloadDataByData(Dictionary<string, object> parameters, Dictionary<int, ShopProductConfig> shopProductConfigs)
    {
        productId = parameters.intValue("productId");
        currentCount = parameters.intValue("currentCount");
        // The indexer throws KeyNotFoundException when the saved productId has no config, so the
        // configs must be loaded first.
        config = shopProductConfigs[productId];
        updateValue();
    }

    public void reloadDataByConfig(ShopProductConfig shopProductConfig)
    {
        productId = shopProductConfig.ProductId;
        config = shopProductConfig;
        currentCount = 0;
        updateValue();
    }

    private void updateValue()
    {
        // Each reload creates a fresh dictionary, and toDictionary then overwrites and returns
        // this same instance on every call.
        cacheData = new Dictionary<string, object>();
    }

	public bool checkReachLimit()
	{
		// A LimitCount of 0 or less means there is no limit and returns false. Otherwise the
		// result is true while currentCount is below the limit: 2 of 3 gives true and 3 of 3 gives
		// false.
		if (config.LimitCount <= 0)
		{
			return false;
		}
		
		return currentCount < config.LimitCount;
	}
	
    public Dictionary<string, object> toDictionary()
    {
        cacheData["productId"] = productId;
        cacheData["currentCount"] = currentCount;
        return cacheData;
    }
}
