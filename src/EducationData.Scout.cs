/*
 * Manages scouts, the records in ScoutDataHandler's data root that unlock with companies and
 * produce idols to hire. startScout refreshes each scout config's star data from the idol config,
 * subscribes to unlockCompanyEvent, and runs the unlock pass once for the current company.
 * stopScout unsubscribes and drops all unlockScoutEvent handlers. hireScout returns the idols a
 * scout produced, and selectIdolByScout then hires one of them while the scout is in Select
 * status. Each state change ends with saveScout, which marks the "scout" cache entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class EducationData
{
    public event Action<ScoutData> unlockScoutEvent;

    public ScoutDataRoot scoutDataRoot { get { return DataHandler<ScoutDataHandler>.Instance.dataRoot; } }

    /// <summary>
    /// Returns the first scout whose config names this company as unlockCompany, or null if none
    /// does.
    /// </summary>
    public ScoutData getUnlockScoutByCompany(CompanyData companyData)
    {
        ScoutData scoutData = null;

        foreach (var item in scoutDataRoot.dataList)
        {
            if (item.config.unlockCompany == companyData.id)
            {
                scoutData = item;
                break;
            }
        }

        return scoutData;
    }

    public void startScout()
    {
        foreach (var item in scoutDataRoot.config.configList)
        {
            item.reloadStar(idolDataRoot.config);
        }

        unlockCompanyEvent += scout_unlockCompanyEvent;
        // Calling the handler directly catches up scouts that the current company already unlocks,
        // before any new unlock event arrives; the handler ignores a null company.
        scout_unlockCompanyEvent(currentCompanyData);
    }

    public void stopScout()
    {
        unlockCompanyEvent -= scout_unlockCompanyEvent;
        unlockScoutEvent = null;
    }

    public void saveScout()
    {
        addCacheData("scout");
    }

    void scout_unlockCompanyEvent(CompanyData companyData)
    {
        if (companyData == null)
        {
            return;
        }
        foreach (var item in scoutDataRoot.dataList)
        {
            unlockScout(item, companyData);
        }
    }

    public ScoutData getSelectScoutData()
    {
        ScoutData scoutData = null;
        foreach (var item in scoutDataRoot.dataList)
        {
            if (item.status == ScoutStatus.Select)
            {
                scoutData = item;
                break;
            }
        }
        return scoutData;
    }

    public void changeProperty(ScoutData scoutData, string property)
    {
        scoutData.changeProperty(property);
        saveScout();
    }

    public List<IdolData> getSelectIdolByScoutData(ScoutData scoutData)
    {
        List<IdolData> idolDatas = new List<IdolData>();
        foreach (var item in scoutData.idolId)
        {
            var idolData = getIdolData(item);
            idolDatas.Add(idolData);
        }
        return idolDatas;
    }


    /// <summary>
    /// The event fires only when unlockByCompany returns true, but the scout is saved either way.
    /// </summary>
    public void unlockScout(ScoutData scoutData, CompanyData companyData)
    {
        if (scoutData.unlockByCompany(companyData))
        {
            unlockScoutEvent?.Invoke(scoutData);
        }

        saveScout();
    }

    /// <summary>
    /// An empty hire result returns null without charging anything. Otherwise the config cost goes
    /// to claimCostList once, and the ids become idol data in the same order.
    /// </summary>
    public List<IdolData> hireScout(ScoutData scoutData, string key = null)
    {
        var itemIds = scoutData.hire(key);
        saveScout();
        if (itemIds.Count == 0)
        {
            return null;
        }

        claimCostList(scoutData.config.cost);
        var itemDatas = new List<IdolData>();
        foreach (var item in itemIds)
        {
            var idolData = getIdolData(item);
            itemDatas.Add(idolData);
        }

        return itemDatas;
    }

    /// <summary>
    /// Returns null when the scout is not in Select status or the idol isn't among its idol ids.
    /// Otherwise the idol is hired before the scout's select step and the save.
    /// </summary>
    public IdolData selectIdolByScout(ScoutData scoutData, IdolData idolData)
    {
        if (scoutData.status != ScoutStatus.Select)
        {
            return null;
        }
        if (!scoutData.idolId.Contains(idolData.id))
        {
            return null;
        }

        hireIdol(idolData);
        scoutData.select();

        saveScout();
        return idolData;
    }
}
