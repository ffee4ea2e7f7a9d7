/// <summary>
/// State of an account sign-in (AccountObject.status); a new or logged-out account is None.
/// </summary>
public enum AccountStatus
{
    None,
}
