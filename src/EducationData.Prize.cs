/*
 * Runs the prize competitions of the current company: which prizes fall in the current year, which
 * one is current, and how each moves through Stay, Rank and Over. Nothing happens while the prize
 * system is locked. When a company reaches UnlockOver, every prize is unlocked for it, its level
 * is selected, and reloadYearPrizes prepares, rates and sorts this year's prizes. Each day tick
 * advances all prizes and raises their events, and a change of year prepares the level again.
 */
using System;
using System.Collections.Generic;


public partial class EducationData
{
    public PrizeDataRoot prizeDataRoot { get { return DataHandler<PrizeDataHandler>.Instance.dataRoot; } }
    public UnlockSystemData prizeSystemData { get; private set; }
    /// <summary>
    /// A missing "prize" unlock record means the system counts as unlocked.
    /// </summary>
    public bool isPrizeSystemUnlock { get { return prizeSystemData == null ? true : prizeSystemData.isUnlock; } }
    public PrizeLevelData prizeLevelData { get; private set; }
    /// <summary>
    /// 今年有可能会有的赛事
    /// </summary>
    public List<PrizeData> curYearPrizeDatas { get; private set; }
    /// <summary>
    /// 当前赛事
    /// </summary>
    public PrizeData curPrizeData { get; private set; }

    public event Action<PrizeData> preparePrizeEvent;
    public event Action<PrizeData> stayPrizeEvent;
    public event Action<PrizeData> overPrizeEvent;
    public event Action<PrizeData> rankPrizeEvent;
    public event Action<PrizeData> viewPrizeEvent;

    void startPrize()
    {
        curYearPrizeDatas = new List<PrizeData>();

        prizeSystemData = unlockSystemDataRoot.getUnlockSystemData("prize");
        // Subscribes only while the system is still locked, so that the setup runs when it unlocks
        // later.
        if (prizeSystemData != null && !prizeSystemData.isUnlock)
        {
            prizeSystemData.unlockSystemAction += PrizeSystemData_UnlockSystemAction;
        }

        increaseTimeEvent += prize_increaseTimeEvent;
        unlockCompanyOverEvent += prize_unlockCompanyOverEvent;
        changeResourceEvent += prize_changeResourceEvent;

        // The handler ignores the id; this call pushes the current total company experience to
        // every level.
        prize_changeResourceEvent(Resource.ComExp);
        prize_unlockCompanyOverEvent(currentCompanyData);
    }

    void stopPrize()
    {
        changeResourceEvent -= prize_changeResourceEvent;
        unlockCompanyOverEvent -= prize_unlockCompanyOverEvent;
        increaseTimeEvent -= prize_increaseTimeEvent;
        if (prizeSystemData != null)
        {
            prizeSystemData.unlockSystemAction -= PrizeSystemData_UnlockSystemAction;
        }

        preparePrizeEvent = null;
        stayPrizeEvent = null;
        overPrizeEvent = null;
        rankPrizeEvent = null;
        viewPrizeEvent = null;
    }

    public void savePrize()
    {
        addCacheData("prize");
    }

    void PrizeSystemData_UnlockSystemAction(string obj)
    {

        // Once unlocked, prizes are set up for the current company, and the unlock animation is
        // queued and triggered.
        prize_unlockCompanyOverEvent(companyDataRoot.currentCompanyData);
        SingletonData<PopupManager>.Instance.AddAnimation(AnimationOption.GuideUnlockSystem);
        SingletonData<PopupManager>.Instance.TriggerAniOption();
    }

    public void viewPrize(PrizeData prizeData)
    {
        prizeData.view();
        viewPrizeEvent?.Invoke(prizeData);
        savePrize();
    }

    void prize_changeResourceEvent(int id)
    {
        foreach (var item in prizeDataRoot.level)
        {
            // Runs on every resource change, whatever the id.
            item.Value.changeComExp(totalComExp);
        }
    }

    void prize_unlockCompanyOverEvent(CompanyData companyData)
    {
        if (!isPrizeSystemUnlock)
        {
            return;
        }
        if (companyData.status != CompanyData.UnlockOver)
        {
            return;
        }

        foreach (var item in prizeDataRoot.dataList)
        {
            item.unlock(companyData.id);
        }

        // Levels are looked up by company id.
        prizeLevelData = prizeDataRoot.level.objectValue(companyData.id);
        reloadYearPrizes();
        savePrize();
    }

