/// <summary>
/// An empty marker interface; implementing it adds no members.
/// </summary>
public interface IObject
{
}
