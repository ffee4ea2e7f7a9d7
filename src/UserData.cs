/*
 * Player level and experience, backed by UserConfig's level table. Fresh data starts at level 1
 * with 0 experience, and saved data restores both. needExp and energyLimit read the current
 * level's entry, capped at the maximum level.
 */
using System.Collections.Generic;

// 现阶段结论，需要数据缓存的其实只需要config，无需data，其他地方的config，data先别想
public class UserData : UnitSimpleData<UserConfig>
{
    /*-------------------------------------------------------*/
    public int userLevel { get; protected set; }
    public double exp { get; private set; }
    // 确定一个最大等级
    public int maxUserLevel { get { return this.config.maxUserLevel; } }
    public double needExp { get { return this.config.getUserLevelConfig(this.userLevel).needExp; } }
    /// <summary>
    /// Current experience over the experience needed for the current level.
    /// </summary>
    public string expProgressString { get { return ObjectConvert.toMPLString(this.exp) + "/" + ObjectConvert.toMPLString(this.needExp); } }
    public int energyLimit { get { return this.config.getUserLevelConfig(this.userLevel).energyLimit; } }
    /*------------------------------------------------------*/

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        this.userLevel = 1;
        this.exp = 0;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        this.userLevel = DictionaryConvert.intValue(parameters, "level");
        this.exp = DictionaryConvert.doubleValue(parameters, "exp");
    }

    public void reloadLevelExp(int level, double exp)
    {
        this.userLevel = level;
        this.exp = exp;
    }

    // 通过该函数调用，一般都能加成功。
    public bool addExp(double addExp, ref int userLevel, ref double exp)
    {
        if(this.config.levelConfigs.Count == 0)
        {
            return false;
        }

        if(userLevel >= this.maxUserLevel)
        {
            return false;
        }

        // Each pass either levels up, carrying the surplus forward and resetting exp, or adds the
        // remainder. With exp 80, need 100 and 50 added: the level rises, exp becomes 0 and 30 is
        // left, which becomes exp if the next level needs more. Any surplus left on reaching the
        // maximum is dropped.
        while(addExp > 0)
        {
            var needExp = this.config.getUserLevelConfig(userLevel).needExp;
            if (exp + addExp >= needExp)
            {
                userLevel += 1;
                addExp = exp + addExp - needExp;
                exp = 0;
            }
            else
            {
                exp = exp + addExp;
                addExp = 0;
            }

            if (userLevel >= this.maxUserLevel)
            {
                break;
            }
        }

        return true;
    }

    public override Dictionary<string, object> toCacheData()
    {
        // Keys match the ones reloadDataByData reads back.
        this.cacheData["level"] = this.userLevel;
        this.cacheData["exp"] = this.exp;
        return base.toCacheData();
    }
}
