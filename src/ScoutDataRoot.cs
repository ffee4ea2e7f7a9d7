/*
 * Defines scout offers and the per-player state that moves each offer through a lock, unlock and
 * select cycle. ScoutConfig reads a cost, a draw pool and a selection count from parameters, and
 * reloadStar scans the pool against idol configs to find its star range. ScoutData starts locked,
 * is unlocked by company progress through unlockByCompany, draws selectCount idol ids with hire,
 * and goes back to the unlocked state with select. Its status, drawn ids, pool position and target
 * property are written out by toCacheData and restored by reloadDataByData.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoutConfig : NSConfigObject
{
    public string type { get; private set; }
    public int star { get; private set; }
    public string name { get; private set; }
    public int unlockCompany { get; private set; }
    public List<ObjectKeyCount> cost { get; private set; }
    public ObjectKeyCount firstCost => cost.objectValue(0);
    public SimpleSequenceConfig pool { get; private set; }
    public int selectCount { get; private set; }
    public string targetProperty { get; private set; }

    public int minStar { get; private set; }
    public int maxStar { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        type = parameters.stringValue("type");
        star = parameters.intValue("star");
        name = parameters.stringValue("name");
        unlockCompany = parameters.intValue("unlockCompany");
        cost = parameters.objectKeyCountList("cost");
        pool = new SimpleSequenceConfig();
        pool.initialize(parameters.dictionaryValue("pool"));
        selectCount = parameters.intValue("selectCount");
        targetProperty = parameters.stringValue("targetProperty");
    }

    /// <summary>
    /// Both the fixed sequence and the random list of the pool are counted, and ids with no idol
    /// config are skipped. For pool ids whose idols have 2, 4 and 3 stars, minStar becomes 2 and
    /// maxStar becomes 4. If no id resolves, minStar stays int.MaxValue and maxStar stays
    /// int.MinValue.
    /// </summary>
    public void reloadStar(IdolConfigRoot idolConfigRoot)
    {
        int min = int.MaxValue, max = int.MinValue;
        foreach (var id in pool.sequence)
        {
            var config = idolConfigRoot.configs.objectValue(id, null);
            if (config is not null)
            {
                min = Mathf.Min(min, config.star);
                max = Mathf.Max(max, config.star);
            }
        }

        foreach (var id in pool.random)
        {
            var config = idolConfigRoot.configs.objectValue(id, null);
            if (config is not null)
            {
                min = Mathf.Min(min, config.star);
                max = Mathf.Max(max, config.star);
            }
        }

        minStar = min;
        maxStar = max;
    }
}
public class ScoutConfigRoot : SimpleConfigRoot<ScoutConfig>
{

}

public class ScoutStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlock = 2;
    public const int Select = 3;
}

public class ScoutData : UnitSimpleData<ScoutConfig>
{
    public int status { get; private set; }
    public List<int> idolId { get; private set; }
    public SimpleSequenceData pool { get; private set; }
    public string targetProperty { get; private set; }
    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        status = ScoutStatus.Lock;
        pool = new SimpleSequenceData();
        pool.reloadData(null, config.pool);
        idolId = new List<int>();
        targetProperty = config.targetProperty;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        status = parameters.intValue("status");
        pool = new SimpleSequenceData();
        pool.reloadData(parameters.dictionaryValue("pool"), config.pool);
        idolId = parameters.intListValue("idolId");
        targetProperty = parameters.stringValue("targetProperty");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["pool"] = pool.toCacheData();
        cacheData["idolId"] = idolId;
        cacheData["targetProperty"] = targetProperty;
        return base.toCacheData();
    }

    public bool unlockByCompany(CompanyData companyData)
    {
        // The company id acts as the progress gate: an offer that needs company 3 stays locked for
        // company 2 and unlocks at 3 or higher. The method returns true only on the call that
        // makes the change.
        if (config.unlockCompany > companyData.id) { return false; }
        if (status == ScoutStatus.Lock)
        {
            status = ScoutStatus.Unlock;
            return true;
        }
        return false;
    }

    public List<int> hire(string key = null)
    {
        // Outside the unlocked state nothing is drawn and the current list is returned as it is,
        // so in the select state the ids from the last hire come back again.
        if (status != ScoutStatus.Unlock) { return idolId; }

        idolId.Clear();
        for (int i = 0; i < config.selectCount; i++)
        {
            // Each draw advances the pool, so a selectCount of 3 takes three successive ids, and
            // repeats are not filtered out.
            var id = pool.getCurrentId();
            idolId.Add(id);
        }

        status = ScoutStatus.Select;
        return idolId;
    }

    public void select()
    {
        if (status != ScoutStatus.Select) { return; }

        idolId.Clear();
        status = ScoutStatus.Unlock;
    }

    public void changeProperty(string property)
    {
        targetProperty = property;
    }
}

public class ScoutDataRoot : SimpleDataRoot<ScoutConfig, ScoutData, ScoutConfigRoot>
{

}
