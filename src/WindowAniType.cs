/// <summary>
/// Open/close animation of a pop-up window; anything after Middle uses the full-screen one.
/// </summary>
public enum WindowAniType
{
    Normal,
    Small,
    Middle,
    Full,
}
