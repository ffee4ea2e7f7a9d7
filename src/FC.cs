/// <summary>
/// Common float constants.
/// </summary>
public class FC
{
    public const float PI_2 = (float)(System.Math.PI / 2);
}
