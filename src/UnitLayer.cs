/// <summary>
/// Physics layers of units (the GameObject layer numbers).
/// </summary>
public enum UnitLayer
{
    Default = 0,
}
