/*
 * Player level table. Each level entry holds its required experience and energy limit, with its id
 * used as the level number. UserConfig loads the entries from config.levels, keeps a copy sorted
 * by level, and records the highest level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserLevelConfig : NSConfigObject
{
    public int level { get; private set; }
    public double needExp { get; private set; }
    public int energyLimit { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        this.level = this.id;
        this.needExp = DictionaryConvert.doubleValue(parameters, "needExp");
        this.energyLimit = DictionaryConvert.intValue(parameters, "energyLimit");
    }
}

// 下述也是一个nsobject配置对象
public class UserConfig : NSConfigObject
{
    public Dictionary<int, UserLevelConfig> levelConfigs { get; private set; }
    public List<UserLevelConfig> levelConfigArray { get; private set; }
    public int maxUserLevel { get; private set; }

    public UserLevelConfig getUserLevelConfig(int level)
    {
        // Requests above the maximum read the top entry. With a maximum of 50, asking for 60
        // returns level 50's config.
        return DictionaryConvert.objectValue(this.levelConfigs, Mathf.Min(this.maxUserLevel, level));
    }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        var cfgParameters = DictionaryConvert.dictionaryValue(parameters, "config");
        this.levelConfigs = DictionaryConvert.objectDictValueByDict<UserLevelConfig>(cfgParameters, "levels");
        this.levelConfigArray = DictionaryConvert.getValuesList(this.levelConfigs);
        // The list is sorted ascending by level, independent of the dictionary's order.
        this.levelConfigArray.Sort((x, y) =>
        {
            return x.level.CompareTo(y.level);
        });

        // 确定一个最大等级
        maxUserLevel = 0;
        // Starts from 0, so an empty table leaves the maximum at 0.
        foreach (var val in this.levelConfigs)
        {
            this.maxUserLevel = Mathf.Max(this.maxUserLevel, val.Value.level);
        }
    }
}
