/*
 * Centres a guide highlight exactly as wide as the calendar icon node on that icon and points the
 * gesture at it.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class Guide3GuideStep3 : NPCGuideStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        EducationNode node = EducationNode.Instance;

        CalenderIconNode calender = node.calenderNode.getCalenderIconNode();
        var targetPosition = calender.parent.TransformPoint(calender.xy + calender.size * 0.5f, node);
        // There is no 1.5 factor here, so a 90-pixel-wide icon gets a 90×90 highlight.
        float diameter = (calender.size.x);
        node.guideNode.size = new Vector2(diameter, diameter);
        node.guideNode.xy = targetPosition - node.guideNode.size * 0.5f;
        
        SetGestures(calender,calender,node.guideNode);
    }
}
