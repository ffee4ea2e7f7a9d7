/// <summary>
/// A chapter config that exposes its id and its max value.
/// </summary>
public interface ISimpleChapterConfig
{
    int id { get; }

    int max { get; }
}
