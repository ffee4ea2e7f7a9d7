/// <summary>
/// Resource ids of resource.json (ResourceData.id): gold, gem, popularity, company exp, act and vocal items.
/// </summary>
public enum ResourceType
{
    None,
    gold,
    gem,
    popularity,
    company,
    act,
    vocal,
}
