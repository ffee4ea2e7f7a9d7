/*
 * Models a linear chain of chapters, each in a lock, unlock or pass state. The config root records
 * the last chapter id. Each chapter data holds its status, its best progress index and its battle
 * count. The data root links each chapter to its neighbours, works out the highest passed chapter
 * and the current chapter, and drives progression through passChapter, which passes a chapter,
 * unlocks the next one and raises events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SimpleChapterConfig : NSConfigObject, ISimpleChapterConfig
{
    public string name { get; protected set; }
    public int max { get; protected set; }
    public int energy { get; private set; }
    public bool comingSoon { get; private set; }
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        name = parameters.stringValue("name");
        max = parameters.intValue("max");
        energy = parameters.intValue("energy");
        comingSoon = parameters.boolValue("comingSoon");
    }

    int ISimpleChapterConfig.id => id;
}

public class SimpleChapterConfigRoot<A> : SimpleConfigRoot<A>, ISimpleChapterConfigRoot where A : SimpleChapterConfig, new()
{
    public int maxChapter { get; protected set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        if (configList.Count > 0)
        {
            // This takes the id of the last entry in configList, not the largest id, and with no
            // configs maxChapter stays 0.
            maxChapter = configList[^1].id;
        }
    }
}

public class ChapterStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlock = 2;
    public const int Pass = 3;
}

public class SimpleChapterData<A, B> : UnitSimpleData<A>, ISimpleChapterData where A : SimpleChapterConfig, new() where B : SimpleChapterData<A, B>
{
    public event Action unlockAction;
    public event Action passAction;
    public event Action updateAction;

    public bool passStatus => status == ChapterStatus.Pass;
    public bool unlockStatus => status == ChapterStatus.Unlock;
    public int passed => passStatus ? 1 : 0;

    public int status { get; private set; }
    public int index { get; private set; }
    public int battleCount { get; private set; }

    public ISimpleChapterData prev { get; set; }
    public ISimpleChapterData next { get; set; }
    /// <summary>
    /// Progress is capped at max, so an index of 12 with a max of 10 shows 10/10.
    /// </summary>
    public string progress => LocalizedUtils.Format("章节进度{0}/{1}", Mathf.Min(index, config.max), config.max);

    public ISimpleChapterConfig con => config;

    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();

        id = config.id;
        // On a fresh game only chapter 1 starts unlocked, and every other chapter starts locked.
        status = id == 1 ? ChapterStatus.Unlock : ChapterStatus.Lock;
        index = 0;
        battleCount = 0;
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);

        id = parameters.intValue("id");
        status = parameters.intValue("status", ChapterStatus.Lock);
        index = parameters.intValue("index");
        battleCount = parameters.intValue("battleCount");
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["index"] = index;
        cacheData["battleCount"] = battleCount;
        return base.toCacheData();
    }

    public virtual bool unlock()
    {
        if (status != ChapterStatus.Lock) { return false; }

        status = ChapterStatus.Unlock;
        unlockAction?.Invoke();
        return true;
    }

    public virtual bool pass()
    {
        // Passing requires the unlocked state, so a locked or already passed chapter returns false
        // and fires no event.
        if (status != ChapterStatus.Unlock) { return false; }

        status = ChapterStatus.Pass;
        passAction?.Invoke();
        return true;
    }

    public void updateParameters(int idx)
    {
        // index keeps the best value reached, while battleCount counts every call whether or not
        // the battle was won.
        index = Mathf.Max(index, idx);
        battleCount++;
        updateAction?.Invoke();
    }
}

public class SimpleChapterDataRoot<A, B, C> : SimpleDataRoot<A, B, C>, ISimpleChapterDataRoot where A : SimpleChapterConfig, new()
    where B : SimpleChapterData<A, B>, new() where C: SimpleChapterConfigRoot<A>, new()
{
    public event Action<int> unlockChapterAction;
    public event Action<int> passChapterAction;
    public event Action<ISimpleChapterData> addChapterBattleCountAction;

    public List<ISimpleChapterData> chapterDatas { get; private set; }

    public int maxPassChapter { get; private set; }
    public int currentChapter { get; private set; }
    public ISimpleChapterData currentChapterData => getChapterData(currentChapter);

    public override void initialize()
    {
        base.initialize();
        chapterDatas = new List<ISimpleChapterData>();
    }

    protected override void updateValue()
    {
        base.updateValue();

        // Neighbour links are set only when there are at least two chapters, so a single chapter's
        // prev and next are left untouched.
        if (dataList.Count > 1)
        {
            for (var i = 0; i < dataList.Count; i++)
            {
                var cur = dataList[i];
                if (i == 0)
                {
                    cur.prev = null;
                    cur.next = dataList[i + 1];
                }
                else if (i == dataList.Count - 1)
                {
                    cur.prev = dataList[i - 1];
                    cur.next = null;
                }
                else
                {
                    cur.prev = dataList[i - 1];
                    cur.next = dataList[i + 1];
                }
            }
        }

        // currentChapter is the highest unlocked id and falls back to maxPassChapter when no
        // chapter is unlocked. With chapters 1 and 2 passed and chapter 3 unlocked it is 3; with
        // all three passed it is also 3, through the fallback.
        maxPassChapter = 0;
        currentChapter = 0;
        foreach (var chapterData in dataList)
        {
            if (chapterData.passStatus)
            {
                maxPassChapter = Mathf.Max(maxPassChapter, chapterData.id);
            }

            if (chapterData.unlockStatus)
            {
                currentChapter = Mathf.Max(currentChapter, chapterData.id);
            }
        }

        if (currentChapter == 0)
        {
            currentChapter = maxPassChapter;
        }

        chapterDatas.Clear();
        foreach (var chapterData in dataList)
        {
            chapterDatas.Add(chapterData);
        }
    }

    public void passChapter(ISimpleChapterData chapterData, int index, bool pass)
    {
        // The pass call checks the state itself, so winning again on a chapter already passed
        // skips the unlock and the pass event but still counts the battle below.
        if (pass && chapterData.pass())
        {
            if (chapterData.next is not null)
            {
                // unlock returns false for a chapter already past the locked state, but
                // currentChapter and the unlock event are updated anyway.
                chapterData.next.unlock();
                currentChapter = Mathf.Max(currentChapter, chapterData.next.id);
                unlockChapterAction?.Invoke(chapterData.next.id);
            }

            maxPassChapter = Mathf.Max(maxPassChapter, chapterData.id);
            passChapterAction?.Invoke(maxPassChapter);
        }

        chapterData.updateParameters(index);
        addChapterBattleCountAction?.Invoke(chapterData);
    }

    public void checkUnlockLastChapter()
    {
        foreach (var chapterData in dataList)
        {
            // This brings forward any locked chapter that follows a passed one. It raises only
            // that chapter's own unlockAction, not the root's events, and it leaves currentChapter
            // unchanged.
            if (chapterData.passStatus && chapterData.next is not null && chapterData.next.status == ChapterStatus.Lock)
            {
                chapterData.next.unlock();
            }
        }
    }

    public ISimpleChapterData getChapterData(int index)
    { 
        return getData(index);
    }
}
