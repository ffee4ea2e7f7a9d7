/*
 * Holds an idol's runtime state on top of the shared unit data. It provides accessors for five
 * named stats, an employment status number that hire, fire, work, finishWork, train and
 * finishTrain move between fixed values, and the key of the strongest stat other than popularity.
 * The match methods test the idol against an activity's gender and stat needs, a prize's needs or
 * a training's needs, reading current effects from values and availability from config.values.
 * initialize must run before matchGender, because it creates the gender map that matchGender
 * reuses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IdolData : UnitData<IdolConfig> {
    public int status { get; private set; }

    public override UnitValueType[] types {
        get { return IdolConfig.Types; }
    }

    public UnitValueConfig popularityConfig {
        get { return config.values["popularity"]; }
    }

    public UnitValueData popularityData {
        get { return values["popularity"]; }
    }

    public UnitValueConfig beautyConfig {
        get { return config.values["beauty"]; }
    }

    public UnitValueData beautyData {
        get { return values["beauty"]; }
    }

    public UnitValueConfig actConfig {
        get { return config.values["act"]; }
    }

    public UnitValueData actData {
        get { return values["act"]; }
    }

    public UnitValueConfig danceConfig {
        get { return config.values["dance"]; }
    }

    public UnitValueData danceData {
        get { return values["dance"]; }
    }

    public UnitValueConfig vocalConfig {
        get { return config.values["vocal"]; }
    }

    public UnitValueData vocalData {
        get { return values["vocal"]; }
    }

    /// <summary>
    /// Scratch counts per gender, cleared and refilled by every matchGender call, so nothing from
    /// an earlier call carries over.
    /// </summary>
    public Dictionary<string, int> gender { get; private set; }

    public string expertProperty { get; private set; }

    public override void initialize() {
        base.initialize();
        // Created here rather than in reload, so one map serves every matchGender call for this
        // idol.
        gender = new Dictionary<string, int>();
    }

    protected override void reloadDataByConfig() {
        base.reloadDataByConfig();
        // An idol built fresh from config starts at status 1, the only value hire accepts.
        status = 1;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters) {
        base.reloadDataByData(parameters);
        status = parameters.intValue("status");
    }

    public override Dictionary<string, object> toCacheData() {
        // Stored under the same "status" key that reloadDataByData reads back.
        cacheData["status"] = status;
        return base.toCacheData();
    }

    protected override void updateValue() {
        base.updateValue();

        // Popularity is never a candidate. Starting at 0 with a strict greater-than means the
        // first stat met with the highest maxEffect wins ties, and if no stat exceeds 0,
        // expertProperty becomes empty.
        double expertValue = 0;
        string expertProperty = string.Empty;
        foreach (var data in values) {
            if (data.Key == "popularity") {
                continue;
            }

            if (data.Value.maxEffect > expertValue) {
                expertProperty = data.Value.key;
                expertValue = data.Value.maxEffect;
            }
        }

        this.expertProperty = expertProperty;
    }

    /// <summary>
    /// Orders two idols by the effect of one stat; an idol whose entry is null ranks below one that
    /// has it, and two nulls compare equal.
    /// </summary>
    public int CompareTo(IdolData idolData, string key) {
        var value1 = values[key];
        var value2 = idolData.values[key];

        if (value1 != null && value2 != null) {
            return value1.effect.CompareTo(value2.effect);
        }

        if (value1 != null && value2 == null) {
            return 1;
        }

        if (value1 == null && value2 != null) {
            return -1;
        }

        return 0;
    }

    public double valueByKey(string key) {
        // A key with no entry yields 0 instead of failing.
        var d = values.objectValue(key, (UnitValueData)null);
        if (d == null) {
            return 0;
        }

        return d.effect;
    }

    /// <summary>
    /// hire moves status 1 to 2 and fire moves it back; work and train only start from 2, and their
    /// finish methods return to 2. Every call is ignored from any other status.
    /// </summary>
    public void hire() {
        if (status == 1) {
            status = 2;
        }
    }

    public void fire() {
        if (status == 2) {
            status = 1;
        }
    }

    public bool matchGender(ActivityData activityData, List<IdolData> idolDatas) {
        // First pass: for each gender the activity asks for, count how many idols in idolDatas
        // have that gender.
        gender.Clear();
        foreach (var data in activityData.entry.gender) {
            foreach (var idolData in idolDatas) {
                if (data.Key == idolData.config.gender) {
                    int value = 0;
                    gender.TryGetValue(data.Key, out value);
                    gender[data.Key] = value + 1;
                }
            }
        }
        // Returns true at once if this idol's gender is one the group is still short of; otherwise
        // true only when no required gender is short. Example: the activity needs {f: 2} and the
        // list holds one f idol, so an f idol gets true and an m idol gets false.
        bool flag = true;
        foreach (var data in activityData.entry.gender) {
            if (gender.objectValue(data.Key, 0) < data.Value) {
                if (this.config.gender == data.Key) {
                    return true;
                } else {
                    flag = false;
                }
            }
        }
        return flag;
    }
    /// 成员答题能力匹配(-1：无此属性，0：可以，1：此偶像属性不足)
    public int matchRequire(ActivityData activityData) {
        // A key with no effect in config gives -1 and ends the loop, replacing any 1 already set.
        // A shortfall sets 1 but keeps scanning, so a later missing key still wins. An empty
        // require map gives 0.
        int flag = 0;
        foreach (var data in activityData.entry.require) {
            if (config.values[data.Key].effect == null) {
                flag = -1;
                break;
            }

            if (values[data.Key].effect < data.Value) {
                flag = 1;
            }
        }
        return flag;
    }

    /// 活动奖品匹配性(-1：无此属性，0：可以，1：不足)
    public int matchPrize(PrizeData prizeData) {
        // Same rules as matchRequire, applied to the prize config's require map: -1 wins and stops
        // the loop, 1 marks a shortfall, 0 when every need is met.
        int flag = 0;
        foreach (var data in prizeData.config.require) {
            if (config.values[data.Key].effect == null) {
                flag = -1;
                break;
            }

            if (values[data.Key].effect < data.Value) {
                flag = 1;
            }
        }
        return flag;
    }

    public void work() {
        if (status == 2) {
            status = 3;
        }
    }

    public void finishWork() {
        if (status == 3) {
            status = 2;
        }
    }

    public bool matchTrain(TrainData trainData) {
        // Any failing requirement ends the loop with false: no effect in config, a current effect
        // below the needed value, or the stat already at max level. An empty require map gives
        // true.
        bool flag = true;
        foreach (var data in trainData.config.require) {
            if (config.values[data.Key].effect == null) {
                flag = false;
                break;
            }
            if (values[data.Key].effect < data.Value) {
                flag = false;
                break;
            }
            if (values[data.Key].isMaxLevel) {
                flag = false;
                break;
            }
        }
        return flag;
    }

    public void train() {
        if (status == 2) {
            status = 4;
        }
    }

    public void finishTrain() {
        if (status == 4) {
            status = 2;
        }
    }
}

public class IdolDataRoot : SimpleDataRoot<IdolConfig, IdolData, IdolConfigRoot> {

}
