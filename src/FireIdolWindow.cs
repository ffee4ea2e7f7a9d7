/*
 * Lets the player pick idle idols to dismiss by moving them between two lists. idolList shows the
 * candidates in _idolDatas, and list shows the picks in _fireIdolDatas. Clicking an entry moves
 * its idol to the other list, and reloadIdol then re-sorts and resizes both lists. Confirm
 * dismisses every picked idol through educationData and closes, or shows a notice when nothing is
 * picked.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class FireIdolWindow : PauseWindow<IdolUI.FireIdolMainNode>
{
    BaseUISource _uiSource;

    List<IdolData> _idolDatas;
    List<IdolData> _fireIdolDatas;
    int _fireIdolCount;
	
	public FireIdolWindow()
	{
        _uiSource = new BaseUISource(true, new string[] { "IdolUI" });
        AddUISource(_uiSource);
        this.PackageName = "IdolUI";
        this.ResourceName = "FireIdolMainNode";
    }
	
	public override void Dispose()
	{
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        _idolDatas = new List<IdolData>();
        _fireIdolDatas = new List<IdolData>();
        // Idle idols are copied into a new list, so moving entries between lists here leaves
        // educationData.idleIdolDatas untouched.
        foreach (IdolData idolData in educationData.idleIdolDatas) {
            _idolDatas.Add(idolData);
        }
        // Sets the minimum number of pick slots shown, so one empty slot stays visible even with
        // no picks.
        _fireIdolCount = 1;
        IdolUI.FireIdolNode node = mainNode.adapterNode.mainNode;
        node.confirmBtn.onClick.Add(confirmBtnEvent);
        node.list.itemRenderer = listItemRenderer;
        node.list.onClickItem.Add(clickItemEvent);
        node.idolList.itemRenderer = itemRenderer;
        node.idolList.onClickItem.Add(clickIdolItemEvent);
        node.idolList.numItems = _idolDatas.Count;
        reloadIdol();
    }

    void confirmBtnEvent()
    {
        IdolUI.FireIdolNode node = mainNode.adapterNode.mainNode;
        if (_fireIdolDatas.Count == 0)
        {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("至少选中一名艺人"), Vector2.zero);
            return;
        }
        // Idols are dismissed only on confirm; until then the picks exist only in this window's
        // lists.
        foreach (IdolData data in _fireIdolDatas) {
            educationData.fireIdol(data);
        }
        CloseBtnEvent();
    }

    void listItemRenderer(int index, GObject obj)
    {
        EducationUI.IdolIconNode node = obj as EducationUI.IdolIconNode;
		// The pick list can show more slots than there are picks, for example one slot with zero
		// picks. This index can therefore lie past the end of _fireIdolDatas, which is why
		// objectValue is used rather than the indexer.
		node.reload(educationNode, _fireIdolDatas.objectValue(index));
    }

    void itemRenderer(int index, GObject obj)
    {
        EducationUI.IdolIconNode node = obj as EducationUI.IdolIconNode;
        node.reload(educationNode, _idolDatas[index]);
    }

    void clickItemEvent(EventContext context)
    {
        EducationUI.IdolIconNode node = context.data as EducationUI.IdolIconNode;
        // Empty slots carry no idol, so clicking one does nothing.
        if (node.idolData == null)
        {
            return;
        }
        // Moves the idol back to the candidates; reloadIdol then sorts it into place by id.
        _fireIdolDatas.Remove(node.idolData);
        _idolDatas.Add(node.idolData);
        reloadIdol();
    }

    void clickIdolItemEvent(EventContext context)
    {
        EducationUI.IdolIconNode node = context.data as EducationUI.IdolIconNode;
        if (node.idolData == null)
        {
            return;
        }
        _fireIdolDatas.Add(node.idolData);
        _idolDatas.Remove(node.idolData);
        reloadIdol();
    }

    void reloadIdol()
    {
        // Only candidates are sorted by id; picks stay in the order they were clicked.
        _idolDatas.Sort((IdolData x, IdolData y) =>
        {
            return x.id.CompareTo(y.id);
        });
        IdolUI.FireIdolNode node = mainNode.adapterNode.mainNode;
        // With three picks the list shows three slots; with none it still shows _fireIdolCount,
        // which is one.
        node.list.numItems = Mathf.Max(_fireIdolCount, _fireIdolDatas.Count);
        node.idolList.numItems = _idolDatas.Count;
    }
}
