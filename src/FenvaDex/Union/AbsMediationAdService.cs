/*
 * Defines load entry points for reward and full-screen mediation ads, and the static callbacks
 * that report each outcome. A platform subclass starts a load. The result then comes back through
 * these shared fields as an error code with a message, or as a loaded or cached ad wrapper.
 */
using System;

namespace FenvaDex.Union
{
    public abstract class AbsMediationAdService
    {
        public static Action<int, string> Mediation_RewardVideoAd_OnError;
        public static Action<AbsMediationRewardVideoAd> Mediation_RewardVideoAd_OnRewardVideoAdLoad;
        public static Action<AbsMediationRewardVideoAd> Mediation_RewardVideoAd_OnRewardVideoAdCached;
        public static Action<int, string> Mediation_FullScreenVideoAd_OnError;
        public static Action<AbsMediationFullScreenVideoAd> Mediation_FullScreenVideoAd_OnFullScreenVideoAdLoad;
        public static Action<AbsMediationFullScreenVideoAd> Mediation_FullScreenVideoAd_OnFullScreenVideoAdCached;

        public abstract void LoadRewardVideoAd(LGMediationRewardVideoAdDTO mediationRewardVideoAdDto);

        public abstract void LoadFullScreenVideoAd(LGMediationFullScreenVideoAdDTO mediationFullScreenVideoAdDto);
    }
}
