/// <summary>
/// String constants naming five gesture directions, for code that compares gestures as text.
/// </summary>
public class GesturesTypeString
{
    public const string Left = "left";
    public const string Right = "right";
    public const string Top = "top";
    public const string Down = "down";
    public const string LeftOblique = "leftOblique";
}
