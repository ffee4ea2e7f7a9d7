/// <summary>
/// Chapter configuration root specialized to ChapterConfig, with no added members.
/// </summary>
public class ChapterConfigRoot : SimpleChapterConfigRoot<ChapterConfig>
{
}
