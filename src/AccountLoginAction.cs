/// <summary>
/// A callback with no arguments and no result, for account login.
/// </summary>
public delegate void AccountLoginAction();
