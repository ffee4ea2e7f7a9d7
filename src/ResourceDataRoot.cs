/// <summary>
/// Holds every ResourceData entry using inherited SimpleDataRoot behavior.
/// </summary>
public class ResourceDataRoot : SimpleDataRoot<ResourceConfig, ResourceData, ResourceConfigRoot>
{
}
