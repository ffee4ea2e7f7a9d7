/*
 * Runs one-time game startup and counts scene-data reloads as a singleton. Awake sets up tweening
 * and logging and registers the FairyGUI binders, and Start sets up the global controller and
 * sound. Each of them is guarded by a flag, so repeat calls do nothing. The shared UI packages are
 * added and removed as one group, guarded by hasCommonPackageLoaded. ReloadSceneData sets the data
 * prefix from the scene name and increments the reload count that firstLogin reads. CleanCacheData
 * resets the count and the name so the next reload is a full one.
 */
using System.Security.Cryptography.X509Certificates;
using BestHTTP;
using CommonUI;
using DG.Tweening;
using EducationUI;
using EnergyAddUI;
using FairyGUI;
using GameLib;
using IdolUI;
using RateUI;
using SettingUI;
using TestUI;
using TransitionUI;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Logger = BestHTTP.Logger;

public sealed class SettingManager : SingletonData<SettingManager>
{
    private bool hasAwoke = false;
    private bool hasStarted = false;
    /// <summary>
    /// The last name passed to ReloadSceneData; a repeated name skips the data reload.
    /// </summary>
    private string _sceneName;

    /// 当前场景名
    public string currentSceneName;

    /// 场景加载次数
    private int _reloadSceneCount;

    /// 资源是否加载完成
    public bool hasCommonPackageLoaded { get; private set; }

    public bool firstLogin
    {
        // True only after exactly one reload since the last reset: the count goes from 0 to 1
        // (true), then to 2 (false).
        get { return _reloadSceneCount == 1; }
    }

    protected override void OnInit()
    {
        LogUtils.PropertyTestLog("OnInit ");
        CommonConfig.InitServerUrl();
    }

    public void Awake()
    {
        if (hasAwoke) return;

        LogUtils.PropertyTestLog(string.Format("Application.version {0}", Application.version));
        if (CommonConfig.IsProduction())
        {
            // Reserves room for 6000 tweens and 400 sequences.
            DOTween.Init(true, true, LogBehaviour.ErrorsOnly).SetCapacity(6000, 400); 
            
            Debug.unityLogger.logEnabled = true;
            Debug.unityLogger.filterLogType = LogType.Warning;
            HTTPManager.Logger.Level = Logger.Loglevels.None;

            GTween.catchCallbackExceptions = true;
        }
        else
        {
            DOTween.Init(true, true, LogBehaviour.ErrorsOnly).SetCapacity(6000, 400);

            Debug.unityLogger.logEnabled = true;
            Debug.unityLogger.filterLogType = LogType.Warning;
            HTTPManager.Logger.Level = Logger.Loglevels.None;

            GTween.catchCallbackExceptions = true;
        }
        LogUtils.PropertyTestLog("Profile DOTween inited ");
        // The binders are registered before any package UI is created, so FairyGUI builds these
        // generated classes for the matching components.
        CustomLoaderBinder.BindAll();
        CommonUIBinder.BindAll();
        ButtonUI.ButtonUIBinder.BindAll();
        LoadingUI.LoadingUIBinder.BindAll();
        EducationUIBinder.BindAll();
        TransitionUIBinder.BindAll();
        NetworkLoadingUI.NetworkLoadingUIBinder.BindAll();
        GuideUI.GuideUIBinder.BindAll();
        TestUIBinder.BindAll();
        SettingUIBinder.BindAll();
        RateUIBinder.BindAll();
        EducationBg1UI.EducationBg1UIBinder.BindAll();
        EnergyAddUIBinder.BindAll();
        IdolUIBinder.BindAll();
        hasAwoke = true;
        LogUtils.PropertyTestLog("Profile FairyGUI Binder ");

        _reloadSceneCount = 0;
        currentSceneName = "main";
    }

    public void Start()
    {
        if (hasStarted) return;
        
        Global instance = Global.Instance;
        Debug.LogFormat("Global instance {0}",instance);
        LogUtils.PropertyTestLog("Profile GlobalController inited ");

        GameSoundManager.startConfigAll();
        LogUtils.PropertyTestLog("Profile GameSoundManager inited ");

        // Sets the default click sound that FairyGUI buttons play.
        UIConfig.buttonSound = new NAudioClip(GameSoundManager.loadButtonSFX());
        LogUtils.PropertyTestLog("Profile UIConfig inited ");
        hasStarted = true;


    }

    /// <summary>
    /// 增加默认加载UI，可能会被注释掉
    /// </summary>
    public void AddCommonPackage()
    {
        // A second call while the packages are loaded does nothing.
        if (hasCommonPackageLoaded)
        {
            return;
        }

        CacheManager.AddPackage("CommonUI");
        CacheManager.AddPackage("ButtonUI");
        CacheManager.AddPackage("GuideUI");
        CacheManager.AddPackage("NetworkLoadingUI");
        hasCommonPackageLoaded = true;
    }

    /// <summary>
    /// 增加默认加载UI，可能会被注释掉
    /// </summary>
    public void RemoveCommonPackage()
    {
        // Removal is skipped unless AddCommonPackage loaded the packages.
        if (!hasCommonPackageLoaded)
        {
            return;
        }
        CacheManager.RemovePackage("CommonUI");
        CacheManager.RemovePackage("ButtonUI");
        CacheManager.RemovePackage("GuideUI");
        CacheManager.RemovePackage("NetworkLoadingUI");
        hasCommonPackageLoaded = false;
    }

    public void SetDefaultFont(string lang = null)
    {
        // With no language given, the current one from LanguageUtils is used.
        if (lang == null)
        {
            lang = LanguageUtils.GetCurrentLanguage();
        }
        if (lang == null || lang == "en")
        {
            UIConfig.defaultFont = "res/Fonts/Alibaba-PuHuiTi-Bold";
            return;
        }

		UIConfig.defaultFont = "res/Fonts/Alibaba-PuHuiTi-Bold";
    }

    /// <summary>
    /// 清空当前游戏数据缓存数据
    /// </summary>
    public void ReloadCurrentSceneData()
    {
        ReloadSceneData(currentSceneName);
    }

    /// <summary>
    /// 用场景名重置游戏数据缓存数据
    /// </summary>
    /// <param name="sceneName"></param>
    public void ReloadSceneData(string sceneName)
    {
        // Reloading under the same scene name as last time skips the data reload, unless the count
        // is 0, but still counts toward the reload count.
        if (_sceneName != sceneName || _reloadSceneCount == 0)
        {
            _sceneName = sceneName;

            // A null or "main" scene gives an empty prefix, and any other name is used as the
            // prefix; for example, "event1" becomes "event1".
            DataHandlerUtils.ExtraPrefix = _sceneName == null || _sceneName == "main" ? string.Empty : _sceneName;
            // Only the first reload since a reset reloads all game data; later ones reload config
            // and data by prefix.
            if (_reloadSceneCount == 0)
            {
                ModuleManager.Instance.ReloadGameData();
            }
            else
            {
                ModuleManager.Instance.ReloadGameConfigByPrefix();
                ModuleManager.Instance.ReloadGameDataByPrefix();
            }
        }

        // The count grows on every call, including those that skipped the reload.
        _reloadSceneCount += 1;
    }

    /// <summary>
    /// 清过游戏数据缓存数据
    /// </summary>
    public void CleanCacheData()
    {
        // _sceneName is kept, but a count of 0 forces the next ReloadSceneData to reload even the
        // same scene.
        _reloadSceneCount = 0;
        currentSceneName = "main";
    }
}
