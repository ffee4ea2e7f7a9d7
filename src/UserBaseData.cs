/*
 * Holds the player's profile and account-binding state, and converts it to and from a flat cache
 * dictionary. A new player goes through reloadDataByConfig, which generates a random userId and
 * display name. A stored player goes through reloadDataByData, which reads each field with a
 * default. Binding data lives in a nested UserBindData kept under the "bind" key of cacheData, and
 * toCacheData writes every field back under the same keys reloadDataByData reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserBaseConfig : UnitConfig
{
    public UserBindConfig userBindConfig { get; private set; }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);

        // Each initialize creates a new empty UserBindConfig, replacing any earlier one.
        this.userBindConfig = new UserBindConfig();
    }
}

/// <summary>
/// 玩家状态
/// </summary>
public class GameBaseUserStatus
{
    // 正常
    public const int normal = 0;
    // 后台切换账户
    public const int switched = 1;
}

public class UserBaseData : UnitSimpleData<UserBaseConfig>
{
    /// <summary>
    /// Avatar used when none is stored, and again after a registration reset.
    /// </summary>
    public const string DefaultAvatarId = "1";

    #region Properties

    /// <summary>
    /// 用户ID
    /// </summary>
    public string userId { get; protected set; }

    /// <summary>
    /// 头像ID
    /// </summary>
    public string avatar { get; protected set; }

    /// <summary>
    /// 最后登录时间
    /// </summary>
    public int lastLoginTime { get; protected set; }

    /// <summary>
    /// 数据更新时间
    /// </summary>
    public int updateTime { get; private set; }

    /// <summary>
    /// 数据保存时间
    /// </summary>
    public int archiveTime { get; private set; }

    /// <summary>
    /// 环境
    /// </summary>
    public string env { get; private set; }

    /// <summary>
    /// 国家
    /// </summary>
    public string country { get; private set; }

    /// <summary>
    /// 显示的用户名
    /// </summary>
    public string showName { get; private set; }
    /// <summary>
    /// 已经修改过用户名
    /// </summary>
    public bool modifiedShowName { get; private set; }

    /// <summary>
    /// 游戏时间 单位(秒)
    /// </summary>
    public double usedTime { get; private set; }

    /// <summary>
    /// 测试阶段 游戏时间 单位(秒)
    /// </summary>
    public double testUsedTime { get; private set; }

    /// <summary>
    /// 账号建立时间
    /// </summary>
    public int registerTime { get; private set; }

    /// <summary>
    /// 是否已实名认证
    /// </summary>
    public bool isRealNameVerified { get; private set; }

    /// <summary>
    /// 已经提示过绑定主线数据
    /// </summary>
    public bool levelBindNoticed { get; private set; }

    /// <summary>
    /// 已经提示过绑定无尽数据
    /// </summary>
    public bool endlessBindNoticed { get; private set; }

    /// <summary>
    /// 玩家账户状态
    /// </summary>
    public int status { get; private set; }

    /// <summary>
    /// 账户信息 用于 账户绑定 功能
    /// </summary>
    public UserBindData bindData { get; private set; }

    /// <summary>
    /// 初始化头像昵称
    /// </summary>
    /// <value>The name of the init show.</value>
    public string initShowName
    {
        get
        {
            // Each read picks a new random suffix, so two reads can give different names; the
            // template is a localization key whose {0} takes toCCRandomIndex(999) + 9999.
            return string.Format(LocalizedUtils.StringForKey("练武奇才{0}"), IntConvert.toCCRandomIndex(999) + 9999);
        }
    }


    #endregion

    /// <summary>
    /// 是否已经被初始化
    /// </summary>
    public bool hasInitData
    {
        get
        {
            // An empty userId means neither reload path has set an id yet.
            return !string.IsNullOrEmpty(userId);
        }
    }

    /// <summary>
    /// 是否已绑定账号
    /// </summary>
    public bool hasBindAccount
    {
        get
        {
            // Needs bindData, which only loadBindData sets, during either reload.
            return this.bindData.hasBind;
        }
    }

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        // A new player gets a fresh id and a generated name; bind data is loaded from a null
        // dictionary.
        userId = generateUserId();
        showName = this.initShowName;

        this.loadBindData(null, "bind", new UserBindConfig());
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        // A missing userId reads as empty, which makes hasInitData false.
        userId = DictionaryConvert.stringValue(parameters, "userId", string.Empty);
        avatar = DictionaryConvert.stringValue(parameters, "avatar", DefaultAvatarId);
        // Missing login and update times default to the current NTP time, while archiveTime and
        // registerTime default to 0.
        lastLoginTime = DictionaryConvert.intValue(parameters, "lastLoginTime", NTPManager.Instance.time);
        updateTime = DictionaryConvert.intValue(parameters, "updateTime", NTPManager.Instance.time);
        archiveTime = DictionaryConvert.intValue(parameters, "archiveTime", 0);
        env = DictionaryConvert.stringValue(parameters, "env", ClientEnv.Formal.ToString());
        country = DictionaryConvert.stringValue(parameters, "country", null);
        showName = DictionaryConvert.stringValue(parameters, "showName", this.initShowName);
        modifiedShowName = DictionaryConvert.boolValue(parameters, "modifiedShowName", false);
        usedTime = DictionaryConvert.doubleValue(parameters, "usedTime", 0);
        // The key is a SHA1 of StatTestUsedTimeKey plus the app version, so after a version change
        // the old value is not found and testUsedTime starts again at 0. toCacheData writes under
        // the same per-version key.
        var testUsedTimeKey = StringConvert.SHA1(CommonConfig.StatTestUsedTimeKey + Application.version);
        testUsedTime = DictionaryConvert.doubleValue(parameters, testUsedTimeKey, 0);
        registerTime = DictionaryConvert.intValue(parameters, "registerTime", 0);
        status = DictionaryConvert.intValue(parameters, "status", 0);
        isRealNameVerified = DictionaryConvert.boolValue(parameters, "isRealNameVerified", false);
        endlessBindNoticed = DictionaryConvert.boolValue(parameters, "endlessBindNoticed", false);
        levelBindNoticed = DictionaryConvert.boolValue(parameters, "levelBindNoticed", false);

        // Bind data is reloaded from the nested "bind" dictionary after the plain fields.
        this.loadBindData(parameters, "bind", new UserBindConfig());
    }

    public void reloadDataByRegister()
    {
        // Resets the profile fields, then runs updateValue.
        reloadDataOverByRegister();

        updateValue();
    }

    /// <summary>
    /// userId, country and bindData keep their values; every other field goes back to its
    /// new-player default, with times set to now.
    /// </summary>
    public void reloadDataOverByRegister()
    {
        avatar = DefaultAvatarId;
        lastLoginTime = NTPManager.Instance.time;
        updateTime = NTPManager.Instance.time;
        archiveTime = 0;
        env = ClientEnv.Formal.ToString();
        country = country;
        showName = this.initShowName;
        modifiedShowName = false;
        usedTime = 0;
        testUsedTime = 0;
        registerTime = NTPManager.Instance.time;
        status = GameBaseUserStatus.normal;
        isRealNameVerified = false;

        endlessBindNoticed = false;
        levelBindNoticed = false;
    }

    protected override void updateValue()
    {
        base.updateValue();

        // Logs the userId after the base update.
        Debug.Log("GameBaseUserData updateValue: " + userId);
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void login()
    {
        this.lastLoginTime = NTPManager.Instance.time;
    }

    /// <summary>
    /// 更新账号信息
    /// </summary>
    /// <param name="accountName">Account name.</param>
    public void updateAccount(string accountId, string accountName, string accountType, int subType, bool isRealNameVerified)
    {
        // Account fields go to bindData, while real-name status stays on this object.
        this.bindData.updateAccount(accountId, accountName, accountType, subType);

        this.isRealNameVerified = isRealNameVerified;
    }

    /// <summary>
    /// 更新头像
    /// </summary>
    /// <param name="avatarId">Avatar identifier.</param>
    public void updateAvatar(int avatarId)
    {
        // Stored as a string, so 12 becomes "12", the same form as DefaultAvatarId.
        this.avatar = avatarId.ToString();
    }

    /// <summary>
    /// 更新昵称
    /// </summary>
    /// <param name="showName">Show name.</param>
    public void updateShowName(string showName)
    {
        this.showName = showName;
        // Sets modifiedShowName, which only reloadDataOverByRegister sets back to false.
        this.modifiedShowName = true;
    }

    /// <summary>
    /// 更新游戏时间
    /// </summary>
    /// <param name="time">Time.</param>
    public void updateUsedTime(double time)
    {
        // Both counters grow together; only testUsedTime is keyed per app version.
        this.usedTime += time;
        this.testUsedTime += time;
    }

    public void updateSaveTime()
    {
        // The save time changes only while NTP time is effective; otherwise the previous
        // updateTime stays.
        if (NTPManager.Instance.isEffective)
        {
            this.updateTime = NTPManager.Instance.time;
        }
    }

    public void updateArchiveTime()
    {
        // Unlike updateSaveTime, this does not check isEffective.
        this.archiveTime = NTPManager.Instance.time;
    }

    public void updateEndlessBind()
    {
        this.endlessBindNoticed = true;
    }

    public void updateLevelBind()
    {
        this.levelBindNoticed = true;
    }

    /// <summary>
    /// 生成用户ID
    /// </summary>
    private string generateUserId()
    {
        // MD5 of the device id, the current NTP time and a random number; the random part varies
        // ids made on the same device in the same second.
        return StringConvert.MD5(DeviceUtils.GenerateGlobalUniqueIdentifier() +
                                 NTPManager.Instance.time.ToString() +
                                 IntConvert.toCCRandomIndex(999999).ToString());
    }

    private void loadBindData(Dictionary<string, object> parameters, string key, UserBindConfig cc)
    {
        Dictionary<string, object> data = DictionaryConvert.dictionaryValue(parameters, key);
        // A new UserBindData is built on each call, so any earlier bindData object is discarded
        // rather than updated.
        this.bindData = new UserBindData();
        this.bindData.reloadData(data, cc);

        // Writes the bind data's cache form under key right away, so cacheData holds it even
        // before toCacheData runs.
        cacheUserData(key);
    }

    /// <summary>
    /// 开始后台切换账户
    /// </summary>
    public void beginSwitch()
    {
        // status is written to the cache and read back, so a switch in progress survives a save
        // and reload until endSwitch.
        this.status = GameBaseUserStatus.switched;
    }

    /// <summary>
    ///  结束后台账户切换
    /// </summary>
    public void endSwitch()
    {
        this.status = GameBaseUserStatus.normal;
    }

    public void cacheUserData(string key)
    {
        // Replaces whatever was under key with bindData's current cache dictionary.
        cacheData[key] = bindData.toCacheData();
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["userId"] = userId;
        cacheData["avatar"] = avatar;
        cacheData["lastLoginTime"] = lastLoginTime;
        cacheData["updateTime"] = updateTime;
        cacheData["archiveTime"] = archiveTime;
        cacheData["env"] = env;
        cacheData["country"] = country;
        cacheData["showName"] = showName;
        cacheData["modifiedShowName"] = modifiedShowName;
        cacheData["usedTime"] = usedTime;
        // Must match the key built in reloadDataByData, or the value is not found on reload.
        var testUsedTimeKey = StringConvert.SHA1(CommonConfig.StatTestUsedTimeKey + Application.version);
        cacheData[testUsedTimeKey] = testUsedTime;
        cacheData["registerTime"] = registerTime;
        cacheData["status"] = status;
        cacheData["isRealNameVerified"] = isRealNameVerified;
        cacheData["endlessBindNoticed"] = endlessBindNoticed;
        cacheData["levelBindNoticed"] = levelBindNoticed;

        // Its return value is not stored here; the "bind" entry of cacheData is set only by
        // cacheUserData.
        bindData.toCacheData();

        return base.toCacheData();
    }
}
