/// <summary>
/// Kinds of NumberObject.
/// </summary>
public class AttributeNumberCalcFuncType
{
    public const int None = 0;
}
