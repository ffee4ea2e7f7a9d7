/*
 * Human variant that carries idol data from its config and uses dialogue config 2 for speech. Its
 * node comes from mainNode's idol-node pool, is added to the scene parent with a bottom-centre
 * pivot, and goes back to the pool in deleteNode. popNode sets the icon from the idol config. A
 * click handler is attached in popExtraParts and removed in pushExtraParts.
 */
using FairyGUI;
using System.Collections.Generic;

public class Idol : Human
{
    public IdolData idolData { get; private set; }

    public override void popPrepare()
    {
        base.popPrepare();

        this.idolData = this._config["data"] as IdolData;
        // Must follow base.popPrepare, which creates dialogueObj.
        this.dialogueObj.config = this.mainData.dialogueConfigRoot.getConfig(2);
    }

    protected override void createNode()
    {
        base.createNode();

        this.node = this.mainNode.popIdolUnitNode();
        this.parentNode.AddChild(this.node);
        this.node.SetPivot(0.5f, 1f, true);
        this.nodeExist = true;
    }

    protected override void deleteNode()
    {
        this.mainNode.pushIdolUnitNode(this.node as EducationUI.IdolUnitNode);
        this.node = null;

        base.deleteNode();
    }

    public override void popNode()
    {
        base.popNode();

        (this.node as EducationUI.IdolUnitNode).iconNode.url = this.idolData.config.unitIcon;
    }

    public override void pushNode()
    {
        base.pushNode();
    }

    public override void popExtraParts()
    {
        base.popExtraParts();

        this.node.onClick.Add(idolBtnEvent);
    }

    public override void pushExtraParts()
    {
        this.node.onClick.Remove(idolBtnEvent);

        base.pushExtraParts();
    }

    private void idolBtnEvent(EventContext context)
    {

    }
}
