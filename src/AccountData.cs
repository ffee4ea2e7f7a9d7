/// <summary>
/// Account record holding id, name, an integer subType and a real-name verification flag.
/// </summary>
public class AccountData {

    public string accountId { get; set; }
    public string accountName { get; set; }
    public int subType { get; set; }
    /// <summary>
    /// 账号是否已经实名认证了(没有和防沉迷的信息合二为一，原因是账户在页游登录时没有这些信息)
    /// </summary>
    public bool isRealNameVerified { get; set; }
}
