/// <summary>
/// Which unit layers do not collide with each other.
/// </summary>
public static class UnitIgnoreLayer
{
    /// <summary>
    /// Every unit is on UnitLayer.Default, which collides with itself, so there is no pair of layers to ignore.
    /// </summary>
    public static void IgnoreLayer()
    {
    }
}
