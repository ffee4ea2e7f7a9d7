/*
 * Places a guide highlight as wide as scout cell 2 over that cell and points the gesture at it.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class Guide2GuideStep2 : NPCGuideStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        EducationNode node = EducationNode.Instance;
        
        GObject target = node.scoutNode.getScoutCellNode(2);
        // Example: a 120×80 cell at (40,10) centres at (100,50), mapped into the education node's
        // coordinates. The highlight is then 120×120 and placed at that centre minus (60,60).
        var targetPosition = target.parent.TransformPoint(target.xy + target.size * 0.5f, node);
        float diameter = target.size.x;
        node.guideNode.size = new Vector2(diameter, diameter);
        node.guideNode.xy = targetPosition - node.guideNode.size * 0.5f;
        
        SetGestures(target,target,node.guideNode);
    }
}
