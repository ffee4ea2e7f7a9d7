public partial class EducationData
{
    public UnlockSystemDataRoot unlockSystemDataRoot { get { return DataHandler<UnlockSystemDataHandler>.Instance.dataRoot; } }

    public void startUnlockSystem()
    {
        // Only the chapter object under key 0 drives unlocks. Its pass and battle-count actions
        // are hooked, and the pass handler runs once with maxPassChapter so that unlocks already
        // earned are applied at start.
        foreach (var item in chapterObjs)
        {
            if (item.Key == 0)
            {
                item.Value.dataRoot.passChapterAction += UnlockSystem_ChapterDataRoot_PassChapterAction;
                item.Value.dataRoot.addChapterBattleCountAction += UnlockSystem_ChapterDataRoot_AddChapterBattleCountAction;
                UnlockSystem_ChapterDataRoot_PassChapterAction(item.Value.dataRoot.maxPassChapter);
            }
        }

        unlockCompanyOverEvent += UnlockSystem_CompanyDataRoot_UnlockAction;
        // Same catch-up for the company: the current company is checked immediately, and later
        // companies are checked as unlockCompanyOverEvent fires.
        UnlockSystem_CompanyDataRoot_UnlockAction(currentCompanyData);
    }

    public void stopUnlockSystem()
    {
        // Unhooks exactly the handlers that startUnlockSystem added, so the two methods must
        // change together.
        unlockCompanyOverEvent -= UnlockSystem_CompanyDataRoot_UnlockAction;
        
        foreach (var item in chapterObjs)
        {
            if (item.Key == 0)
            {
                item.Value.dataRoot.passChapterAction -= UnlockSystem_ChapterDataRoot_PassChapterAction;
                item.Value.dataRoot.addChapterBattleCountAction -= UnlockSystem_ChapterDataRoot_AddChapterBattleCountAction;
            }
        }
    }

    public void saveUnlockSystem()
    {
        addCacheData("unlockSystem");
    }

    void UnlockSystem_ChapterDataRoot_PassChapterAction(int obj)
    {
        var result = false;
        foreach (var item in unlockSystemDataRoot.dataList)
        {
            // The call comes before || so every entry is tried even after one has unlocked; with
            // the operands reversed, short-circuiting would skip the rest. The module is saved
            // only if at least one entry changed.
            result = item.unlockByChapter(obj) || result;
        }
        if (result)
        {
            saveUnlockSystem();
        }
    }

    void UnlockSystem_CompanyDataRoot_UnlockAction(CompanyData companyData)
    {
        var result = false;
        foreach (var item in unlockSystemDataRoot.dataList)
        {
            // Only the company level id is passed on, not its status.
            result = item.unlockByCompany(companyData.id) || result;
        }
        if (result)
        {
            saveUnlockSystem();
        }
    }

    void UnlockSystem_ChangeLevelAction(int obj)
    {
        var result = false;
        foreach (var item in unlockSystemDataRoot.dataList)
        {
            result = item.unlockByLevel(obj) || result;
        }
        if (result)
        {
            saveUnlockSystem();
        }
    }

    void UnlockSystem_ChapterDataRoot_AddChapterBattleCountAction(ISimpleChapterData obj)
    {
        var result = false;
        foreach (var item in unlockSystemDataRoot.dataList)
        {
            // Each entry receives both the chapter id and that chapter's current battleCount.
            result = item.unlockByChapterBattleCount(obj.id, obj.battleCount) || result;
        }
        if (result)
        {
            saveUnlockSystem();
        }
    }
}
