/*
 * A pause-style pop-up that shows up to three idols found by a scout and lets the player hire one.
 * The constructor registers the EducationUI package and keeps the scout, the candidates and an
 * optional callback. OnInit fills one cell per candidate and wires clicks to pickEvent. pickEvent
 * asks educationData to hire; on success it calls back and closes the window. Dispose releases the
 * package source that the constructor added.
 */
using System;
using System.Collections.Generic;
using FairyGUI;

/// A scout found three idols: the player hires one of them.
public class PickIdolWindow : PauseWindow<EducationUI.PickIdolMainNode>
{
    BaseUISource _uiSource;

    ScoutData _scoutData;
    List<IdolData> _idolDatas;
    Action<IdolData> _callback;

	public PickIdolWindow(ScoutData scoutData, List<IdolData> idolDatas, Action<IdolData> callback = null)
	{
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "PickIdolMainNode";
        _scoutData = scoutData;
        _idolDatas = idolDatas;
        _callback = callback;
    }

	public override void Dispose()
	{
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        // The pick can't be skipped: the window has no close button, and the back key leaves it open.
        CanAppQuit = false;
        EducationUI.PickIdolNode node = mainNode.adapterNode.mainNode;
        EducationUI.PickIdolCellNode[] cells = { node.idolNode1, node.idolNode2, node.idolNode3 };
        for (int i = 0; i < cells.Length; i++)
        {
            // objectValue gives null past the end of the list, so with fewer than three candidates
            // the spare cells are hidden; candidates beyond the third are not shown.
            IdolData idolData = _idolDatas.objectValue(i);
            cells[i].visible = idolData != null;
            if (idolData != null)
            {
                cells[i].reload(educationNode, _scoutData, idolData);
                cells[i].onClick.Add(pickEvent);
            }
        }
        node.showAni.Play();
    }

    void pickEvent(EventContext context)
    {
        EducationUI.PickIdolCellNode cell = context.sender as EducationUI.PickIdolCellNode;
        IdolData idolData = educationData.selectIdolByScout(_scoutData, cell.idolData);
        // A null result leaves the window open and skips the callback.
        if (idolData == null)
        {
            return;
        }
        if (_callback != null)
        {
            _callback(idolData);
        }
        CloseBtnEvent();
    }
}
