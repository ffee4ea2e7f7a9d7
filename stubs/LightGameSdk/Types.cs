// Stand-in for the LightGame SDK (platform SDK, Unity layer): its DTOs, enums, result infos, service bases,
// the main-thread dispatcher and the APM agent. Compiled into src/Game.csproj (they name classes kept in src/FenvaDex/Union).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGMediationRewardVideoAdDTO : LGMediationBaseConfigAdDTO
    {
        public string userID;
        public string rewardName;
        public int rewardAmount;
        public string mediaExtra;

        public LGMediationRewardVideoAdDTO()
        {
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }
    }

    public class PrivacyTime
    {
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int Day { get; private set; }

        public PrivacyTime(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
        }
    }

    public enum LGApiLoginType { AUTO_LOGIN, NORMAL_LOGIN, SWITCH_ACCOUNT, VISITOR_BIND_ACCOUNT }
    public enum LGLoginType { LOGIN_TYPE_PHONE, LOGIN_TYPE_DY, LOGIN_TYPE_TT, LOGIN_TYPE_VISITOR }
    public enum LGAntiAddictionLimitType
    {
        LGAntiAddictionLimitTypeTimeUsed, LGAntiAddictionLimitTypeInLimitDuration, LGAntiAddictionLimitTypeGuestRecreate,
        LGAntiAddictionLimitTypeGuestExperenceTimeUsed, LGAntiAddictionLimitTypePreReminder
    }
    public enum LGAdInteractionType { UNKNOWN, BROWSER, LANDING_PAGE, DOWNLOAD, DIAL }
    public enum LGScreenRecordOperate { START, PAUSE, RESUME, STOP }
    public enum AdOrientation { Vertical, Horizontal }
    public enum AdSlotType { Banner, InteractionAd }

    /// <summary>Ad request parameters, kept in the SDK's Java AdSlot.</summary>
    public sealed class AdSlot
    {
        private readonly AndroidJavaObject slot;

        private AdSlot(AndroidJavaObject slot)
        {
            this.slot = slot;
        }

        public AndroidJavaObject getCurrentAndroidObject()
        {
            return slot;
        }

        public sealed class Builder
        {
            private readonly AndroidJavaObject builder = new AndroidJavaObject("com.fenvadex.sdk.openadsdk.AdSlot$Builder");

            public Builder SetCodeId(string codeId) { builder.Call<AndroidJavaObject>("setCodeId", codeId); return this; }
            public Builder SetImageAcceptedSize(int width, int height) { builder.Call<AndroidJavaObject>("setImageAcceptedSize", width, height); return this; }
            public Builder SetExpressViewAcceptedSize(float width, float height) { builder.Call<AndroidJavaObject>("setExpressViewAcceptedSize", width, height); return this; }
            public Builder SetSupportDeepLink(bool support) { builder.Call<AndroidJavaObject>("setSupportDeepLink", support); return this; }
            public Builder SetAdCount(int count) { builder.Call<AndroidJavaObject>("setAdCount", count); return this; }
            public AdSlot Build() { return new AdSlot(builder.Call<AndroidJavaObject>("build")); }
        }
    }

    public sealed class LGSplashAd
    {
        private readonly AndroidJavaObject ad;

        public LGSplashAd(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        public AndroidJavaObject getCurrentAndroidObject()
        {
            return ad;
        }
    }

    public class LightIsCanPayResultInfo { public bool IsCanPay; public int ErrorCode; public string ErrorMessage; }
    public class LightBeforePayInfo { public int ErrorCode; public string ErrorMessage; }
    public class LightResultInfo { public int ErrorCode; public string ErrorMessage; }

    public class NotifyClickCallbackEntity
    {
        public AndroidJavaObject context;
        public int from;
        public string title, text, imgUrl;
        public AndroidJavaObject uri;
        public long msgId;
    }

    public class PushArriveCallbackEntity
    {
        public AndroidJavaObject context;
        public int from;
        public string title, text, imgUrl, openUrl;
        public long msgId;
    }

    /// <summary>Push service base; the static handlers receive every push event.</summary>
    public abstract class AbsPushService
    {
        public static Action<NotifyClickCallbackEntity> Android_Notification_Click_Callback;
        public static Action<PushArriveCallbackEntity> Android_Push_Message_Arrive_Callback;

        public virtual void InitAndroidCallbackFinish() { }
        public abstract bool Android_NotificationPermissionEnable();
        public abstract void SetRedBadgeNumber(int badgeNumber);
        public virtual void Android_EnableRedBadgeWithDefaultStrategy(bool enable) { }
        public virtual void Android_StartLaunchActivity() { }
    }

    /// <summary>Redeem-code service base; results come back through the static handlers.</summary>
    public abstract class AbsRedemptonService
    {
        public static Action<string> Redemption_Inquire_OnSuc;
        public static Action<int, string> Redemption_Inquire_OnError;
        public static Action<string> Redemption_Confirm_OnSuc;
        public static Action<int, string> Redemption_Confirm_OnError;

        public abstract void InquireRedeemCode(string code);
        public abstract void ConfirmRedeemCode(string code);
    }

    /// <summary>
    /// Runs posted work on the Unity main thread, in order, from the Update of a hidden object. A task posted while
    /// the queue is being run waits for the next frame.
    /// </summary>
    public static class UnityDispatcher
    {
        private static readonly Queue<Action> tasks = new Queue<Action>();
        private static Runner runner;

        public static void PostTask(Action task)
        {
            lock (tasks)
            {
                tasks.Enqueue(task);
            }
            if (runner != null) return;
            var go = new GameObject("UnityDispatcher");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<Runner>();
        }

        private class Runner : MonoBehaviour
        {
            void Update()
            {
                int count;
                lock (tasks) count = tasks.Count;
                for (int i = 0; i < count; i++)
                {
                    Action task;
                    lock (tasks) task = tasks.Dequeue();
                    try
                    {
                        task();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }
}

/// <summary>Application performance monitoring agent of the SDK; there is nothing to monitor here.</summary>
public static class ApmAgent
{
    public static bool initialized { get; private set; }

    public static void Init()
    {
        initialized = true;
    }
}
