public interface ISimpleChapterConfigRoot
{
    int maxChapter { get; }
}
