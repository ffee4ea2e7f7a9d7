/*
 * Completes the step at once if any idol is already unlocked. Otherwise it centres a square guide
 * node on the normal scout cell.
 */
using FairyGUI;
using EducationUI;
using UnityEngine;

// 点击侦盟消息
public class Guide1GuideStep3 : NPCGuideStep
{
	public override void StepPrepare()
	{
		base.StepPrepare();

		// 重新开始的引导里已经雇佣过艺人，就跳过直接下一步
		if (EducationNode.Instance.mainData.unlockIdolDatas.Count > 0)
		{
			StepComplete();
		}
	}

	public override void StepProcess()
	{
		base.StepProcess();

		var node = EducationNode.Instance;

		var target = node.scoutNode.getScoutCellNode(ScoutId.Normal);
		var pos = target.parent.TransformPoint(target.xy + (target.size * 0.5f), node);
		// The square's side equals the cell's width, unlike the 1.5× scaling that the other steps
		// use.
		float shortEdge = target.size.x;
		node.guideNode.size = new Vector2(shortEdge, shortEdge);

		node.guideNode.xy = pos - (node.guideNode.size * 0.5f);
		
		SetGestures(target, target, node.guideNode);
	}
}
