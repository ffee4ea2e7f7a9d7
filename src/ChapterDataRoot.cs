/// <summary>
/// Chapter data root binding ChapterConfig, ChapterData and ChapterConfigRoot together unchanged.
/// </summary>
public class ChapterDataRoot : SimpleChapterDataRoot<ChapterConfig, ChapterData, ChapterConfigRoot>
{
}
