/// <summary>
/// Phases of the NPC text of a guide step (NPCGuideStep.TextStatus): the NPC comes in, types its text, goes out.
/// </summary>
public enum NPCGuideStepStatus
{
    None,
    ShowInPrepare,
    ShowIn,
    ShowTextPrepare,
    ShowText,
    ShowTextEnd,
    ShowOutPrepare,
    ShowOut,
}
