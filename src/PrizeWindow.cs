/*
 * Shows one contest from its PrizeData and marks it viewed as it opens. The text comes from the
 * contest's config, the rewards are those of its first rank, and the countdown is picked by status
 * against companyDataRoot.time. The confirm button opens PrizeIdolWindow through PopupManager
 * while the contest is on, and closes this window in any other status.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// A contest's details: name, first-place rewards, required property and when it runs. While the
/// contest is on (status 3) the confirm button leads to choosing its idols.
public class PrizeWindow : PauseWindow<EducationUI.PrizeMainNode>
{
    BaseUISource _uiSource;

    PrizeData _prizeData;
    List<ObjectKeyCount> _rewardList;

	public PrizeWindow(PrizeData prizeData)
	{
        // Loads the EducationUI package for this window; Dispose removes it again before the base
        // class tears the window down.
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "PrizeMainNode";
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
        educationData.viewPrize(_prizeData);
        PrizeConfig config = _prizeData.config;
        // Rewards are keyed by the id of the first rank entry, so rankList must hold at least one
        // entry; a key with no rewards gives an empty list and zero list items.
        _rewardList = _prizeData.reward.objectValue(config.rankList[0].id, null as List<ObjectKeyCount>) ?? new List<ObjectKeyCount>();
        EducationUI.PrizeNode node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = LocalizedUtils.Format(config.title);
        node.nameLabel.text = LocalizedUtils.Format(config.name);
        node.descLabel.text = LocalizedUtils.Format(config.desc);
        // A null requireProperty is looked up as an empty key, and a property missing from
        // StringMap shows as empty text.
        node.propertyNode.propertyLabel.text = LocalizedUtils.Format(RequireConfig.StringMap.objectValue(config.requireProperty ?? string.Empty, string.Empty));
        node.rewardList.itemRenderer = rewardItemRenderer;
        node.rewardList.numItems = _rewardList.Count;
        // Page 1 is used only while the contest is on (Stay); every other status shows page 0.
        node.page.selectedIndex = _prizeData.status == PrizeStatus.Stay ? 1 : 0;
        int time = educationData.companyDataRoot.time;
        if (_prizeData.status == PrizeStatus.Prepare)
        {
            // Mathf.Max keeps the count from going negative: stayTime 12 at time 10 shows 2, and
            // time 13 shows 0.
            node.timeLabel.text = LocalizedUtils.Format("{0}天后开始", Mathf.Max(0, _prizeData.stayTime - time));
        }
        else if (_prizeData.status == PrizeStatus.Stay)
        {
            node.timeLabel.text = LocalizedUtils.Format("{0}天后结束", Mathf.Max(0, _prizeData.overTime - time));
        }
        else
        {
            node.timeLabel.text = LocalizedUtils.Format("比赛已结束");
        }
        node.confirmBtn.onClick.Add(confirmBtnEvent);
	}

    void rewardItemRenderer(int index, GObject obj)
    {
        EducationUI.RewardIconNode node = obj as EducationUI.RewardIconNode;
        // The index comes from numItems, which is the reward count, so it stays inside the list.
        node.reload(educationNode, _rewardList.objectValue(index));
    }

    void confirmBtnEvent()
    {
        // Only a running contest leads on; any other status just closes the window.
        if (_prizeData.status != PrizeStatus.Stay)
        {
            CloseBtnEvent();
            return;
        }
        SingletonData<PopupManager>.Instance.ShowWindow(new PrizeIdolWindow(_prizeData));
    }
}
