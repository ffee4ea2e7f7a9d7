/*
 * Shows a list of level-up rewards without the popup animation. Closing starts the reward-claim
 * animation on educationNode from the rendered list, then closes the window. Removal from the
 * stage posts a guide notification for guide 2.
 */
using System.Collections.Generic;
using FairyGUI;

public class GetRewardWindow : PauseWindow<EducationUI.GetRewardMainNode>
{
    BaseUISource _uiSource;

    List<ObjectKeyCount> rewardList;
	
	public GetRewardWindow(List<ObjectKeyCount> rewardList)
	{
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "GetRewardMainNode";
        this.HadPopupAni = false;

        this.rewardList = rewardList;
    }
	
	public override void Dispose()
	{
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        reloadView();
	}

    void reloadView()
    {
        EducationUI.GetRewardNode node = mainNode.adapterNode.mainNode;
        // The renderer is assigned before numItems, so the rendered items go through
        // rewardItemRenderer.
        node.rewardList.itemRenderer = rewardItemRenderer;
        node.titleLabel.text = LocalizedUtils.Format("升级奖励");
        node.rewardList.numItems = rewardList.Count;
        // Page 1 shows the reward list, and page 0 is used when the list is empty.
        node.page.selectedIndex = (rewardList.Count > 0) ? 1 : 0;
        node.confirmBtn.onClick.Add(CloseBtnEvent);
    }

    void rewardItemRenderer(int index, GObject obj)
    {
        EducationUI.RewardIconNode node = obj as EducationUI.RewardIconNode;
		node.reload(educationNode, rewardList.objectValue(index));
    }

    public override void CloseBtnEvent()
    {
        EducationUI.GetRewardNode node = mainNode.adapterNode.mainNode;
        // The claim animation receives the list widget and is started before base.CloseBtnEvent
        // runs.
        educationNode.claimRewardAni(node.rewardList, null);
        base.CloseBtnEvent();
    }

    public override void OnRemovedFromStageEvent()
    {
        base.OnRemovedFromStageEvent();
        // Posted after the base removal handling, so the guide check follows the window leaving
        // the stage.
        GuideDataHandler.PostNotificationGuide(2, "Guide2CheckNotification");
    }
}
