/// <summary>
/// Integer scout kind ids: None is 0, Normal is 1.
/// </summary>
public class ScoutId
{
    public const int None = 0;
    public const int Normal = 1;
}
