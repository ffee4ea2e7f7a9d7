/*
 * Human unit that, in popPrepare, reads its movement-area graph from the config key "moveArea" and
 * creates its dialogue and movement objects. It is drawn in the scene node of the world's touch
 * layer.
 */
using FairyGUI;
using UnityEngine;

public class Human : Unit
{
    public GGraph moveAreaNode { get; private set; }
    public HumanDialogueObject dialogueObj { get; private set; }
    public HumanMoveObject moveObj { get; private set; }
    public override GComponent parentNode { get { return this.mainNode.worldNode.touchNode.sceneNode; } }

    public override void popPrepare()
    {
        base.popPrepare();

        // HumanMoveObject.start reads this property to place the unit and to pick its targets.
        this.moveAreaNode = this._config["moveArea"] as GGraph;

        this.dialogueObj = this.createUnitObject<HumanDialogueObject>();
        this.moveObj = this.createUnitObject<HumanMoveObject>();
    }

    public override void popExtraParts()
    {
        base.popExtraParts();
    }

    public override void pushExtraParts()
    {
        base.pushExtraParts();
    }
}
