/*
 * Tracks timed training slots, each holding one idol until a target company time. TrainData goes
 * from locked to unlocked in begin, which records the idol and the end time. It goes back to
 * locked in increaseTime once the company clock reaches that end time. Status, end time and idol
 * are saved and restored.
 */
using System.Collections.Generic;

public class TrainConfig : NSConfigObject
{
    public string name {get; private set;}
    public Dictionary<string, int> require {get; private set;}
    public int effectTime {get; private set;}
    public int level {get; private set;}
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        name = parameters.stringValue("name");
        require = parameters.stringIntDictValue("require");
        effectTime = parameters.intValue("effectTime");
        level = parameters.intValue("level");
    }
}

public class TrainConfigRoot : SimpleConfigRoot<TrainConfig>
{
    
}

public class TrainStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlock = 2;
}

public class TrainData : UnitSimpleData<TrainConfig>
{
    public int status { get; private set; }
    public int targetTime { get; private set; }
    public int idolId { get; private set; }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        status = TrainStatus.Lock;
        targetTime = 0;
        idolId = IC.NotFound;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        status = parameters.intValue("status");
        targetTime = parameters.intValue("targetTime");
        idolId = parameters.intValue("idolId");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["targetTime"] = targetTime;
        cacheData["idolId"] = idolId;
        return base.toCacheData();
    }

    public void begin(CompanyDataRoot companyDataRoot, IdolData idolData)
    {
        // A slot already in use ignores a second begin and keeps its idol and end time.
        if (status != TrainStatus.Lock) { return; }

        status = TrainStatus.Unlock;
        idolId = idolData.id;
        // The end time is absolute: a company time of 100 with an effectTime of 30 gives 130.
        targetTime = companyDataRoot.time + config.effectTime;
    }

    public bool increaseTime(CompanyDataRoot companyDataRoot)
    {
        if (status == TrainStatus.Lock) { return false; }

        // At or after the end time the slot is freed and true is returned once; later calls see
        // the locked state and return false.
        if (targetTime <= companyDataRoot.time)
        {
            status = TrainStatus.Lock;
            idolId = IC.NotFound;
            return true;
        }

        return false;
    }
}

public class TrainDataRoot : SimpleDataRoot<TrainConfig, TrainData, TrainConfigRoot>
{
    
}
