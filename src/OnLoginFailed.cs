/// <summary>
/// Called with the error number when an account sign-in fails (AccountObject.loginFailedEvent).
/// </summary>
public delegate void OnLoginFailed(int errno);
