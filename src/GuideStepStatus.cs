/// <summary>
/// Phases of a guide step (GuideStep.Status): waiting, started, prepared, in process, complete.
/// </summary>
public enum GuideStepStatus
{
    None,
    Start,
    Prepare,
    Process,
    Complete,
}
