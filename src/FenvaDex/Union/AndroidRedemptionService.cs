/*
 * Sends redeem code inquiry and confirmation requests to the Android SDK redemption service. Each
 * request is posted to the Android UI thread with runOnUiThread, where a proxy listener is created
 * and passed to the Java call. The proxies relay success and failure through
 * UnityDispatcher.PostTask to static callbacks on AbsRedemptonService.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class AndroidRedemptionService : AbsRedemptonService
    {
        /// <summary>
        /// Fetched once in the constructor. If it is null, each request logs an error and returns,
        /// and no callback fires.
        /// </summary>
        AndroidJavaObject RedemptionServiceJavaObject;

        public AndroidRedemptionService()
        {
            RedemptionServiceJavaObject = AndroidObjectFactory.LGSDK.CallStatic<AndroidJavaObject>("getRedemptionService");
        }

        public override void InquireRedeemCode(string code)
        {
            if (RedemptionServiceJavaObject == null)
            {
                Debug.LogError("RedemptionServiceJavaObject null, return");
                return;
            }
            // Both the proxy creation and the Java call run inside the runnable, so they happen on
            // the Android UI thread rather than the calling thread.
            AndroidJavaRunnable task = new AndroidJavaRunnable(() =>
            {
                Android_RedemptionInquireCallback callback = new Android_RedemptionInquireCallback(
                   AndroidObjectFactory.Interface_Redemption_InquireCallback);
                RedemptionServiceJavaObject.Call("inquireRedeemCode", code, callback);
            });
            // Schedules the runnable through the activity cached by AndroidObjectFactory.
            AndroidObjectFactory.GetActivity().Call("runOnUiThread", task);
        }
        public override void ConfirmRedeemCode(string code)
        {
            if (RedemptionServiceJavaObject == null)
            {
                Debug.LogError("RedemptionServiceJavaObject null, return");
                return;
            }
            AndroidJavaRunnable task = new AndroidJavaRunnable(() =>
            {
                Android_RedemptionConfirmCallback callback = new Android_RedemptionConfirmCallback(
                   AndroidObjectFactory.Interface_Redemption_ConfirmCallback);
                RedemptionServiceJavaObject.Call("confirmRedeemCode", code, callback);
            });
            AndroidObjectFactory.GetActivity().Call("runOnUiThread", task);
        }
    }

    /// <summary>
    /// Maps the Java confirm listener onto Redemption_Confirm_OnSuc and Redemption_Confirm_OnError.
    /// </summary>
    public class Android_RedemptionConfirmCallback : AndroidJavaProxy
    {
        public Android_RedemptionConfirmCallback(string javaInterface) : base(javaInterface)
        {
        }

        /// <summary>
        /// Java supplies no payload here, so the success handler receives an empty string.
        /// </summary>
        public void onSuccess()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsRedemptonService.Redemption_Confirm_OnSuc != null)
                {
                    AbsRedemptonService.Redemption_Confirm_OnSuc("");
                }
            });
        }

        public void onFail(int code, string msg)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsRedemptonService.Redemption_Confirm_OnError != null)
                {
                    AbsRedemptonService.Redemption_Confirm_OnError(code, msg);
                }
            });
        }
    }

    public class Android_RedemptionInquireCallback : AndroidJavaProxy
    {
        public Android_RedemptionInquireCallback(string javaInterface) : base(javaInterface)
        {
        }
        /// <summary>
        /// The json string from Java is forwarded unparsed; reading it is left to the handler.
        /// </summary>
        public void onSuccess(string json)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsRedemptonService.Redemption_Inquire_OnSuc != null)
                {
                    AbsRedemptonService.Redemption_Inquire_OnSuc(json);
                }
            });
        }
        public void onFail(int code, string msg)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsRedemptonService.Redemption_Inquire_OnError != null)
                {
                    AbsRedemptonService.Redemption_Inquire_OnError(code, msg);
                }
            });
        }
    }
}
