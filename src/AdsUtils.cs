using System;

/// <summary>
/// One rewarded-ad button: its scene and button names for the stats, and the result callback.
/// </summary>
public class AdsUtils
{
    public string adScene { get; private set; }
    public string adClickButton { get; private set; }
    private readonly Action<bool> _resultCallback;

    public AdsUtils(string adScene, string adClickButton, Action<bool> resultCallback)
    {
        this.adScene = adScene;
        this.adClickButton = adClickButton;
        _resultCallback = resultCallback;
    }

    /// <summary>The button is on screen.</summary>
    public void adShow()
    {
        StatManager.Instance.gt_ad_button_show(AdsType.RewardAd.ToString(), adScene);
    }

    /// <summary>The button was tapped: play a rewarded ad; the callback gets whether it was earned.</summary>
    public void btnEvent()
    {
        StatManager.Instance.gt_ad_button_click(AdsType.RewardAd.ToString(), adScene);
        SingletonData<AdsManager>.Instance.ShowRewardedVideoAd(adScene, adClickButton, _resultCallback);
    }
}
