/// <summary>
/// Integer ids for resource kinds: gold, gem, popularity, comexp and items.
/// </summary>
public class Resource
{
    public const int Gold = 1;
    public const int Gem = 2;
    public const int Popularity = 3;
    public const int ComExp = 4;
    public const int ActItem = 5;
    public const int VocalItem = 6;
}
