/*
 * Guide step that completes after two notifications arrive in order. A claim-activity message
 * first arms a flag if total gold covers the normal scout's first cost. A later gold-update
 * message then completes the step only if the flag is armed. StepPrepare clears the flag and
 * decreases company time. Start registers both notifications and Stop removes them.
 */
using System;
using EducationUI;
using FairyGUI;
using UnityEngine;

public class Guide1GuideStep6 : NPCGuideStep
{
	private bool _canHireScout;

	public override void Start()
	{
		base.Start();

		// 刷新标志的消息
		GameLib.NotificationCenter.NotificationCenter.Default.Register("GuideClaimActivityNotification", this, claimActivity);
		GameLib.NotificationCenter.NotificationCenter.Default.Register("GuideUpdateGoldNotification", this, updateGold);
	}

	public override void Stop()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("GuideClaimActivityNotification", this, null);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("GuideUpdateGoldNotification", this, null);

		base.Stop();
	}

	public override void StepPrepare()
	{
		base.StepPrepare();

		_canHireScout = false;

		EducationNode.Instance.mainData.decreaseCompanyTime();
	}

	public override void StepProcess()
	{
		base.StepProcess();

		var node = EducationNode.Instance;
		var button = node;
		var pos = button.parent.TransformPoint(button.xy + (button.size * 0.5f), node);
		float shortEdge = button.size.y * 1.5f;
		node.guideNode.size = new Vector2(shortEdge, shortEdge);

		node.guideNode.xy = pos - (node.guideNode.size * 0.5f);

		SetGestures(button, button, node.guideNode);
	}


	void claimActivity(GameLib.NotificationCenter.NotificationMessage msg)
	{
		var unitData = EducationNode.Instance.mainData.scoutDataRoot.getData(ScoutId.Normal);
		// Compares totalGold with the Count of the normal scout's firstCost. When the check
		// passes, the guide background is made visible and hiring is marked as possible.
		if (EducationNode.Instance.mainData.totalGold >= unitData.config.firstCost.Count)
		{
			Global.Instance.GuideLayer.SetBackgroundVisible();
			_canHireScout = true;
		}
	}

	void updateGold(GameLib.NotificationCenter.NotificationMessage msg)
	{
		// Gold updates that arrive before a successful claim check are ignored.
		if (_canHireScout)
		{
			StepComplete();
		}
	}
}
