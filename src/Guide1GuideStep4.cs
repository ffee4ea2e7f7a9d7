/*
 * Centres a square guide node, 1.5 times EducationNode's own height, on EducationNode itself and
 * attaches gestures to it.
 */
using FairyGUI;
using EducationUI;
using UnityEngine;

public class Guide1GuideStep4 : NPCGuideStep
{
	public override void StepProcess()
	{
		base.StepProcess();

		var node = EducationUI.EducationNode.Instance;
		var button = node;
		var pos = button.parent.TransformPoint(button.xy + (button.size * 0.5f), node);
		float longEdge = button.size.y * 1.5f;
		node.guideNode.size = new Vector2(longEdge, longEdge);
		node.guideNode.xy = pos - (node.guideNode.size * 0.5f);
		SetGestures(button, button, node.guideNode);
	}
}
