/// <summary>
/// Concrete chapter configuration type that adds nothing to SimpleChapterConfig.
/// </summary>
public class ChapterConfig : SimpleChapterConfig
{
}
