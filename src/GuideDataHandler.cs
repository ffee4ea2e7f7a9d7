/*
 * Tracks the player's tutorial guides. It parses a protobuf guide table from "guide.bytes" and
 * keeps one progress dictionary per guide (id, triggerCount, completeCount, stepId, complete) in
 * user data, keyed by the guide id as a string. On user-data load it first adds missing records
 * and marks guides complete when a related guide is already complete, saving once if anything
 * changed. It then rebuilds GuideDataList from the guides still incomplete, sorted by config
 * Order. While a guide runs, CurrentGuideData and IsGuiding describe it; StopGuideData writes
 * counts back, refreshes the instance from user data and clears that state.
 */
using GameLib.NotificationCenter;
using System.Collections.Generic;

sealed class GuideDataHandler : DataHandler<GuideDataHandler>
{
    /// <summary>
    /// Gates PostNotification and UpdateGuideStepStatus; cleared by CleanCacheData and
    /// StopGuideData.
    /// </summary>
    public bool IsGuiding;
    /// <summary>
    /// The guide now running, or null; IsGuide1 and IsGuide8 dereference it whenever IsGuiding is
    /// true, so it must be set while IsGuiding is true.
    /// </summary>
    public GuideData CurrentGuideData;
    private GuideConfigRoot _guideConfigRoot;
    /// <summary>
    /// Placeholder-to-value map; USERNAMEKEY starts mapped to an empty string.
    /// </summary>
    public readonly Dictionary<string, object> IconDictionary = new Dictionary<string, object>()
    {
        {USERNAMEKEY, ""},

    };
    public const string USERNAMEKEY = "<USERNAME>";
    public ExtendList<GuideData> GuideDataList { get; private set; }
    /// <summary>
    /// True only while guiding and the running guide's config id equals GuideId.GuideId1, which is
    /// 1.
    /// </summary>
    public bool IsGuide1
    {
        get
        {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == GuideId.GuideId1;
        }
    }
    /// <summary>
    /// Same check as IsGuide1, but against the literal id 8.
    /// </summary>
    public bool IsGuide8
    {
        get
        {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 8;
        }
    }
    /// <summary>
    /// GuideDataList is created here, so every later method may use it without a null check;
    /// isProtobuf marks the table as binary protobuf rather than JSON.
    /// </summary>
    protected override void OnInit()
    {
        _configRelativeURL = "guide.bytes";
        _tableName = "guide";
        GuideDataList = new ExtendList<GuideData>();
        CurrentGuideData = null;
        isProtobuf = true;
    }

    /// <summary>
    /// Stops every live instance before clearing the list and the running-guide state.
    /// </summary>
    public override void CleanCacheData()
    {
        CurrentGuideData = null;
        IsGuiding = false;
        foreach (var guideData in GuideDataList.ToArray)
        {
            guideData.Stop();
        }
        GuideDataList.Clear();
    }

    /// <summary>
    /// Base handling runs first, then the bytes are parsed into _guideConfigRoot, which
    /// OnLoadUserData iterates and so must already be filled.
    /// </summary>
    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        _guideConfigRoot = GuideConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    /// <summary>
    /// Records must exist before InitConfig reads them through GetGuideData, so the check-and-fill
    /// pass runs first.
    /// </summary>
    protected override void OnLoadUserData()
    {
        CheckReloadLocalAndServerData();
        InitGuideDataList();
    }

    /// <summary>
    /// Returns null when the id is not in the table.
    /// </summary>
    public GuideConfig GetGuideConfig(int guideId)
    {
        return _guideConfigRoot.Config.objectValue(guideId, (GuideConfig)null);
    }

