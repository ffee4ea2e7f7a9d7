/*
 * Touch-driven step that highlights tab5 with a square 1.5 times the button's height. The step
 * ends through TouchGuideStep's touch and popup checks.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class Guide1GuideStep7 : TouchGuideStep
{
	public override void StepProcess()
	{
		base.StepProcess();

		var node = EducationNode.Instance;

		var button = node.tab5;
		var pos = button.parent.TransformPoint(button.xy + (button.size * 0.5f), node);
		float shortEdge = button.size.y * 1.5f;
		node.guideNode.size = new Vector2(shortEdge, shortEdge);

		node.guideNode.xy = pos - (node.guideNode.size * 0.5f);

		SetGestures(button, button, node.guideNode);
	}
}
