/// <summary>
/// How a unit's node follows its direction of motion (Unit.fixAngle): not at all, rotated, rotated and flipped,
/// or only flipped.
/// </summary>
public enum FixAngleType
{
    none,
    oneway,
    twoway,
    horizontalFlip,
}
