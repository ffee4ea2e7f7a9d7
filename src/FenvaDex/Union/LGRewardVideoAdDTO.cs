/*
 * Reward video ad config. The constructor creates the Java DTO and sets its context. The added
 * setters write the user ID, reward name, reward amount and extra string fields.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 激励视频广告配置
    /// </summary>
    public sealed class LGRewardVideoAdDTO : LGBaseConfigAdDTO
    {
        public LGRewardVideoAdDTO()
        {
            JavaObject =
                new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGRewardVideoAdDTO");

            if (JavaObject != null)
            {
                JavaObject.Set<AndroidJavaObject>("context", LightGameSDK.GetActivity());
            }
        }
        public void SetUserID(string userID)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("userID", userID);
        }

        public void SetRewardName(string rewardName)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("rewardName", rewardName);
        }

        public void SetRewardAmount(int rewardAmount)
        {
            if (JavaObject == null)
            {
                return;
            }
            // The amount is written as a Java int field. Like the other setters, it does nothing
            // while JavaObject is null.
            JavaObject.Set("rewardAmount", rewardAmount);
        }

        public void SetExtra(string extra)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("extra", extra);
        }
    }
}