    void unlockPrize(int year)
    {
        // Nothing is prepared when the level's status is 2 or when its year already equals the
        // year asked for.
        if (prizeLevelData.status == 2)
        {
            return;
        }
        if (prizeLevelData.year == year)
        {
            return;
        }

        // The level is refreshed with the company's current year, not the argument;
        // reloadYearPrizes passes that same year.
        prizeLevelData.refresh(companyDataRoot.year);

        // One prize per permute entry: the current id of the entry's pool selects the prize, which
        // is then prepared with the entry and announced.
        foreach (var item in prizeLevelData.config.permute)
        {
            var poolData = prizeDataRoot.pool.objectValue(item.pool);
            var prizeId = poolData.pool.getCurrentId();
            var prizeData = prizeDataRoot.datas.objectValue(prizeId);
            prizeData.prepare(companyDataRoot, item);
            preparePrizeEvent?.Invoke(prizeData);
        }
        savePrize();
    }

    void prize_increaseTimeEvent()
    {
        if (!isPrizeSystemUnlock)
        {
            return;
        }

        var result = false;
        foreach (var prizeData in prizeDataRoot.dataList)
        {
            if (prizeData.increaseTime(companyDataRoot))
            {
                // curPrizeData is recomputed before the stay or over event fires, so listeners
                // already see the new current prize.
                reloadCurPrize();
                if (prizeData.status == PrizeStatus.Stay)
                {
                    stayPrizeEvent?.Invoke(prizeData);
                }
                else if (prizeData.status == PrizeStatus.Over)
                {
                    overPrizeEvent?.Invoke(prizeData);
                }
                result = true;
            }
        }
        if (result)
        {
            savePrize();
        }

        // When the company's year differs from the level's year, the level is prepared again and
        // the year list reloaded; reloadYearPrizes itself calls this method again.
        if (companyDataRoot.year != prizeLevelData.year)
        {
            prizeLevelData.prepare();
            reloadYearPrizes();
            savePrize();
        }
    }

    public int runPrize(PrizeData prizeData, int rank)
    {
        if (prizeData.status != PrizeStatus.Stay)
        {
            // Only a prize in Stay can take a rank; any other status returns IC.NotFound and
            // changes nothing.
            return IC.NotFound;
        }
        prizeData.passRank(rank);
        rankPrizeEvent?.Invoke(prizeData);
        savePrize();
        return rank;
    }

    public void claimPrizeReward(PrizeData prizeData)
    {
        if (prizeData.status != PrizeStatus.Rank)
        {
            return;
        }
        // The reward list is looked up by the prize's rank; then claimRankReward runs and
        // overPrizeEvent is raised.
        var reward = prizeData.reward.objectValue(prizeData.rank);
        claimRewardList(reward);
        
        prizeData.claimRankReward();
        overPrizeEvent?.Invoke(prizeData);
        savePrize();
    }

    void reloadYearPrizes()
    {
        unlockPrize(companyDataRoot.year);

        foreach (var item in prizeDataRoot.dataList)
        {
            item.reloadRate(prizeLevelData);
        }
        // One time step runs, with its events and its year check, before the year list is rebuilt.
        prize_increaseTimeEvent();
        curYearPrizeDatas.Clear();
        foreach (var item in prizeDataRoot.dataList)
        {
            if (item.year == companyDataRoot.year)
            {
                curYearPrizeDatas.Add(item);
            }
        }
        // Ascending stayTime order, which reloadCurPrize scans from the start.
        curYearPrizeDatas.Sort((x, y) =>
        {
            return x.stayTime.CompareTo(y.stayTime);
        });
        reloadCurPrize();
    }

    public void reloadCurPrize()
    {
        PrizeData result = null;
        foreach (var item in curYearPrizeDatas)
        {
            // Takes the first prize whose month is at or after the current month; if none is, the
            // last prize is used, and an empty list gives null. With the list in months 3, 6, 9,
            // month 7 picks 9, and month 10 also picks 9.
            if (item.month >= companyDataRoot.month)
            {
                result = item;
                break;
            }
        }

        if (result == null && curYearPrizeDatas.Count > 0)
        {
            result = curYearPrizeDatas[curYearPrizeDatas.Count - 1];
        }

        curPrizeData = result;
    }
}
