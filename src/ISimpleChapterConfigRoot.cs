/// <summary>
/// An empty marker interface for the root of the chapter configs.
/// </summary>
public interface ISimpleChapterConfigRoot
{
}
