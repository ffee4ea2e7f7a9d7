/// <summary>
/// Window LGSDKManager asks to show when the play-time limits (anti-addiction) end the session.
/// </summary>
public enum CertWindowType
{
    None,
    QuitByTimeUsed,
    QuitByInLimitDuration,
    QuitByGuestRecreate,
    QuitByGuestExperenceTimeUsed,
}
