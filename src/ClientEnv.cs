/// <summary>
/// The environment a user was made in.
/// </summary>
public enum ClientEnv
{
    Formal
}
