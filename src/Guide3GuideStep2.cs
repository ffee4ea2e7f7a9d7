/*
 * In the prepare stage it hides every popup window. In the process stage it circles the top bar's
 * date node at 1.5 times the node's width and points the gesture at it.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class Guide3GuideStep2 : NPCGuideStep
{
    public override void StepPrepare()
    {
        base.StepPrepare();
        SingletonData<PopupManager>.Instance.HideAllWindow(null);
    }

    public override void StepProcess()
    {
        base.StepProcess();
        EducationNode node = EducationNode.Instance;

        CalendarDateNode date = node.topNode.barNode.dateNode;
        var targetPosition = date.parent.TransformPoint(date.xy + date.size * 0.5f, node);
        float diameter = (date.size.x * 1.5f);
        node.guideNode.size = new Vector2(diameter, diameter);
        node.guideNode.xy = targetPosition - node.guideNode.size * 0.5f;
        
        SetGestures(date,date,node.guideNode);
    }
}
