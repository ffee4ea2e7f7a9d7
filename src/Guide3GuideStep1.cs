/*
 * Sizes the guide highlight at 1.5 times the education node's own height, centres it on that node
 * and points the gesture at the node itself.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class Guide3GuideStep1 : NPCGuideStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        EducationNode node = EducationNode.Instance;

        EducationNode tab = node;
        var targetPosition = tab.parent.TransformPoint(tab.xy + tab.size * 0.5f, node);
        float diameter = (tab.size.y * 1.5f);
        node.guideNode.size = new Vector2(diameter, diameter);
        node.guideNode.xy = targetPosition - node.guideNode.size * 0.5f;
        
        SetGestures(tab,tab,node.guideNode);
    }
}
