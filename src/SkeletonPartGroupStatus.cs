/// <summary>
/// Life of a SkeletonPartGroup's colliders: Prepare builds them, Stay keeps them, Over removes them.
/// </summary>
public enum SkeletonPartGroupStatus
{
    None,
    Prepare,
    Stay,
    Over,
}
