/*
 * Shows a boss character as a pooled UI node. createNode takes a node from mainNode's boss pool
 * and attaches it under parentNode, and deleteNode returns it. While the node is shown, a click on
 * it posts a guide notification.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss : Human
{
    protected override void createNode()
    {
        base.createNode();
        node = mainNode.popBossNode();
        parentNode.AddChild(node);
        node.SetPivot(0.5f,1,true);
        nodeExist = true;
    }

    protected override void deleteNode()
    {
        mainNode.pushBossNode(node as EducationUI.BossNode);
        node = null;
        base.deleteNode();
    }

    public override void popNode()
    {
        base.popNode();
    }

    public override void pushNode()
    {
        base.pushNode();
    }

    public override void popPrepare()
    {
        base.popPrepare();
        dialogueObj.interval=20;
        dialogueObj.config = mainData.dialogueConfigRoot.getConfig(1);
    }

    public override void popExtraParts()
    {
        base.popExtraParts();
        // This pairs with the removal in pushExtraParts, so repeated show and hide cycles don't
        // stack click handlers.
        node.onClick.Add(bossBtnEvent);
    }

    public override void pushExtraParts()
    {
        base.pushExtraParts();
        node.onClick.Remove(bossBtnEvent);
    }

    private void bossBtnEvent(FairyGUI.EventContext context)
    {
        GuideDataHandler.PostNotification("GuideTouchBossBtnNotification", null, null);
    }
}
