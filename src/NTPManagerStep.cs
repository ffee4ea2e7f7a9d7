/// <summary>
/// State of the server time sync. None is 0 so that the first move to Succ is not ignored.
/// </summary>
public enum NTPManagerStep
{
    None,
    Synchronize,
    Succ,
    Fail,
}