    /// <summary>
    /// Brings stored progress in line with the current table: discarded configs are skipped, a
    /// missing record gets zeroed defaults, and an incomplete guide becomes complete if any guide
    /// in its RelevanceIds is complete. For example, guide 5 with RelevanceIds [3], where record
    /// "3" has complete true, gets complete set to true.
    /// </summary>
    private void CheckReloadLocalAndServerData()
    {

        // Set by any new record or any completion change, so SaveUserData runs at most once, after
        // the loop.
        bool contrastChange = false;
        foreach (var iConfigRecord in _guideConfigRoot.Config)
        {
            var configRecord = iConfigRecord.Value;
            if (configRecord.Discard)
            {
                continue;
            }
            var id = configRecord.Id;
            var guideData = _userData.dictionaryValue(id.toString());
            var changed = false;
            if (guideData == null)
            {
                // Default record for a guide the player has never seen: no triggers, no
                // completions, step 0, not complete.
                guideData = new Dictionary<string, object>
                {
                    {"id", id},
                    {"triggerCount", 0},
                    {"completeCount", 0},
                    {"stepId", 0},
                    {"complete", false},
                };
                changed = true;
            }
            var completeState = guideData.boolValue("complete", false);
            if (!completeState)
            {
                // Writes into the record's dictionary directly; a newly built record is stored
                // below.
                if (CheckRelevanceCanComplete(configRecord))
                {
                    guideData["complete"] = true;
                    contrastChange = true;
                }
                if (CheckNotSaveCanComplete(configRecord))
                {
                    guideData["complete"] = true;
                    contrastChange = true;
                }
            }
            // Only records created in this pass are added, since existing ones already sit under
            // this key.
            if (changed)
            {
                _userData.Add(id.toString(), guideData);
                contrastChange = true;
            }
        }
        if (contrastChange)
        {
            SaveUserData();
        }
    }

    /// <summary>
    /// Stops and drops instances from an earlier load, so reloading user data does not leave stale
    /// guides running.
    /// </summary>
    private void InitGuideDataList()
    {
        if (GuideDataList.Count > 0)
        {
            foreach (var guideData in GuideDataList.ToArray)
            {
                guideData.Stop();
            }
            GuideDataList.Clear();
        }
        InitConfig();
    }

    /// <summary>
    /// Builds one GuideData per non-discarded config from its stored record and keeps only the
    /// incomplete ones.
    /// </summary>
    private void InitConfig()
    {
        foreach (var iConfigRecord in _guideConfigRoot.Config)
        {
            var configRecord = iConfigRecord.Value;
            if (configRecord.Discard)
            {
                continue;
            }
            var id = configRecord.Id;
            var guideData = GetGuideData(id);
            var guideInstanceData = new GuideData();
            guideInstanceData.ReloadData(guideData);
            guideInstanceData.UpdateGuideConfig(configRecord);
            guideInstanceData.Init();

            if (!guideInstanceData.Complete)
            {
                GuideDataList.Add(guideInstanceData);
            }
        }

        // Sorts ascending by Order; configs with Order 3, 1, 2 end up as 1, 2, 3.
        GuideDataList.Sort((x, y) =>
        {
            return x.GuideConfig.Order.CompareTo(y.GuideConfig.Order);
        });
        // Conditions are created only after the list is filtered and sorted, so they are set up in
        // Order sequence.
        foreach (var guidedata in GuideDataList.ToArray)
        {
            guidedata.CreateCondition();
        }
    }

