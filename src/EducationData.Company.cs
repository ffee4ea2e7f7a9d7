/*
 * Tracks company progress: an in-game day clock, unlocking companies by company experience, and
 * relaying each company's unlock events. updateCompany adds frame time, and once a configured day
 * length has passed it calls increaseTime. increaseTime advances the company root, saves, and
 * raises increaseTimeEvent, which the activity, market and prize parts listen to. The clock is
 * paused whenever companyTimeCount is above zero, so increaseCompanyTime and decreaseCompanyTime
 * are used in pairs.
 */
using System;

public partial class EducationData
{
    public event Action<CompanyData> unlockCompanyEvent;
    public event Action<CompanyData> unlockCompanyOverEvent;
    public event Action increaseTimeEvent;

    public CompanyDataRoot companyDataRoot { get { return DataHandler<CompanyDataHandler>.Instance.dataRoot; } }
    public int currentCompany { get { return companyDataRoot.currentCompany; } }
    public CompanyData currentCompanyData { get { return companyDataRoot.currentCompanyData; } }
    public int maxCompany { get { return companyDataRoot.maxCompany; } }
    public int nextCompany { get { return companyDataRoot.nextCompany; } }
    public int companyTimeCount
    {
        get { return _companyTimeCount; }
        private set
        {
            if (_companyTimeCount == value)
            {
                return;
            }
            _companyTimeCount = value;

            // Each pauser adds one to the count, and the clock runs again only once the count has
            // gone back down to zero or below.
            companyTimePaused = _companyTimeCount > 0;
        }
    }
    public bool companyTimePaused { get; private set; }

    public void increaseCompanyTime()
    {
        companyTimeCount++;
    }

    public void decreaseCompanyTime()
    {
        companyTimeCount--;
    }

    public void startCompany()
    {
        // The count and the flag are both reset directly, so a count left from an earlier run does
        // not keep the clock paused.
        _companyTimeCount = 0;
        companyTimePaused = false;
        changeResourceEvent += company_changeResourceEvent;

        foreach (var item in companyDataRoot.dataList)
        {
            item.unlockEvent += EducationData_unlockCompanyEvent;
            item.unlockOverEvent += EducationData_unlockCompanyOverEvent;
        }
        checkCompany();
    }
    
    public void stopCompany()
    {
        foreach (var item in companyDataRoot.dataList)
        {
            item.unlockEvent -= EducationData_unlockCompanyEvent;
            item.unlockOverEvent -= EducationData_unlockCompanyOverEvent;
        }
        changeResourceEvent -= company_changeResourceEvent;
        unlockCompanyEvent = null;
        unlockCompanyOverEvent = null;
        increaseTimeEvent = null;
    }

    public void updateCompany(float dt)
    {
        if (companyTimePaused)
        {
            return;
        }

        // At most one day passes per call, and any time beyond the day length is dropped. For
        // example, with a day length of 10, 9.5 accumulated and dt of 2, one day passes and the
        // clock restarts at 0, not 1.5.
        _currentCompanyTime += dt;
        if (_currentCompanyTime >= companyDataRoot.config.time.day)
        {
            _currentCompanyTime = 0;
            increaseTime();
        }
    }

    public void saveCompany()
    {
        addCacheData("company");
    }

    void company_changeResourceEvent(int id)
    {
        // Only changes to resource id 4 trigger a recheck.
        if (id != 4)
        {
            return;
        }
        checkCompany();
    }

    void checkCompany()
    {
        var comExp = getResourceData(Resource.ComExp);
        var result = false;
        foreach (var item in companyDataRoot.dataList)
        {
            // Every company is offered the experience; reloadCurrent runs after each one that
            // unlocks, and the table is saved once if any did.
            var unlocked = item.unlockByComExp(comExp);
            if (unlocked)
            {
                result = true;
                companyDataRoot.reloadCurrent();
            }
        }

        if (result)
        {
            saveCompany();
        }
    }

    void EducationData_unlockCompanyEvent(CompanyData companyData)
    {
        unlockCompanyEvent?.Invoke(companyData);
    }

    void EducationData_unlockCompanyOverEvent(CompanyData companyData)
    {
        unlockCompanyOverEvent?.Invoke(companyData);
    }

    public void increaseTime()
    {
        companyDataRoot.increaseTime();
        saveCompany();
        increaseTimeEvent?.Invoke();
    }

    public void unlockOver(CompanyData companyData)
    {
        // Marks the company as done, pays its configured rewards, then saves.
        companyData.unlockOver();
        claimRewardList(companyData.config.reward);
        saveCompany();
    }
}
