/// <summary>
/// Common int constants.
/// </summary>
public class IC
{
    public const int NotFound = -1;
}
