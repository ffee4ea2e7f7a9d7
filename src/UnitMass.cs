/// <summary>
/// Rigid body masses of units.
/// </summary>
public class UnitMass
{
    public const float Unit = 1f;
}
