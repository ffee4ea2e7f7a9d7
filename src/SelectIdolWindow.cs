/*
 * Works on a selection list seeded with the activity's matched idols. After every change,
 * reloadSelect rebuilds the summed popularity, the per-gender counts and the per-property sums
 * over the selection. The require nodes read these totals back through the public properties.
 * Tapping an idle idol adds it to the selection or removes it, and tapping a filled slot removes
 * its idol. Confirm checks the selection, then energy, then asks educationData to begin the
 * activity with a copy of the chosen idols, and runs onBegin only when that succeeds.
 */
using System;
using System.Collections.Generic;
using FairyGUI;

/// The player picks the idols for a job (activity): the best idle team is picked first; confirm begins the job.
public class SelectIdolWindow : PopupWindow<IdolUI.SelectIdolMainNode>
{
    BaseUISource _uiSource;

    ActivityObject _activityObject;
    Action _onBegin;
    List<IdolData> _idolDatas;
    /// <summary>
    /// The working selection; it is copied from matchIdolDatas in OnInit, so changes made here do
    /// not touch the activity object until confirm.
    /// </summary>
    List<IdolData> _selectIdolDatas = new List<IdolData>();
    /// <summary>
    /// Gender key to the number of selected idols of that gender.
    /// </summary>
    Dictionary<string, int> _genderMatchResult = new Dictionary<string, int>();

    public ActivityData activityData { get { return _activityObject.activityData; } }
    public double totalPopularity { get; private set; }
    public Dictionary<string, double> requireMatchResult { get; private set; }
    /// <summary>
    /// Every icon in both lists is reloaded against this first requirement.
    /// </summary>
    public RequireConfig targetRequire { get { return activityData.entry.requireList.objectValue(0); } }
    /// <summary>
    /// The requirement is met on equality: a total of 150 against a required 150 passes.
    /// </summary>
    public bool popularityMatched { get { return totalPopularity >= activityData.entry.popularity; } }

