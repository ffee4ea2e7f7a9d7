/*
 * Chooses an idol to start a given training. The candidate list holds either the one idol passed
 * in or every idle idol whose matchTrain accepts the training. Clicking an entry makes it the
 * selected idol, and reloadIdol shows it in the icon node and prices the confirm button. The price
 * is the sum of the selected idol's cost for each key in the training's require map. Confirm
 * starts the training only if educationData reports enough gold for that sum.
 */
using System.Collections.Generic;
using FairyGUI;

public class TrainIdolWindow : PopupWindow<IdolUI.TrainIdolMainNode>
{
    BaseUISource _uiSource;

    List<IdolData> _idolDatas;
    IdolData _idolData;
	TrainData _trainData;
	
	public TrainIdolWindow(TrainData trainData, IdolData idolData=null)
	{
		_uiSource = new BaseUISource(true, new string[] { "IdolUI" });
        AddUISource(_uiSource);
        this.PackageName = "IdolUI";
        this.ResourceName = "TrainIdolMainNode";
        this._trainData = trainData;
        // idolData may be null; the player then picks one from the list before confirming.
        this._idolData = idolData;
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
        // With a preset idol the list holds only that idol, and matchTrain is not checked for it.
        if (_idolData != null)
        {
            _idolDatas.Add(_idolData);
        }
        else {
            foreach (IdolData data in educationData.idleIdolDatas) {
                if (data.matchTrain(_trainData))
                {
                    _idolDatas.Add(data);
                }
            }
        }

        IdolUI.TrainIdolNode node = mainNode.adapterNode.mainNode;
        node.confirmBtn.onClick.Add(confirmBtnEvent);
        (node.confirmBtn as ButtonUI.MiddleCostButton).title = LocalizedUtils.Format("开始训练");
        node.idolList.itemRenderer = itemRenderer;
        node.idolList.numItems = _idolDatas.Count;
        node.idolList.onClickItem.Add(clickItemEvent);
        reloadIdol();
    }

    void confirmBtnEvent()
    {
        EducationUI.IdolIconNode iconNode = mainNode.adapterNode.mainNode.iconNode as EducationUI.IdolIconNode;
        // When the icon node is on status page 1, confirming is blocked with a notice.
        if (iconNode.status.selectedIndex == 1) {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.StringForKey("请选择一名艺人"), UnityEngine.Vector2.zero);
            return;
        }
        // Cost is recomputed here rather than read from the button text. For example, require keys
        // A and B with idol costs 100 and 250 give 350.
        double cost = 0;
        foreach (var pair in _trainData.config.require)
        {
            cost += _idolData.values[pair.Key].cost;
        }
        if (!educationData.checkGoldEnough(cost)) {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.StringForKey("钞票不足，先让艺人做活动赚取钞票吧"), UnityEngine.Vector2.zero);
            return;
        }
        // The training starts only after both checks pass, then the window closes.
        educationData.beginTrain(_trainData, _idolData);
        CloseBtnEvent();
    }

    void itemRenderer(int index, GObject obj)
    {
        EducationUI.IdolDetailNode node = obj as EducationUI.IdolDetailNode;
        node.reload(educationNode, _idolDatas[index]);
    }

    void clickItemEvent(EventContext context)
    {
        EducationUI.IdolDetailNode node = context.data as EducationUI.IdolDetailNode;
        // A click replaces _idolData, so an idol passed to the constructor is overwritten once the
        // player picks another.
        _idolData = node.idolData;
        reloadIdol();
    }

    void reloadIdol()
    {
        IdolUI.TrainIdolNode node = mainNode.adapterNode.mainNode;
        (node.iconNode as EducationUI.IdolIconNode).reload(educationNode, _idolData);
        ButtonUI.MiddleCostButton costBtn = node.confirmBtn as ButtonUI.MiddleCostButton;
        // With no idol selected, the button shows 0 and cost page 1, and the pricing below is
        // skipped.
        if (_idolData == null) {
            node.confirmBtn.text = "0";
            costBtn.page.selectedIndex = 1;
            return;
        }
        double cost = 0;
        foreach (var pair in _trainData.config.require)
        {
            cost += _idolData.values[pair.Key].cost;
        }
        node.confirmBtn.text = ObjectConvert.toMPString(cost);
        // Selects cost page 1 when gold covers the cost and page 0 when it does not; confirm
        // repeats the check before spending.
        costBtn.page.selectedIndex = educationData.checkGoldEnough(cost) ? 1 : 0;
    }
}
