/// <summary>
/// Called when an account has signed in (AccountObject.loginSuccessEvent).
/// </summary>
public delegate void OnLoginSuccessAction(string accountId, string accountName, int loginType, bool isRealNameVerified);
