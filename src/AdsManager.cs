using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays rewarded video ads through LGSDKManager: keeps one ad loaded, shows it on request and
/// reports whether the reward was earned (only after the SDK reports a completed ad).
/// </summary>
public sealed class AdsManager : SingletonData<AdsManager>
{
    // The SDK's ad slot id; to be filled in with the game's own id.
    public const string RewardAdSlot = "YOUR_REWARD_AD_ID";

    public event Action<AdsType> requestAdTimeoutEvent;
    public event Action<string, string, AdsType, bool> playAdResultEvent;

    private readonly Dictionary<string, AdsUtils> _utils = new Dictionary<string, AdsUtils>();
    private bool _requesting;
    private bool _showing;
    private bool _rewarded;
    private string _adScene;
    private string _adClickButton;
    private Action<bool> _resultCallback;

    protected override void OnInit()
    {
        LGSDKManager.OnRewardedVideoLoadedEvent += OnLoaded;
        LGSDKManager.OnRewardedVideoFailedEvent += OnLoadFailed;
        LGSDKManager.OnRewardedVideoReceivedRewardEvent += OnReceivedReward;
        LGSDKManager.OnRewardedVideoFailedToPlayEvent += OnFailedToPlay;
        LGSDKManager.OnRewardedVideoClosedEvent += OnClosed;
        RequestAd();
    }

    public AdsUtils addUtils(string adScene, string adClickButton, Action<bool> resultCallback)
    {
        var utils = new AdsUtils(adScene, adClickButton, resultCallback);
        _utils[adScene] = utils;
        return utils;
    }

    public void removeUtils(string adScene)
    {
        _utils.Remove(adScene);
    }

    /// <summary>
    /// Shows an ad now, or as soon as one has loaded. False when an ad is already playing or
    /// the SDK is not there.
    /// </summary>
    public bool ShowRewardedVideoAd(string adScene, string adClickButton, Action<bool> resultCallback)
    {
        if (_showing || LGSDKManager.Instance == null)
        {
            return false;
        }
        _showing = true;
        _rewarded = false;
        _adScene = adScene;
        _adClickButton = adClickButton;
        _resultCallback = resultCallback;
        if (LGSDKManager.Instance.HasAdAvailable(RewardAdSlot))
        {
            PlayAd();
        }
        else
        {
            RequestAd();
        }
        return true;
    }

    /// <summary>The SDK keeps a playing ad's state over a pause; there is nothing to hold here.</summary>
    public void onPause()
    {
    }

    /// <summary>Back in the game: make sure an ad is ready for the next tap.</summary>
    public void onResume()
    {
        if (!_showing)
        {
            RequestAd();
        }
    }

    private void RequestAd()
    {
        LGSDKManager sdk = LGSDKManager.Instance;
        if (_requesting || sdk == null || sdk.HasAdAvailable(RewardAdSlot))
        {
            return;
        }
        _requesting = true;
        sdk.RequestRewardedVideo(RewardAdSlot);
    }

    private void PlayAd()
    {
        StatManager.Instance.gt_ad_show(AdsType.RewardAd.ToString(), _adScene);
        GameSoundManager.playAds();
        LGSDKManager.Instance.ShowRewardedVideo(RewardAdSlot, _adScene);
    }

    private void OnLoaded(string adSlot, string args)
    {
        _requesting = false;
        if (_showing)
        {
            PlayAd();
        }
    }

    private void OnLoadFailed(string adSlot, string args)
    {
        _requesting = false;
        if (_showing)
        {
            requestAdTimeoutEvent?.Invoke(AdsType.RewardAd);
            Finish(false, false);
        }
    }

    private void OnReceivedReward(string adSlot, string args)
    {
        _rewarded = true;
    }

    private void OnFailedToPlay(string adSlot, string args)
    {
        Finish(false, true);
    }

    private void OnClosed(string adSlot, string args)
    {
        Finish(_rewarded, true);
    }

    private void Finish(bool result, bool played)
    {
        if (!_showing)
        {
            return;
        }
        _showing = false;
        _rewarded = false;
        if (played)
        {
            GameSoundManager.stopAds();
            StatManager.Instance.gt_ad_show_end(AdsType.RewardAd.ToString(), _adScene, result);
        }
        Debug.Log("AdsManager result " + _adScene + ": " + result);
        playAdResultEvent?.Invoke(_adScene, _adClickButton, AdsType.RewardAd, result);
        Action<bool> callback = _resultCallback;
        _resultCallback = null;
        callback?.Invoke(result);
        RequestAd();
    }
}
