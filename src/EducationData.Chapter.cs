/*
 * Builds the single chapter object for the "chapter" mode, stores it in chapterObjs under index 0,
 * and forwards each save request from an object to addCacheData using the table name that object
 * passes. Each data root also checks whether its last chapter unlocks.
 */
using System.Collections.Generic;

public partial class EducationData
{
    public SimpleChapterObject chapterObj { get;private set; }
    public Dictionary<int, SimpleChapterObject> chapterObjs { get; private set; }

    void startChapter()
    {
        chapterObjs = new Dictionary<int, SimpleChapterObject>();
        chapterObj = new SimpleChapterObject();
        chapterObj.dataRoot = DataHandler<ChapterDataHandler>.Instance.dataRoot;
        chapterObj.saveChapterAction += ChapterObj_SaveChapterAction;
        chapterObj.mode = "chapter";
        chapterObjs[0] = chapterObj;
        foreach (var item in chapterObjs)
        {
            // Removing the handler before adding it keeps a single subscription, even though
            // chapterObj was already subscribed above.
            item.Value.saveChapterAction -= ChapterObj_SaveChapterAction;
            item.Value.saveChapterAction += ChapterObj_SaveChapterAction;
            item.Value.dataRoot.checkUnlockLastChapter();
        }
    }

    void stopChapter()
    {
        chapterObj.saveChapterAction -= ChapterObj_SaveChapterAction;
        chapterObj = null;
    }

    void ChapterObj_SaveChapterAction(string obj)
    {
        addCacheData(obj);
    }

    public void saveChapter()
    {
        addCacheData("chapter");
    }
}
