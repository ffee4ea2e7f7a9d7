/*
 * Increases company time and completes the step at once unless the main scene page is selected;
 * the scene's guide transform is set in both cases.
 */
using FairyGUI;
using UnityEngine;
using EducationUI;

public class Guide1GuideStep1 : NPCGuideStep
{
	public override void StepPrepare()
	{
		base.StepPrepare();

		var node = EducationNode.Instance;

		node.mainData.increaseCompanyTime();
		
		// 检测当前界面是否在主界面，不是就跳过直接下一步
		if (node.page.selectedPage != "mainScene")
		{
			StepComplete();
		}

		node.worldNode.touchNode.sceneNode.setGuideTransform();
	}
}
