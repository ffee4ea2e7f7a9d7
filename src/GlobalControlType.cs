/// <summary>
/// Who is in control: nobody in particular (default), a running guide, or the user after the guides.
/// </summary>
public enum GlobalControlType
{
    DefaultControl,
    Guide,
    User,
}
