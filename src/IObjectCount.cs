/// <summary>
/// An empty marker interface that extends IObject and adds no members.
/// </summary>
public interface IObjectCount : IObject
{
}