    /// <summary>
    /// True as soon as any listed related guide has a stored record with complete true; a null
    /// RelevanceIds or missing records give false.
    /// </summary>
    private bool CheckRelevanceCanComplete(GuideConfig config)
    {
        if (config.RelevanceIds != null)
        {
            foreach (var id in config.RelevanceIds)
            {
                var relevanceGuide = _userData.dictionaryValue(id.toString());
                if (relevanceGuide != null)
                {
                    if (relevanceGuide.boolValue("complete", false))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private bool CheckNotSaveCanComplete(GuideConfig config)
    {
        if (config == null)
        {
            return false;
        }
        return false;
    }

    public void CheckNotSaveCanSave(GuideConfig config)
    {
        if (config == null)
        {
            return;
        }
        if (config.NotSave)
        {
            var id = config.Id;
            var currentLevel = GetGuideComplete(id);
        }
    }

    /// <summary>
    /// Forces every guide in GuideDataList to complete, writes each record without saving, then
    /// saves once after the loop.
    /// </summary>
    public void TestCompleteAllGuide()
    {
        foreach (var guideData in GuideDataList.ToArray)
        {
            var d = _userData.dictionaryValue(guideData.GuideConfig.Id.toString());
            // Adding the full limits makes CompleteCount reach CompleteLimit whenever the stored
            // count was non-negative, e.g. 0 + 3 = 3 ≥ 3 gives complete.
            guideData.CompleteCount += guideData.GuideConfig.CompleteLimit;
            guideData.TriggerCount += guideData.GuideConfig.Trigger.Limit;
            guideData.Complete = guideData.CompleteCount >= guideData.GuideConfig.CompleteLimit;
            d["triggerCount"] = guideData.TriggerCount;
            d["completeCount"] = guideData.CompleteCount;
            d["complete"] = guideData.Complete;
            SetUserData(guideData.GuideConfig.Id.toString(), d, false);
            guideData.ReloadData(d);
            guideData.Stop();
        }
        SaveUserData();
    }

    /// <summary>
    /// True for an empty list; the list holds only guides that were incomplete at load, so this
    /// reports whether they have all been completed since.
    /// </summary>
    public bool CheckAllGuideComplete()
    {
        var completeAll = true;
        foreach (var guideData in GuideDataList.ToArray)
        {
            if (!guideData.Complete)
            {
                completeAll = false;
                break;
            }
        }
        return completeAll;
    }

    public Dictionary<string, object> GetGuideData(int guideId)
    {
        return _userData.dictionaryValue(guideId.toString());
    }

    /// <summary>
    /// Linear search of the live list; guides already complete at load are not in it and yield
    /// null.
    /// </summary>
    public GuideData GetGuideInstanceData(int guideId)
    {
        foreach (var guideData in GuideDataList.ToArray)
        {
            if (guideData.GuideConfig.Id == guideId)
            {
                return guideData;
            }
        }
        return null;
    }

    /// <summary>
    /// A guide with no stored record counts as not complete.
    /// </summary>
    public bool GetGuideComplete(int guideId)
    {
        var d = GetGuideData(guideId);
        if (d == null)
        {
            return false;
        }
        return d.boolValue("complete", false);
    }

    public bool HadAreaIntensifyGuide()
    {
        return false;
    }

    /// <summary>
    /// When the given guide's trigger check passes and the running guide has TriggerToSaveData set,
    /// counts are saved at trigger time; SaveGuideToDataBase acts on CurrentGuideData, not on the
    /// guideData argument.
    /// </summary>
    public void CheckGuideTrigger(GuideData guideData)
    {
        var triggerCondition = guideData.CheckGuideTriggere();
        if (triggerCondition && CurrentGuideData != null)
        {
            if (CurrentGuideData.GuideConfig != null)
            {
                if (CurrentGuideData.GuideConfig.TriggerToSaveData)
                {
                    SaveGuideToDataBase();
                }
            }
        }
    }

    /// <summary>
    /// Ends the running guide. Unless counts were already saved at trigger time, it saves now:
    /// always, or only on the last step when CheckLastStepToSaveData is set. The instance is then
    /// refreshed from the stored record. For example, with CheckLastStepToSaveData set and the
    /// player leaving before the last step, no count is added and the guide stays incomplete and in
    /// the list.
    /// </summary>
    public void StopGuideData()
    {
        if (CurrentGuideData == null)
        {
            return;
        }
        Global.Instance.HiddenGuideLayerNode();
        if (!CurrentGuideData.GuideConfig.TriggerToSaveData)
        {
            if (!CurrentGuideData.GuideConfig.CheckLastStepToSaveData)
            {
                SaveGuideToDataBase();
            }
            else if (CurrentGuideData.IsLastStep)
            {
                SaveGuideToDataBase();
            }
        }

        // Refreshing from storage makes Complete reflect what SaveGuideToDataBase just wrote.
        var d = GetGuideData(CurrentGuideData.GuideConfig.Id);
        CurrentGuideData.ReloadData(d);

        if (CurrentGuideData.Complete)
        {
            CurrentGuideData.Stop();
        }
        CheckNotSaveCanSave(CurrentGuideData.GuideConfig);
        CurrentGuideData = null;
        IsGuiding = false;
    }

    /// <summary>
    /// After stopping the guide, control returns to the user, and any unlock animation held back
    /// during the guide is queued and played.
    /// </summary>
    public void EndGuideData()
    {
        StopGuideData();
        Global.Instance.controlType = GlobalControlType.User;
        // 解锁未达等级时触发的解锁动画
        SingletonData<PopupManager>.Instance.AddAnimation(AnimationOption.GuideUnlockSystem);
        SingletonData<PopupManager>.Instance.TriggerAniOption();
    }

    public void SaveCompleteGuideDataWithGuideId(int guideId)
    {
        var guideData = GetGuideInstanceData(guideId);
        if (guideData == null)
        {
            return;
        }
        var complete = GetGuideComplete(guideId);
    }

    public void StepCompleteGuideData(GuideData guideData, int stepId)
    {
        StepCompleteGuideDataById(guideData.GuideConfig.Id, stepId);
    }

    /// <summary>
    /// Records the step reached and sets isUpload to false; guide id 0 and guides with no stored
    /// record are ignored.
    /// </summary>
    public void StepCompleteGuideDataById(int guideId, int stepId)
    {
        if (guideId == 0)
        {
            return;
        }
        var d = GetGuideData(guideId);
        if (d == null)
        {
            return;
        }

        d["stepId"] = stepId;
        d["isUpload"] = false;
        SetUserData(guideId.toString(), d);
    }

    /// <summary>
    /// Needs CurrentGuideData to be non-null. Guides marked NotSave are never written. Each save
    /// adds one trigger and one completion, and complete is set once CompleteCount ≥ CompleteLimit:
    /// with a limit of 2, the first save gives 1 (incomplete) and the second gives 2 (complete).
    /// </summary>
    private void SaveGuideToDataBase()
    {
        if (!CurrentGuideData.GuideConfig.NotSave)
        {
            var d = _userData.dictionaryValue(CurrentGuideData.GuideConfig.Id.toString());
            CurrentGuideData.CompleteCount++;
            //更新计数
            CurrentGuideData.TriggerCount++;
            CurrentGuideData.Complete = CurrentGuideData.CompleteCount >= CurrentGuideData.GuideConfig.CompleteLimit;
            d["triggerCount"] = CurrentGuideData.TriggerCount;
            d["completeCount"] = CurrentGuideData.CompleteCount;
            d["complete"] = CurrentGuideData.Complete;
            SetUserData(CurrentGuideData.GuideConfig.Id.toString(), d);
        }
    }

    /// <summary>
    /// Forwards a status update to the running guide only while guiding.
    /// </summary>
    public void UpdateGuideStepStatus()
    {
        if (!IsGuiding)
        {
            return;
        }
        if (CurrentGuideData != null)
        {
            CurrentGuideData.UpdateStatus();
        }
    }

    /// <summary>
    /// Drops the notification unless a guide is running.
    /// </summary>
    public static void PostNotification(string notificationName, object source = null, object userInfo = null)
    {
        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            GameLib.NotificationCenter.NotificationCenter.Default.Post(notificationName, source, userInfo, false);
        }
    }

    /// <summary>
    /// Drops the notification once the given guide has a completed stored record.
    /// </summary>
    public static void PostNotificationGuide(int guideId, string name)
    {
        if (DataHandler<GuideDataHandler>.Instance.GetGuideComplete(guideId))
        {
            return;
        }
        GameLib.NotificationCenter.NotificationCenter.Default.Post(name, null, null, false);
    }
}
