/// <summary>
/// Chapter data closed over ChapterConfig and itself, with no added members.
/// </summary>
public class ChapterData : SimpleChapterData<ChapterConfig, ChapterData>
{
}
