/*
 * Drives the data modules. preload starts each module in turn, update advances the company every
 * frame, and stop shuts the modules down in reverse order. Modules mark themselves dirty through
 * addCacheData. lateUpdate, or a loss of app focus, then writes the cache of each dirty module
 * once and clears the set.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public partial class EducationData
{
    public EducationUI.EducationNode mainNode;

    //存储缓存数据
    Dictionary<string, int> _saveCacheCounts;

    float _currentCompanyTime;
    int _companyTimeCount;

    public void preload()
    {
        _saveCacheCounts = new Dictionary<string, int>();
        Global.OnFocus += OnApplicationFocus;
        //加载数据
        startUser();
        startEnergy();
        startResource();
        startChapter();
        startUnlockSystem();
        startPrize();
        startCompany();
        startIdol();
        startActivity();
        startTrain();
        startMarket();
        startScout();
    }

    public void preloadOver(bool firstLogin)
    {

    }

    //每帧更新
    public void update(float dt)
    {
        updateCompany(dt);
    }

    public void lateUpdate(float dt)
    {
        //将缓存数据存储
        lateUpdateCacheData(dt);
    }

    public void stop()
    {
        mainNode = null;
        stopScout();
        stopMarket();
        stopTrain();
        stopActivity();
        stopIdol();
        stopCompany();
        stopUnlockSystem();
        stopPrize();
        stopChapter();
        stopResource();
        stopEnergy();
        stopUser();
        Global.OnFocus -= OnApplicationFocus;
    }

    void OnApplicationFocus(bool focusStatus)
    {
        Debug.Log("OnApplicationFocus:" + focusStatus.ToString());
        // Regaining focus checks for popups, while losing focus flushes pending saves at once
        // instead of waiting for the next lateUpdate.
        if (focusStatus)
        {
            checkPopup();
        }
        else
        {
            //先把缓存数据记录下来
            lateUpdateCacheData(0);
        }
        
    }

    void lateUpdateCacheData(float dt)
    {
        if (_saveCacheCounts.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<string, int> module in _saveCacheCounts)
        {
            ConfigHandler<ModuleManager>.Instance.moduleDatas[module.Key].SaveCacheData();
        }

        _saveCacheCounts.Clear();
    }

    void addCacheData(string module)
    {
        // Acts as a set of dirty module names: the value is always 1, so marking a module twice in
        // one frame still saves it only once.
        _saveCacheCounts[module] = 1;
    }

    //强制保存数据
    void saveCacheData()
    {
        // Unlike lateUpdateCacheData, this saves every registered module whether it is dirty or
        // not, then clears the dirty set.
        foreach (KeyValuePair<string, IDataHandler> item in ConfigHandler<ModuleManager>.Instance.moduleDatas)
        {
            item.Value.SaveCacheData();
        }
        _saveCacheCounts.Clear();
    }

    //检查弹窗
    public void checkPopup()
    {
    }
}