    public bool genderMatched
    {
        get
        {
            foreach (RequireConfig gender in activityData.entry.genderList)
            {
                // A gender with nobody selected counts as 0. If the list asks for 2 of a gender
                // and one is selected, this fails; an empty gender list always passes.
                if (_genderMatchResult.objectValue(gender.key, 0) < gender.count)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public bool propertyMatched
    {
        get
        {
            foreach (var pair in activityData.entry.require)
            {
                // The same rule for properties: a key with no sum counts as 0 and must reach the
                // required value.
                if (requireMatchResult.objectValue(pair.Key, 0d) < pair.Value)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public SelectIdolWindow(ActivityObject activityObject, Action onBegin)
    {
        _uiSource = new BaseUISource(true, new string[] { "IdolUI", "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "IdolUI";
        this.ResourceName = "SelectIdolMainNode";
        _activityObject = activityObject;
        _onBegin = onBegin;
        // Created here rather than in OnInit, so the properties can be read before any selection
        // has been counted.
        requireMatchResult = new Dictionary<string, double>();
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        // The idle idols are read once, when the window opens.
        _idolDatas = educationData.idleIdolDatas;
        _selectIdolDatas.AddRange(_activityObject.matchIdolDatas);
        IdolUI.SelectIdolNode node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = LocalizedUtils.StringForKey(activityData.entry.name);
        node.list.itemRenderer = selectItemRenderer;
        node.list.onClickItem.Add(selectItemEvent);
        node.idolList.itemRenderer = idolItemRenderer;
        node.idolList.onClickItem.Add(idolItemEvent);
        node.confirmBtn.onClick.Add(confirmBtnEvent);
        node.requireNode.requirePage.selectedPage = "popularity";
        node.propertyNode.requirePage.selectedPage = "property";
        // With no property requirement the node stays hidden, and reloadSelect then skips
        // reloading it.
        node.propertyNode.visible = activityData.entry.require.Count > 0;
        reloadSelect();
    }

    void reloadSelect()
    {
        // All three totals are rebuilt from scratch on each reload, so removing an idol needs no
        // subtraction.
        totalPopularity = 0;
        requireMatchResult.Clear();
        _genderMatchResult.Clear();
        foreach (IdolData idolData in _selectIdolDatas)
        {
            totalPopularity += idolData.popularityData.effect;
            _genderMatchResult[idolData.config.gender] = _genderMatchResult.objectValue(idolData.config.gender, 0) + 1;
            foreach (var pair in activityData.entry.require)
            {
                // Two idols with 30 and 45 for a key give a sum of 75 for that key.
                requireMatchResult[pair.Key] = requireMatchResult.objectValue(pair.Key, 0d) + idolData.valueByKey(pair.Key);
            }
        }
        IdolUI.SelectIdolNode node = mainNode.adapterNode.mainNode;
        node.requireNode.reload(educationNode, this);
        node.requireNode.checkRequire();
        if (node.propertyNode.visible)
        {
            node.propertyNode.reload(educationNode, this);
            node.propertyNode.checkRequire();
        }
        // There is one slot for each idol the activity takes, whether it is filled or not.
        node.list.numItems = activityData.entry.idol;
        node.idolList.numItems = _idolDatas.Count;
        // Only gender and popularity drive this controller; properties are shown by propertyNode.
        node.selectStatus.selectedIndex = genderMatched && popularityMatched ? 1 : 0;
    }

    void selectItemRenderer(int index, GObject obj)
    {
        (obj as EducationUI.SelectIdolIconNode).reload(educationNode, _selectIdolDatas.objectValue(index), activityData, targetRequire);
    }

    void idolItemRenderer(int index, GObject obj)
    {
        EducationUI.SelectIdolIconNode iconNode = obj as EducationUI.SelectIdolIconNode;
        iconNode.reload(educationNode, _idolDatas[index], activityData, targetRequire);
        // Idle idols that are already in the selection are shown as selected.
        iconNode.selected = _selectIdolDatas.Contains(_idolDatas[index]);
    }

    void selectItemEvent(EventContext context)
    {
        IdolData idolData = (context.data as EducationUI.SelectIdolIconNode).idolData;
        // Slots without an idol are skipped, and Remove returning false means nothing changed, so
        // no reload happens.
        if (idolData != null && _selectIdolDatas.Remove(idolData))
        {
            reloadSelect();
        }
    }

    void idolItemEvent(EventContext context)
    {
        IdolData idolData = (context.data as EducationUI.SelectIdolIconNode).idolData;
        // A successful removal deselects the idol. Otherwise the idol is added if there is room:
        // with 3 allowed and 3 already chosen, a notice shows and nothing is added.
        if (!_selectIdolDatas.Remove(idolData))
        {
            if (_selectIdolDatas.Count >= activityData.entry.idol)
            {
                Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("最多选择{0}名艺人", activityData.entry.idol), UnityEngine.Vector2.zero);
                return;
            }
            _selectIdolDatas.Add(idolData);
        }
        reloadSelect();
    }

    void confirmBtnEvent()
    {
        // The checks run in order: requirements first, then energy, which opens EnergyAddWindow
        // when it falls short, then the start itself.
        if (_selectIdolDatas.Count == 0 || !genderMatched || !popularityMatched)
        {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.StringForKey("艺人不满足活动要求"), UnityEngine.Vector2.zero);
            return;
        }
        if (!educationData.checkEnergyEnough(activityData.entry.energy))
        {
            SingletonData<PopupManager>.Instance.ShowWindow<EnergyAddWindow>();
            return;
        }
        // A copy is passed so that the window's own list is not shared with the activity; the
        // window closes only when beginActivity reports success.
        if (educationData.beginActivity(_activityObject, new List<IdolData>(_selectIdolDatas)))
        {
            if (_onBegin != null)
            {
                _onBegin();
            }
            CloseBtnEvent();
        }
    }
}
