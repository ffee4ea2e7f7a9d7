/// <summary>
/// Holds all ResourceConfig entries with behavior inherited from SimpleConfigRoot.
/// </summary>
public class ResourceConfigRoot : SimpleConfigRoot<ResourceConfig>
{
}
