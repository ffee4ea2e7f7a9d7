// Stand-in for the LightGame SDK (platform SDK): the plain services the facade hands out (mediation ads, account,
// customer service, feedback, redeem codes). Results arrive through the same static handlers the Android services use,
// posted to the main thread (UnityDispatcher) as on a device. Compiled into src/Game.csproj.
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>Every load fills: the ad is loaded, then cached, on the next frames.</summary>
    public class StandInMediationAdService : AbsMediationAdService
    {
        public override void LoadRewardVideoAd(LGMediationRewardVideoAdDTO dto)
        {
            var ad = new StandInRewardVideoAd(dto);
            UnityDispatcher.PostTask(() =>
            {
                Mediation_RewardVideoAd_OnRewardVideoAdLoad?.Invoke(ad);
                UnityDispatcher.PostTask(() => Mediation_RewardVideoAd_OnRewardVideoAdCached?.Invoke(ad));
            });
        }

        public override void LoadFullScreenVideoAd(LGMediationFullScreenVideoAdDTO dto)
        {
            var ad = new StandInFullScreenVideoAd();
            UnityDispatcher.PostTask(() =>
            {
                Mediation_FullScreenVideoAd_OnFullScreenVideoAdLoad?.Invoke(ad);
                UnityDispatcher.PostTask(() => Mediation_FullScreenVideoAd_OnFullScreenVideoAdCached?.Invoke(ad));
            });
        }
    }

    /// <summary>Shown, played to the end, reward verified, closed: one step a frame.</summary>
    public class StandInRewardVideoAd : AbsMediationRewardVideoAd
    {
        public readonly LGMediationRewardVideoAdDTO dto;

        public StandInRewardVideoAd(LGMediationRewardVideoAdDTO dto)
        {
            this.dto = dto;
        }

        public override void showRewardVideoAd()
        {
            UnityDispatcher.PostTask(() =>
            {
                MediationRewardAd_OnRewardedAdShow_Interaction?.Invoke();
                UnityDispatcher.PostTask(() =>
                {
                    Android_MediationRewardAd_OnVideoComplete_Interaction?.Invoke();
                    // Completion and the reward check come in the same frame, not one step apart.
                    // The check always passes, with the amount and name from the DTO given to
                    // LoadRewardVideoAd.
                    MediationRewardAd_OnRewardVerify_Interaction?.Invoke(true, dto.rewardAmount, dto.rewardName);
                    UnityDispatcher.PostTask(() => MediationRewardAd_OnRewardedAdClosed_Interaction?.Invoke());
                });
            });
        }
    }

    public class StandInFullScreenVideoAd : AbsMediationFullScreenVideoAd
    {
        public override void showFullScreenVideoAd()
        {
            UnityDispatcher.PostTask(() =>
            {
                MediationFullScreenVideoAd_OnFullVideoAdShow_Interaction?.Invoke();
                UnityDispatcher.PostTask(() =>
                {
                    Android_MediationFullScreenVideoAd_OnVideoComplete_Interaction?.Invoke();
                    UnityDispatcher.PostTask(() => MediationFullScreenVideoAd_OnFullVideoAdClosed_Interaction?.Invoke());
                });
            });
        }
    }

    /// <summary>Signs in a guest whose open id is kept in PlayerPrefs, so the same guest comes back.</summary>
    public class StandInAccountService : LGAbsAccountService
    {
        const string GuestKey = "lg_guest_open_id";
        public LGUser user;

        public override void InitListener()
        {
        }

        public void SignIn(LGApiLoginType type)
        {
            var openId = PlayerPrefs.GetString(GuestKey, string.Empty);
            if (string.IsNullOrEmpty(openId))
            {
                openId = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString(GuestKey, openId);
                PlayerPrefs.Save();
            }
            user = new LGUser
            {
                Token = openId, OpenID = openId, LoginType = LGLoginType.LOGIN_TYPE_VISITOR, NickName = "Guest", Avatar = string.Empty,
                IsLogin = true, Mobile = string.Empty, isRealNameVerified = LightGameSDK.realNameVerified,
                isAdult = LightGameSDK.realNameVerified && LightGameSDK.realNameAdult
            };
            // Unlike the ad, feedback and redeem results, which are posted through
            // UnityDispatcher, the login result is raised inside this call. A handler therefore
            // runs before SignIn returns, within AddSdkInitCallback or the login method that
            // called it.
            Login_Success_Callback?.Invoke(user, type);
        }

        public void Fail(LGApiLoginType type, string message)
        {
            Login_Fail_Callback?.Invoke(new LGSDKBaseResult { Errno = LightGameSDK.CodeFail, ErrMsg = message }, type);
        }
    }

    public class StandInCustomerSystemService : ICustomerSystemService
    {
        public long pollingIntervalSecond;

        public void OpenCustomerSystem(IOpenCustomerSystemCallback callback) { callback.OnFail(LightGameSDK.CodeFail, "customer service not available"); }
        /// <summary>
        /// Answers once, at once, with zero unread. Nothing polls, and the interval given below is
        /// only stored.
        /// </summary>
        public void StartPollingUnreadMessageCount(IFindUnReadMessageCountCallback callback) { callback.OnUnreadMessageResult(0); }
        public void SetPollingUnreadMessageIntervalSecond(long intervalSecond) { pollingIntervalSecond = intervalSecond; }
    }

    public class StandInFeedbackService : AbsFeedbackService
    {
        public override void OpenUserFeedback()
        {
            UnityDispatcher.PostTask(() => Feedback_Open_OnError?.Invoke(LightGameSDK.CodeFail, "feedback not available"));
        }
    }

    /// <summary>No code is known, so every code is refused.</summary>
    public class StandInRedemptionService : AbsRedemptonService
    {
        public override void InquireRedeemCode(string code)
        {
            UnityDispatcher.PostTask(() => Redemption_Inquire_OnError?.Invoke(LightGameSDK.CodeFail, "invalid code"));
        }

        public override void ConfirmRedeemCode(string code)
        {
            UnityDispatcher.PostTask(() => Redemption_Confirm_OnError?.Invoke(LightGameSDK.CodeFail, "invalid code"));
        }
    }
}
