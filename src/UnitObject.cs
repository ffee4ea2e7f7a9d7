/*
 * Education object bound to a unit. start copies the unit's mainNode after the base start has run.
 */
using UnityEngine;

public class UnitObject : EducationObject
{
    public Unit unit = null;

    public override void start()
    {
        base.start();

        this.mainNode = this.unit.mainNode;
    }
}
