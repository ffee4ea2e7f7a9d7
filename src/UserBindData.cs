/*
 * Stores the account a player has linked (its id, name, type and subtype) and converts it to and
 * from a cache dictionary under matching keys; an empty accountId means no account is bound.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 账户绑定 功能
/// </summary>
public class UserBindConfig : UnitConfig
{
}

public class UserBindType
{
    // facebook
    public const string Facebook = "facebook";

    // 抖音
    public const string Douyin = "openid";
}

public class UserBindData : UnitSimpleData<UserBindConfig>
{
    /// <summary>
    /// 账号Id
    /// </summary>
    public string accountId { get; private set; }

    /// <summary>
    /// 账号名
    /// </summary>
    public string accountName { get; private set; }

    /// <summary>
    /// 账号类别
    /// </summary>
    public string accountType { get; private set; }

    /// <summary>
    /// Defaults to 0 when it is missing from stored data or not passed to updateAccount.
    /// </summary>
    public int accountSubType { get; private set; }

    /// <summary>
    /// 绑定了账户
    /// </summary>
    public bool hasBind
    {
        get
        {
            // Only accountId counts: with an empty id this stays false even if the name and type
            // are set.
            return !string.IsNullOrEmpty(accountId);
        }
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        // Missing keys give empty strings and 0, which matches an unbound account.
        accountId = DictionaryConvert.stringValue(parameters, "accountId", string.Empty);
        accountType = DictionaryConvert.stringValue(parameters, "accountType", string.Empty);
        accountName = DictionaryConvert.stringValue(parameters, "accountName", string.Empty);
        accountSubType = DictionaryConvert.intValue(parameters, "accountSubType", 0);
    }

    /// <summary>
    /// 更新账户
    /// </summary>
    /// <param name="accountId">Account identifier.</param>
    /// <param name="accountName">Account name.</param>
    public void updateAccount(string accountId, string accountName, string accountType, int accountSubType = 0)
    {
        // All four fields are replaced together, so passing an empty accountId unbinds the
        // account.
        this.accountId = accountId;
        this.accountName = accountName;
        this.accountType = accountType;
        this.accountSubType = accountSubType;
    }

    public override Dictionary<string, object> toCacheData()
    {
        // Keys match those in reloadDataByData, so a save followed by a reload keeps the same
        // values.
        cacheData["accountId"] = accountId;
        cacheData["accountType"] = accountType;
        cacheData["accountName"] = accountName;
        cacheData["accountSubType"] = accountSubType;

        return base.toCacheData();
    }
}
