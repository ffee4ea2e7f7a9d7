/// <summary>
/// Who is in control: nobody in particular (default), or a running guide; when a guide ends the
/// user has the default control again, so the next guide can trigger.
/// </summary>
public enum GlobalControlType
{
    DefaultControl,
    Guide,
    User = DefaultControl,
}
