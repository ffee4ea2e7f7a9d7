/*
 * Manages the idol roster: hiring and firing, sending idols to work and back, training, and
 * experience. unlockIdolDatas is built once in startIdol from the idols not in Lock status, and
 * hireIdol and fireIdol keep it up to date afterwards. idleIdolDatas is filtered again on every
 * read. Each change raises its event and queues the "idol" table for saving.
 */
using System;
using System.Collections.Generic;

public partial class EducationData
{
    public IdolDataRoot idolDataRoot { get { return DataHandler<IdolDataHandler>.Instance.dataRoot; } }
    public List<IdolData> unlockIdolDatas { get; private set; }
    /// <summary>
    /// Builds a new list of the idols in Unlock status on every access.
    /// </summary>
    public List<IdolData> idleIdolDatas { get { return idolDataRoot.dataList.FindAll(x => x.status == IdolStatus.Unlock); } }

    public event Action<IdolData> hireIdolEvent;
    public event Action<IdolData> fireIdolEvent;
    public event Action<IdolData> idolWorkEvent;
    public event Action<IdolData> idolFinishWorkEvent;

    public IdolData getIdolData(int id)
    {
        return idolDataRoot.getData(id);
    }

    public void startIdol()
    {
        idolStarMap = new Dictionary<int, int>();
        unlockIdolDatas = idolDataRoot.dataList.FindAll(x => x.status != IdolStatus.Lock);
    }

    public void stopIdol()
    {
        hireIdolEvent = null;
        fireIdolEvent = null;
        idolWorkEvent = null;
        idolFinishWorkEvent = null;
    }

    public void saveIdol()
    {
        addCacheData("idol");
    }

    public bool canHireIdol()
    {
        var cc = currentCompanyData;
        // True while the number hired is below the current company's idol limit; with a limit of 5
        // and 4 hired, one more can be hired.
        return cc.config.idol > unlockIdolDatas.Count;
    }

    public void hireIdol(IdolData idolData)
    {
        // Hiring an idol that is already in the list does nothing, so hire() and the event run at
        // most once per idol.
        if (unlockIdolDatas.Contains(idolData))
        {
            return;
        }
        idolData.hire();
        unlockIdolDatas.Add(idolData);
        hireIdolEvent?.Invoke(idolData);
        saveIdol();
    }

    public void fireIdol(IdolData idolData)
    {
        idolData.fire();
        unlockIdolDatas.Remove(idolData);
        fireIdolEvent?.Invoke(idolData);
        saveIdol();
    }

    public void workIdol(IdolData idolData)
    {
        idolData.work();
        idolWorkEvent?.Invoke(idolData);
        saveIdol();
    }

    public void finishWorkIdol(int idolId)
    {
        var idolData = getIdolData(idolId);
        finishWorkIdol(idolData);
    }

    public void finishWorkIdol(IdolData idolData)
    {
        idolData.finishWork();
        idolFinishWorkEvent?.Invoke(idolData);
        saveIdol();
    }

    public void trainIdol(int idolId, TrainData trainData)
    {
        var idolData = getIdolData(idolId);
        trainIdol(idolData, trainData);
    }

    public void trainIdol(IdolData idolData, TrainData trainData)
    {
        // A null idol makes the call do nothing.
        if(idolData == null)
        {
            return;
        }

        // upgradeLevel gets each required stat key together with the training's level; the
        // requirement values themselves are not used here.
        foreach (var require_item in trainData.config.require)
        {
            idolData.upgradeLevel(require_item.Key, trainData.config.level);
        }
        idolData.finishTrain();
        saveIdol();
    }

    public void upgradeIdol(IdolData idolData, double popularity)
    {
        idolData.upgradeByExp("popularity", popularity);
        saveIdol();
    }
    

    /// <summary>
    /// Number of idle idols per star value; it is created in startIdol and filled by
    /// reloadIdolStar.
    /// </summary>
    public Dictionary<int, int> idolStarMap;

    void reloadIdolStar()
    {
        int maxCount = 0;
        idolStarMap.Clear();
        foreach (var item in idleIdolDatas)
        {
            var count = 0;
            // For a new star, TryGetValue leaves count at 0, so the first idol of that star counts
            // as 1.
            idolStarMap.TryGetValue(item.config.star, out count);
            idolStarMap[item.config.star] = ++count;
        }
        maxCount = 0;
        foreach (var item in idolStarMap)
        {
            if (item.Value > maxCount)
            {
                maxCount = item.Value;
            }
        }
    }
}
