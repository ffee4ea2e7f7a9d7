/*
 * Contract for the collection of chapters: the current chapter and the highest passed one, lookup
 * by index, passing a chapter, and events for chapter passes and battle-count changes.
 */
using System;

public interface ISimpleChapterDataRoot
{
    event Action<int> passChapterAction;
    event Action<ISimpleChapterData> addChapterBattleCountAction;

    int maxPassChapter { get; }
    int currentChapter { get; }
    ISimpleChapterData currentChapterData { get; }

    void passChapter(ISimpleChapterData chapterData, int index, bool pass);
    void checkUnlockLastChapter();
    ISimpleChapterData getChapterData(int index);
}
