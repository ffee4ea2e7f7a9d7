/*
 * Market research entries. MarketConfig reads a name, description, duration, required materials
 * and rate from parameters. MarketData keeps a status and a completion timestamp that round-trip
 * through the cache. unlock starts a timed run from the company's current time, and increaseTime
 * is polled to detect when that time has passed.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarketConfig : NSConfigObject {
    public string name { get; private set; }

    public string desc { get; private set; }

    /// 产品研究时间
    public int effectTime { get; private set; }

    /// 产品所需足够的材料
    public Dictionary<string, int> require { get; private set; }

    /// 市场增益因子
    public float rate { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters) {
        base.initializeByParameters(parameters);

        name = parameters.stringValue("name");
        desc = parameters.stringValue("desc");
        effectTime = parameters.intValue("effectTime");
        require = parameters.stringIntDictValue("require");
        rate = parameters.floatValue("rate", 0);
    }
}

public class MarketConfigRoot : SimpleConfigRoot<MarketConfig> {
}

public class MarketStatus {
    /// 未状态(表达内容)
    public const int None = 0;
    /// 锁定状态
    public const int Lock = 1;
    /// 解锁状态
    public const int Unlock = 2;
}

public class MarketData : UnitSimpleData<MarketConfig> {
    /// 状态
    public int status { get; private set; }
    /// 完成时间(时间戳)
    public int targetTime { get; private set; }

    protected override void reloadDataByConfig() {
        base.reloadDataByConfig();

        id = config.id;
        status = MarketStatus.Lock;
        // Built from config, an entry starts locked with no target time.
        targetTime = 0;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters) {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        // Restores the three values that toCacheData writes under the same keys.
        status = parameters.intValue("status");
        targetTime = parameters.intValue("targetTime");
    }

    public override Dictionary<string, object> toCacheData() {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["targetTime"] = targetTime;

        return base.toCacheData();
    }

    public void unlock(CompanyDataRoot companyDataRoot) {
        if (status != MarketStatus.Lock) {
            return;
        }
        status = MarketStatus.Unlock;
        // Example: company time 100 and effectTime 30 give targetTime 130. Calls made while the
        // status is not Lock change nothing.
        targetTime = companyDataRoot.time + config.effectTime;
    }

    /// 判断研究是否完成
    public bool increaseTime(CompanyDataRoot companyDataRoot) {
        if (status == MarketStatus.Lock) {
            return false;
        }
        // Completes once company time reaches targetTime, e.g. 130 at time 130. Status then goes
        // back to Lock, so later polls return false until unlock starts another run; an effectTime
        // of 0 completes on the first poll.
        if (targetTime <= companyDataRoot.time) {
            status = MarketStatus.Lock;
            return true;
        }
        return false;
    }
}

public class MarketDataRoot : SimpleDataRoot<MarketConfig, MarketData, MarketConfigRoot> {
}
