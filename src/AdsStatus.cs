/// <summary>
/// State of LGSDKManager's last rewarded-video request.
/// </summary>
public enum AdsStatus
{
    None,
    Request,
    Success,
    Failed,
}
