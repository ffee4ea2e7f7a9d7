/*
 * Saved unlock state for one system config. Each unlockBy method checks the config's type and
 * threshold. The first success sets isUnlock, raises unlockSystemAction with the system key and
 * returns true, and every later call returns false. The id and the flag are written to and read
 * back from the cache dictionary.
 */
using System;
using System.Collections.Generic;

// id为唯一
public class UnlockSystemData : UnitSimpleData<UnlockSystemConfig>
{
    public bool isUnlock { get; private set; }

    public event Action<string> unlockSystemAction;

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        // A fresh entry takes its id from the config and starts locked.
        this.id = this.config.id;
        this.isUnlock = false;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        this.id = DictionaryConvert.intValue(parameters, "id");
        this.isUnlock = DictionaryConvert.boolValue(parameters, "isUnlock");
    }

    public override Dictionary<string, object> toCacheData()
    {
        // The fields are written before the base method returns the dictionary, under the same
        // keys that reloadDataByData reads.
        this.cacheData["id"] = this.id;
        this.cacheData["isUnlock"] = this.isUnlock;
        return base.toCacheData();
    }

    public bool unlockByChapter(int val)
    {
        if(this.isUnlock)
        {
            return false;
        }

        // The threshold is inclusive: with chapter 3, values of 3 and above unlock.
        if (this.config.type == UnlockSystemType.Chapter && val >= this.config.chapter)
        {
            this.isUnlock = true;
            this.unlockSystemAction?.Invoke(this.config.system);
            return true;
        }

        return false;
    }

    public bool unlockByCompany(int val)
    {
        if (this.isUnlock)
        {
            return false;
        }

        if (this.config.type == UnlockSystemType.Company && val >= this.config.company)
        {
            this.isUnlock = true;
            this.unlockSystemAction?.Invoke(this.config.system);
            return true;
        }

        return false;
    }

    public bool unlockByLevel(int val)
    {
        if(this.isUnlock)
        {
            return false;
        }

        if (this.config.type == UnlockSystemType.Level && val >= this.config.level)
        {
            this.isUnlock = true;
            this.unlockSystemAction?.Invoke(this.config.system);
            return true;
        }

        return false;
    }

    public bool unlockByChapterBattleCount(int stage, int battleCount)
    {
        if (this.isUnlock)
        {
            return false;
        }

        if (this.config.type == UnlockSystemType.ChapterBattleCount)
        {
            // Unlocks in the configured chapter once battleCount reaches the target, or in any
            // later chapter whatever the count. With chapter 2 and target 5: (2,4) fails, while
            // (2,5) and (3,0) unlock.
            if((stage == this.config.chapter && battleCount >= this.config.battleCount) || (stage > this.config.chapter))
            {
                this.isUnlock = true;
                this.unlockSystemAction?.Invoke(this.config.system);
                return true;
            }
        }

        return false;
    }
}
