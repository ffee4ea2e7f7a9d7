/*
 * Loads and shows splash, template (express) and native banner ads through the LightGameSDK ad
 * manager, chosen by an item id string. Each load method builds a request and passes a nested
 * callback object that holds this instance. On success, the template and banner callbacks store
 * the first Java ad object from the returned list in lgExpressAdObj or lgNativeBannerAdObj. The
 * show methods need that field to be set; they hand it to the SDK or to a Java NativeAdManager and
 * then clear it, so a loaded ad is shown once and a new load is allowed afterwards. Splash ads are
 * shown straight from their load callback and keep no state here, and most other callbacks just
 * log and show a toast.
 */
using System;
using LightGameSdkHelper;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    /// <summary>
    /// One shared instance through Singeton; FunctionDispatcher reaches it when the group id is
    /// "ad", and the nested callbacks write their results back into that instance.
    /// </summary>
    public class AdFunctionScript : Singeton<AdFunctionScript>, IFunctionDispatcher
    {
        public const string LG_MediationAdTAG = "LG_Mediation_Ad : ";

        //原生banner广告相关数据应答
        private AndroidJavaObject mNativeAdManager = null;
        /// <summary>
        /// Android activity passed with each banner show. GetNativeAdManager fills it only when
        /// mNativeAdManager is still null, so it is set at most on the first show.
        /// </summary>
        private AndroidJavaObject activity = null;
        private LGNativeAd lgNativeBannerAd = null;// 广告素材 类
        /// <summary>
        /// Acts as the banner ready flag: LGNativeBannerAdCallback.OnNativeAdLoad sets it to the
        /// first list entry, LoadNativeBannnerAd refuses to load while it is non-null, and
        /// ShowNativeBannerAd clears it.
        /// </summary>
        private AndroidJavaObject lgNativeBannerAdObj = null; // J2C  广告素材类

        //模板广告相关数据应答
        private LGExpressAd lgExpressAd = null;// 广告素材 类
        /// <summary>
        /// The same ready flag for template ads: set in ExpressAdCallback.OnExpressAdLoad, checked
        /// by LoadExpressAd and ShowExpressAd, and cleared after a show.
        /// </summary>
        private AndroidJavaObject lgExpressAdObj = null; // J2C  广告素材类
        /// <summary>
        /// Height reported by the most recent successful template render;
        /// ExpressAdInteractionCallback writes it.
        /// </summary>
        private float lgExpressAdHeight;

        /// <summary>
        /// Every id first goes to the Demo_FullScreenVideoAd and Demo_RewardVideoAd singletons,
        /// whatever it is, and is then matched below. An id with no case here does nothing in this
        /// switch.
        /// </summary>
        public void FunctionDispatch(string itemNameId)
        {
            Singeton<Demo_FullScreenVideoAd>.Instance.FunctionDispatch(itemNameId);
            Singeton<Demo_RewardVideoAd>.Instance.FunctionDispatch(itemNameId);
            switch (itemNameId)
            {
                case "load_strategy_splash_ad":
                    //加载开屏 策略广告
                    LoadStrategySplashAd();
                    break;
                case "load_native_express_ad":
                    //加载模板广告
                    LoadExpressAd();
                    break;
                case "show_native_express_ad":
                    //展示模板广告
                    ShowExpressAd();
                    break;
                case "load_banner_ad":
                    //加载原生Banner 广告
                    LoadNativeBannnerAd();
                    break;
                case "show_banner_ad":
                    ShowNativeBannerAd();
                    break;
            }
        }

        /// <summary>
        /// Loading again while a template ad is still unshown only shows a toast, so at most one
        /// template ad waits at a time. The request asks for up to 3 ads at an express size of 300
        /// by 0, but ExpressAdCallback keeps only the first one.
        /// </summary>
        public void LoadExpressAd()
        {
            if (lgExpressAdObj != null)
            {
                ToastManager.Instance.ShowToast("广告已经加载完成");
                return;
            }
            AdSlot adSlot = new AdSlot.Builder()
                .SetCodeId("YOUR_EXPRESS_AD_CODE_ID")
                .SetImageAcceptedSize(640, 320)
                .SetExpressViewAcceptedSize(300, 0)
                .SetSupportDeepLink(true)
                .SetAdCount(3)
                .Build();
            LGAdManager mTTAdManager = LightGameSDK.GetADManager();
            Debug.Log("the adManager is ---" + mTTAdManager);
            // The result arrives later in ExpressAdCallback, so lgExpressAdObj is still null when
            // this method returns.
            mTTAdManager.loadExpressAd(adSlot, new ExpressAdCallback(this));
        }

        /// <summary>
        /// Works only after a successful LoadExpressAd. It passes the stored Java ad, the values 10
        /// and 300, and new interaction and dislike callbacks to showExpressAd.
        /// </summary>
        public void ShowExpressAd()
        {
            if (lgExpressAdObj == null)
            {
                Debug.LogError("请先加载广告");
                ToastManager.Instance.ShowToast("请先加载广告");
                return;
            }
            LightGameSdkHelper.LightGameSDK.GetADManager().showExpressAd(lgExpressAdObj, 10, 300, new ExpressAdInteractionCallback(this), new ExpressDislikeInteractionCallback());
            // 加载结束必须置空
            lgExpressAdObj = null;
        }

        /// <summary>
        /// Guarded like LoadExpressAd: a banner that is already waiting blocks a new request. It
        /// asks for a 600x257 image, and the loaded ad reaches lgNativeBannerAdObj through
        /// LGNativeBannerAdCallback.
        /// </summary>
        private void LoadNativeBannnerAd()
        {
            // 如果已经有广告了
            if (lgNativeBannerAdObj != null)
            {
                Debug.LogError("广告已经加载");
                ToastManager.Instance.ShowToast("广告已经加载");
                return;
            }
            LGNativeBannerAdDTO nativeBannerAdDTO = new LGNativeBannerAdDTO();
            nativeBannerAdDTO.SetCodeID("YOUR_NATIVE_BANNER_AD_CODE_ID");
            nativeBannerAdDTO.SetExpectedImageSize(new LGBaseConfigAdDTO.ExpectedImageSize(600, 257));
            LightGameSdkHelper.LightGameSDK.GetADManager().LoadNativeAd(nativeBannerAdDTO, new LGNativeBannerAdCallback(this));
        }

        /// <summary>
        /// Sends the waiting banner and the cached activity to the Java manager's
        /// showNativeBannerAd. It then clears the banner so the next LoadNativeBannnerAd can run.
        /// </summary>
        public void ShowNativeBannerAd()
        {
            if (lgNativeBannerAdObj == null)
            {
                Debug.LogError("请先加载广告");
                ToastManager.Instance.ShowToast("请先加载广告");
                return;
            }
            // 组件单例
            if (mNativeAdManager == null)
            {
                // Created on the first show. That same call also fills activity, which must be set
                // before the Call below uses it.
                mNativeAdManager = GetNativeAdManager();
            }
            mNativeAdManager.Call("showNativeBannerAd", new object[] { activity, lgNativeBannerAdObj });
            // 加载结束必须置空
            lgNativeBannerAdObj = null;
        }

        /// <summary>
        /// Returns the cached manager if there is one. Otherwise it fills activity if needed, gets
        /// the manager from the static getNativeAdManager of the Java class, and caches it for
        /// later calls.
        /// </summary>
        public AndroidJavaObject GetNativeAdManager()
        {
            if (mNativeAdManager != null)
            {
                return mNativeAdManager;
            }
            if (activity == null)
            {
                activity = LightGameSDK.GetActivity();
            }

            AndroidJavaClass javaClass = new AndroidJavaClass("com.fenvadex.android.NativeAdManager");
            mNativeAdManager = javaClass.CallStatic<AndroidJavaObject>("getNativeAdManager");
            return mNativeAdManager;
        }


        //开屏 策略广告----------------------Start---------------
        public void LoadStrategySplashAd()
        {
            // Requests a 1080x1920 splash. The callback shows the ad as soon as it loads, so no
            // splash state is kept on this instance.
            AdSlot adSlot = new AdSlot.Builder()
                .SetCodeId("YOUR_SPLASH_AD_CODE_ID")
                .SetSupportDeepLink(true)
                .SetImageAcceptedSize(1080, 1920)
                .Build();
            LGAdManager mTTAdManager = LightGameSdkHelper.LightGameSDK.GetADManager();

            Debug.Log("the adManager is ---" + mTTAdManager);

            // A single StrategySplashAdCallback receives the load error, the loaded ad and any
            // strategy trigger for this request.
            mTTAdManager.loadStrategySplashAd(adSlot, new StrategySplashAdCallback(this));
        }

        /// <summary>
        /// Implements both the strategy listener and the plain splash listener, so one object
        /// serves the SDK for errors, loads and strategy triggers.
        /// </summary>
        private sealed class StrategySplashAdCallback : ILGStrategySplashAdListener, ILGSplashAdListener
        {
            private AdFunctionScript _adFunctionScript;

            public StrategySplashAdCallback(AdFunctionScript adFunctionScript)
            {
                _adFunctionScript = adFunctionScript;
            }

            public void OnError(int code, string message)
            {
                string errMsg = "example splash load OnFail:" + code + ",errMsg:" + message;
                Log.E(errMsg);
                ToastManager.Instance.ShowToast(errMsg);
            }
            /// <summary>
            /// Shows the ad right after it loads, with a new SplashAdInteractionCallback for its
            /// events, and then toasts success.
            /// </summary>
            public void OnSplashAdLoad(LGSplashAd ad)
            {
                Log.D("example splash  load onSuccess:");
                LightGameSdkHelper.LightGameSDK.GetADManager().ShowSplashAd(ad, new SplashAdInteractionCallback());
                ToastManager.Instance.ShowToast("splash  load onSuccess");
            }

            /// <summary>
            /// Only logs and toasts the code and message; no ad is shown from here.
            /// </summary>
            public void OnTriggerSplashStrategy(int code, string message)
            {
                string str = "OnTriggerSplashStrategy code:{" + code + "} | message:{" + message + "}";
                Log.D(str);
                ToastManager.Instance.ShowToast(str);
            }
        }

        /// <summary>
        /// Plain splash listener with the same error and load handling as StrategySplashAdCallback,
        /// except that it logs through Debug instead of Log.
        /// </summary>
        private class SplashAdCallback : ILGSplashAdListener
        {
            private AdFunctionScript _adFunctionScript;
            public SplashAdCallback(AdFunctionScript adFunctionScript)
            {
                _adFunctionScript = adFunctionScript;
            }
            public void OnError(int code, string message)
            {
                string errMsg = "example splash load OnFail:" + code + ",errMsg:" + message;
                Debug.Log(errMsg);
                ToastManager.Instance.ShowToast(errMsg);
            }
            public void OnSplashAdLoad(LGSplashAd ad)
            {
                Debug.Log("example splash  load onSuccess:");
                LightGameSdkHelper.LightGameSDK.GetADManager().ShowSplashAd(ad, new SplashAdInteractionCallback());
                ToastManager.Instance.ShowToast("splash  load onSuccess");
            }
        }

        /// <summary>
        /// Click, show, skip, time-over and close each log and toast a fixed message; the int
        /// arguments are not read.
        /// </summary>
        private sealed class SplashAdInteractionCallback : ILGSplashAdInteractionListener
        {
            public void OnAdClicked(int var2)
            {
                Debug.Log("example splash Clicked.");
                ToastManager.Instance.ShowToast("example splash Clicked.");
            }
            public void OnAdShow(int var2)
            {
                Debug.Log("example splash show.");
                ToastManager.Instance.ShowToast("example splash show.");
            }
            public void OnAdSkip()
            {
                Debug.Log("example splash skip.");
                ToastManager.Instance.ShowToast("example splash skip.");
            }
            public void OnAdTimeOver()
            {
                Debug.Log("example splash timeOver.");
                ToastManager.Instance.ShowToast("example splash timeOver.");
            }
            public void OnAdClose()
            {
                Debug.Log("example splash close.");
                ToastManager.Instance.ShowToast("example splash close.");
            }

        }

        //开屏 策略广告----------------------End---------------

        //原生Banner 广告----------------------Start-------------
        private sealed class LGNativeBannerAdCallback : ILGNativeBannerAdCallback
        {
            /// <summary>
            /// Script whose lgNativeBannerAdObj receives the loaded banner.
            /// </summary>
            private AdFunctionScript adFunctionScript;
            public LGNativeBannerAdCallback(AdFunctionScript adFunctionScript)
            {
                this.adFunctionScript = adFunctionScript;
            }
            /// <summary>
            /// A failed load leaves lgNativeBannerAdObj as it was, which is null because of the
            /// load guard, so ShowNativeBannerAd keeps refusing and another load is allowed.
            /// </summary>
            public void OnError(int code, string message)
            {
                string errMsg = "OnNativeAdError--message: " + message + "--code = " + code;
                Debug.LogError(errMsg);
                ToastManager.Instance.ShowToast(errMsg);
            }
            /**
             * 原生Banner广告加载 -- 成功回调
             * @param list 每次加载几个广告，类型为J2C之后关联LGNativeBannerAd的弱引用
             * @param ad 类型：LGNativeBannerAd
             */
            public void OnNativeAdLoad(AndroidJavaObject list, LGNativeAd ad)
            {
                // Keeps only the first entry of the Java list. An empty list leaves the field
                // null, and the OnNativeAdLoad log and toast still follow.
                if (list.Call<int>("size") > 0)
                {
                    adFunctionScript.lgNativeBannerAdObj = list.Call<AndroidJavaObject>("get", 0);
                }
                Debug.Log("OnNativeAdLoad");
                ToastManager.Instance.ShowToast("OnNativeAdLoad");
            }


        }

        /// <summary>
        /// Native ad show, click and dismiss events only log and toast.
        /// </summary>
        private sealed class NativeAdInteractionCallback : ILGNativeAdInteractionCallback
        {
            public void OnAdShow()
            {
                Debug.Log("NativeAd show");
                ToastManager.Instance.ShowToast("NativeAd show");
            }
            public void OnAdClicked()
            {
                Debug.Log("NativeAd click");
                ToastManager.Instance.ShowToast("NativeAd click");
            }
            public void OnAdDismiss()
            {
                Debug.Log("NativeAd close");
                ToastManager.Instance.ShowToast("NativeAd close");
            }
        }

        /// <summary>
        /// A dislike selection logs and toasts the id and reason; cancelling does nothing.
        /// </summary>
        private sealed class LGDislikeInteractionCallback : ILGDislikeInteractionCallback
        {
            public void OnSelected(int var1, string var2)
            {
                string text = "OnNativeAdDislike ID:{" + var1 + "} | Reason:{" + var2 + "}";
                Debug.Log(text);
                ToastManager.Instance.ShowToast(text);
            }
            public void OnCancel()
            {
            }
        }


        //原生Banner 广告----------------------End-------------


        //模板 广告----------------------Start-------------
        private sealed class ExpressDislikeInteractionCallback : ILGDislikeInteractionCallback
        {
            /// <summary>
            /// Template-ad dislike: a selection logs and toasts the id and reason, and cancelling
            /// only shows a toast.
            /// </summary>
            public void OnSelected(int var1, string var2)
            {
                string text = "express AdDislike---ID:{" + var1 + "} | Reason:{" + var2 + "}";
                Debug.Log(text);
                ToastManager.Instance.ShowToast(text);
            }

            public void OnCancel()
            {
                ToastManager.Instance.ShowToast("express OnCancel");
            }
        }

        private sealed class ExpressAdCallback : ILGExpressAdListener
        {
            /// <summary>
            /// Script that receives the loaded template ad, so ShowExpressAd can find it.
            /// </summary>
            private AdFunctionScript adFunctionScript;
            public ExpressAdCallback(AdFunctionScript adFunctionScript)
            {
                this.adFunctionScript = adFunctionScript;
            }
            /// <summary>
            /// On failure lgExpressAdObj stays null, so a later LoadExpressAd can retry.
            /// </summary>
            public void OnError(int code, string message)
            {
                String errMsg = "example express load OnFail:" + code + ",errMsg:" + message;
                Debug.Log(errMsg);
                ToastManager.Instance.ShowToast(errMsg);
            }

            /// <summary>
            /// Stores the wrapper in lgExpressAd and the first element of its Java handle list in
            /// lgExpressAdObj. Only lgExpressAdObj gates LoadExpressAd and ShowExpressAd.
            /// </summary>
            public void OnExpressAdLoad(LGExpressAd ad)
            {
                Debug.Log("example express  load onSuccess:");
                ToastManager.Instance.ShowToast("example express  load onSuccess:");
                // 加载广告成功--保存一份游戏对象到变量里
                adFunctionScript.lgExpressAd = ad;
                // 加载广告成功--保存安卓原生对象到变量里
                AndroidJavaObject obj = ad.handle;

                obj.Call<int>("size");
                adFunctionScript.lgExpressAdObj = obj.Call<AndroidJavaObject>("get", 0);
            }
        }

        private sealed class ExpressAdInteractionCallback : ILGExpressAdInteractionListener
        {
            /// <summary>
            /// Script on which a successful render records the height and the ad.
            /// </summary>
            private AdFunctionScript adFunctionScript;
            public ExpressAdInteractionCallback(AdFunctionScript adFunctionScript)
            {
                this.adFunctionScript = adFunctionScript;
            }

            /**
             * 模板广告 -- 渲染成功
             *
             * @param ad
             * @param width
             * @param height
             */
            public void OnAdViewRenderSucc(LGExpressAd ad, float width, float height)
            {
                Debug.Log("example express ViewRenderSuccess index : " + ad.index);
                // Overwrites any earlier height and ad; the width is not kept.
                adFunctionScript.lgExpressAdHeight = height;
                adFunctionScript.lgExpressAd = ad;
            }

            /**
             * 模板广告 -- 渲染失败
             *
             * @param ad
             * @param code
             * @param message
             */
            public void OnAdViewRenderError(LGExpressAd ad, int code, string message)
            {
                // A render failure only logs and toasts the code and message; no script field
                // changes.
                string str = string.Format("ViewRender error:{0}:{1}", code, message);
                Debug.Log(str);
                ToastManager.Instance.ShowToast(str);
            }

            public void OnAdShow(LGExpressAd ad)
            {
                Debug.Log("example express show");
                ToastManager.Instance.ShowToast("example express show");
            }

            public void OnAdClicked(LGExpressAd ad)
            {
                Debug.Log("example express clicked");
                ToastManager.Instance.ShowToast("example express clicked");
            }
        }
        //模板 广告----------------------End-------------

        private sealed class LGAppDownloadCallback : ILGAppDownloadCallback
        {

            /// <summary>
            /// Download-state callbacks: idle only logs, and every other state logs and toasts a
            /// fixed message. Byte counts, file name and app name are not read.
            /// </summary>
            public void OnIdle()
            {
                Debug.Log("OnIdle");
            }

            public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
            {
                Debug.Log("下载中，点击下载区域暂停");
                ToastManager.Instance.ShowToast("下载中，点击下载区域暂停");
            }

            public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
            {
                Debug.Log("下载暂停，点击下载区域继续");
                ToastManager.Instance.ShowToast("下载暂停，点击下载区域继续");
            }

            public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
            {
                Debug.LogError("下载失败，点击下载区域重新下载");
                ToastManager.Instance.ShowToast("下载失败，点击下载区域重新下载");
            }

            public void OnDownloadFinished(long totalBytes, string fileName, string appName)
            {
                Debug.Log("下载完成，点击下载区域重新下载");
                ToastManager.Instance.ShowToast("下载完成，点击下载区域重新下载");
            }

            public void OnInstalled(string fileName, string appName)
            {
                Debug.Log("安装完成，点击下载区域打开");
                ToastManager.Instance.ShowToast("安装完成，点击下载区域打开");
            }

        }
    }
}
