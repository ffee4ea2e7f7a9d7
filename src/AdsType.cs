/// <summary>
/// Kind of ad, as reported by AdsManager's events.
/// </summary>
public enum AdsType
{
    RewardAd,
}
