/*
 * Lets the player pick exactly totalIdol idols, as set in PrizeData's config, from the unlocked
 * list, then starts the prize battle with them. The constructor registers a synced source for the
 * IdolUI package, which Dispose releases. OnInit sorts the unlocked idols by id and fills the
 * list. Clicks toggle idols in and out of _workIdolDatas up to the limit, and the renderer
 * reflects that set. Confirm rebuilds the set from the list's selection before checking the count.
 */
using CommonUI;
using DG.Tweening;
using EducationUI;
using IdolUI;
using LitJson;
using System.Collections.Generic;

public class PrizeIdolWindow : PauseWindow<PrizeIdolMainNode>
{
    private BaseUISource _uiSource;

    private List<IdolData> _idolDatas;
    private List<IdolData> _workIdolDatas;
    private PrizeData _prizeData;

    public PrizeIdolWindow(PrizeData prizeData)
    {
        _uiSource = new BaseUISource(true, "IdolUI");
        AddUISource(_uiSource);
        PackageName = "IdolUI";
        ResourceName = "PrizeIdolMainNode";

        _prizeData = prizeData;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _workIdolDatas = new List<IdolData>();
        // This is the same list object that educationData holds, so the sort in reloadIdol
        // reorders it there as well.
        _idolDatas = educationData.unlockIdolDatas;
        PrizeIdolNode adapterNode = mainNode.adapterNode.mainNode;
        adapterNode.titleLabel.text = LocalizedUtils.Format("选择参赛的[color=#FFAE00]{0}名[/color]艺人", _prizeData.config.totalIdol);
        adapterNode.confirmBtn.onClick.Add(confirmBtnEvent);
        adapterNode.list.onClickItem.Add(clickItemEvent);
        adapterNode.list.itemRenderer = listItemRenderer;
        reloadIdol();
    }

    private void confirmBtnEvent()
    {
        _workIdolDatas.Clear();
        foreach (var index in mainNode.adapterNode.mainNode.list.GetSelection())
        {
            _workIdolDatas.Add(_idolDatas.objectValue(index));
        }
        // Confirm rejects any selection whose size differs from totalIdol, whether too few or too
        // many.
        if (_workIdolDatas.Count != _prizeData.config.totalIdol)
        {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("请选择[color=#FFAE00]{0}名[/color]艺人参赛", _prizeData.config.totalIdol));
            return;
        }
        educationNode.runPrizeBattle(_prizeData, _workIdolDatas);
        // Closes every popup, not only this one, once the battle has started.
        SingletonData<PopupManager>.Instance.HideAllWindow();
    }

    private void listItemRenderer(int index, FairyGUI.GObject obj)
    {
        PrizeIdolIconNode node = obj as PrizeIdolIconNode;
        node.reload(educationNode, _idolDatas.objectValue(index));
        // Recycled list items take their selected state from _workIdolDatas, not from their
        // previous use.
        node.selected = _workIdolDatas.Contains(node.idolData);
    }

    private void clickItemEvent(FairyGUI.EventContext context)
    {
        PrizeIdolIconNode node = context.data as PrizeIdolIconNode;
        if (_workIdolDatas.Contains(node.idolData))
        {
            _workIdolDatas.Remove(node.idolData);
            node.selected = false;
            return;
        }
        // With totalIdol at 3 and three idols already picked, a fourth click only shows the
        // notice; clicking a picked idol removes it first, which makes room again.
        if (_workIdolDatas.Count >= _prizeData.config.totalIdol)
        {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("最多选择[color=#FFAE00]{0}名[/color]艺人参赛", _prizeData.config.totalIdol));
            return;
        }
        _workIdolDatas.Add(node.idolData);
        node.selected = true;
    }

    private void reloadIdol()
    {
        //正常排序
        _idolDatas.Sort((IdolData x, IdolData y) => x.id.CompareTo(y.id));
        mainNode.adapterNode.mainNode.list.numItems = _idolDatas.Count;
    }
}
