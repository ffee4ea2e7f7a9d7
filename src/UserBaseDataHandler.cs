/*
 * Owns the base user record, stored under table "userBase" with common encryption; at init it
 * collects device identifiers. loginStart reloads user data: an existing record is logged in and
 * saved, and a missing one triggers registration, which drops the database, reloads game data,
 * builds and saves a fresh record. Both paths end by raising loginEndEvent. On each user-data load
 * the record is rebuilt from its stored dictionary, written back in cache form, and its userId
 * becomes DatabaseManager's secret source key.
 */
using GameLib;
using System;
using UnityEngine;

public sealed class UserBaseDataHandler : DataHandler<UserBaseDataHandler>
{
    private UserBaseData _baseData;
    public UserBaseConfig configRoot { get; private set; }
    public UserBaseData dataRoot { get { return _baseData; } }

    public AccountLoginAction loginAction { get; private set; }

    public event Action accountLoginOfflineEvent;

    public event Action accountForceOfflineEvent;

    public event Action loginEndEvent;

    public event Action loginStatusChangedEvent;

    public string userToken { get; private set; }

    /// <summary>
    /// True only when userToken is non-empty.
    /// </summary>
    public bool hasLogin
    {
        get
        {
            return !string.IsNullOrEmpty(userToken);
        }
    }

    public override EncryptType encryptType
    {
        get
        {
            return EncryptType.Common;
        }
    }

    //机器的唯一识别
    public string deviceId { get; private set; }

    public string imei { get; private set; }

    public string idfa { get; private set; }

    public string idfv { get; private set; }

    ~UserBaseDataHandler()
    {
    }

    /// <summary>
    /// deviceId is generated again on every init. IMEI is read through the Android telephony
    /// service: slot 0 first, then slot 1, else "0". Any exception from the Java calls falls back
    /// to SystemInfo.deviceUniqueIdentifier.
    /// </summary>
    protected override void OnInit()
    {
        _tableName = "userBase";
        configRoot = new UserBaseConfig();
        deviceId = DeviceUtils.GenerateGlobalUniqueIdentifier();

        #region Imei real get
        try
        {
            using (var jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var currentActivity = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaObject telephonyObject = currentActivity.Call<AndroidJavaObject>("getSystemService","phone"))
            {
                //IMEI
                var imei1 = telephonyObject.Call<string>("getImei", 0);
                // Slot 1 is queried even when slot 0 already returned a value.
                var imei2 = telephonyObject.Call<string>("getImei", 1);
                if (imei1 != null && imei1.Length > 0)
                {
                    imei = imei1;
                }
                else if (imei2 != null && imei2.Length > 0)
                {
                    imei = imei2;
                }
                else
                {
                    imei = "0";
                }
            }
        }
        catch (Exception ex)
        {
            imei = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        }
        Debug.Log("imei.get:" + this.imei);
        Debug.Log("imei:" + this.imei);
        Debug.Log("idfa:" + this.idfa);
        Debug.Log("idfv:" + this.idfv);
        Debug.Log("this.deviceId:" + this.deviceId);
        #endregion
    }

    /// <summary>
    /// Base loading runs first so _userData is filled; the rebuilt record's cache form replaces the
    /// stored dictionary before its userId keys DatabaseManager.
    /// </summary>
    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        _baseData = new UserBaseData();
        _baseData.reloadData(_userData.dictionaryValue(_tableName), configRoot);
        _userData[_tableName] = _baseData.toCacheData();
        Singleton<DatabaseManager>.Instance.setSecretSourceKey(_baseData.userId);
    }

    public override void RemoveDelegate()
    {
    }

    public override void SaveCacheData()
    {
        _baseData.toCacheData();
        base.SaveCacheData();
    }

    #region Login
    public RegisterStatus registerStatus { get; private set; }
    public bool registerOpen { get; private set; }

    //设置登陆状态
    public void loginStart()
    {
        // Reloading first makes hasInitData reflect the stored record.
        ReloadUserData();
        if (_baseData.hasInitData)
        {
            login();
            loginEnd();
        }
        else
        {
            //设置注册状态
            register();
        }
    }

    /// <summary>
    /// Clears registerOpen, which register sets, then persists the logged-in record.
    /// </summary>
    private void login()
    {
        registerOpen = false;
        _baseData.login();
        SaveCacheData();
    }

    private void loginEnd()
    {
        Debug.Log("game loginEnd, call account login");
        afterLoginEnd();
    }

    /// <summary>
    /// The null check covers the case where no handler is subscribed, when a C# event field is
    /// null.
    /// </summary>
    private void afterLoginEnd()
    {
        //登陆完毕后, 发送事件
        if (loginEndEvent != null)
        {
            loginEndEvent();
        }
    }

    //开始切换账户
    private void beginSwitchAccount()
    {
        _baseData.beginSwitch();
        SaveCacheData();
    }

    //结束切换账户
    private void endSwitchAccount()
    {
        _baseData.endSwitch();
        SaveCacheData();
    }

    #endregion

    #region Time Zone


    /// <summary>
    /// Each time updater persists the record at once.
    /// </summary>
    public void updateSaveTime()
    {
        _baseData.updateSaveTime();
        SaveCacheData();
    }

    public void updateArchiveTime()
    {
        _baseData.updateArchiveTime();
        SaveCacheData();
    }
    #endregion

    #region Yunying
    /// <summary>
    /// The database is dropped and game data reloaded before the fresh record is built and saved,
    /// so the new record is written after the wipe rather than erased by it. registerOpen stays
    /// true until the next login, and the record is logged only outside production.
    /// </summary>
    private void register(bool switchAcct = false)
    {
        registerOpen = true;
        ConfigHandler<ModuleManager>.Instance.DropDB();
        ConfigHandler<ModuleManager>.Instance.ReloadGameData();

        _baseData.reloadDataByRegister();
        
        if (!CommonConfig.IsProduction())
        {
            LogUtils.Log("register registerData " + JsonParse.SerializeObject(_baseData.cacheData));
        }

        SaveCacheData();

        registerEnd();
    }

    /// <summary>
    /// Marks registration as over, then raises the same loginEndEvent as a normal login.
    /// </summary>
    private void registerEnd()
    {
        Debug.Log("game registerEnd, call login");
        registerStatus = RegisterStatus.Over;
        afterLoginEnd();
    }
    #endregion
}
