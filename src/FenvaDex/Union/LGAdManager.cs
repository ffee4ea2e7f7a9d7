/*
 * Bridges C# ad requests to two Java objects. adManagerObj, handed in by the caller, loads splash,
 * express and native ads and can show the exit install dialog. nativeAdManager, fetched from a
 * static Java getter at construction, shows and destroys express feed ads, so a full express cycle
 * needs both objects to be valid. Most calls pass the current activity from
 * LightGameSDK.GetActivity and a proxy that wraps the caller's C# listener. The nested
 * AndroidJavaProxy classes receive Java callbacks by method name and relay them to those listeners
 * through UnityDispatcher.PostTask.
 */
using System;
using UnityEngine;


namespace FenvaDex.Union
{
    public class LGAdManager
    {
        /// <summary>
        /// Java manager given to the constructor; the load and show methods that use it return
        /// silently when it is null, so no listener callback ever fires in that case.
        /// </summary>
        private AndroidJavaObject adManagerObj;
        
        /// <summary>
        /// Resolved once in the constructor; express-ad show and destroy go through this object,
        /// never through adManagerObj.
        /// </summary>
        protected readonly AndroidJavaObject nativeAdManager;
         
        
        /// <summary>
        /// Internal, so only SDK code creates managers; the static getNativeAdManager lookup runs
        /// here, so the Java NativeAdManager class must be loadable whenever this object is built.
        /// </summary>
        internal LGAdManager(AndroidJavaObject javaObject)
        {
            adManagerObj = javaObject;
            var nativeAd = new AndroidJavaClass("com.fenvadex.android.NativeAdManager");
            var manager = nativeAd.CallStatic<AndroidJavaObject>("getNativeAdManager");
            this.nativeAdManager = manager;  
        }
     
        
        /// <summary>
        /// Takes the Java object behind an already loaded LGSplashAd; splashAd must be non-null
        /// because getCurrentAndroidObject is called on it without a check.
        /// </summary>
        public void ShowSplashAd (LGSplashAd splashAd,ILGSplashAdInteractionListener listener) {
            if (adManagerObj == null) return;
            adManagerObj.Call ("showSplashAd",LightGameSDK.GetActivity (), splashAd.getCurrentAndroidObject(), new SplashAdIntercactionCallback (listener));
        }
        
        
        /// <summary>
        /// Outcomes come back through StrategySplashAdCallback as a loaded splash, an error, or a
        /// strategy trigger with its code and message.
        /// </summary>
        public void loadStrategySplashAd (AdSlot adSlotExpress, ILGStrategySplashAdListener listener) {
            if (adManagerObj == null) return;
            adManagerObj.Call ("loadStrategySplashAd",LightGameSDK.GetActivity (), adSlotExpress.getCurrentAndroidObject(),5000,new StrategySplashAdCallback (listener));
        }
        
        /// <summary>
        /// expressAd is the raw Java ad, such as the object behind LGExpressAd.handle, and x and y
        /// are forwarded unchanged; interaction and dislike events return through two separate
        /// proxies.
        /// </summary>
        public void showExpressAd (AndroidJavaObject expressAd, int x, int y, ILGExpressAdInteractionListener listener,ILGDislikeInteractionCallback dislikeInteractionCallback)
        {
            if(nativeAdManager == null) return;
            Debug.Log("showExpressAd ----"+expressAd);
            nativeAdManager.Call("showExpressFeedAd",LightGameSDK.GetActivity(),expressAd,x,y,new ExpressAdInteractionCallback(listener),new DisLikeCallback(dislikeInteractionCallback));
        } 
        /// <summary>
        /// On success the listener receives an LGExpressAd wrapping the Java result, built in
        /// ExpressAdCallback before the call is queued.
        /// </summary>
        public void loadExpressAd (AdSlot adSlotExpress, ILGExpressAdListener listener) {
            if (adManagerObj == null) return;
            adManagerObj.Call ("loadNativeExpressAd",LightGameSDK.GetActivity () , adSlotExpress.getCurrentAndroidObject(),new ExpressAdCallback(listener));
        }

        /// <summary>
        /// Unlike the other load calls, no activity is passed here, only the DTO's Java object and
        /// the proxy.
        /// </summary>
        public void LoadNativeAd(LGNativeBannerAdDTO bannerAdDTO, ILGNativeBannerAdCallback callback)
        {
            if (adManagerObj == null) return;
            adManagerObj.Call("loadNativeAd", bannerAdDTO.JavaObject, new NativeBannerAdCallback(callback));
        }

        /// <summary>
        /// Returns the Java bool synchronously; onExitInstall runs later, and only if the Java side
        /// calls onExitInstall on the listener. adManagerObj must be non-null for this call.
        /// </summary>
        public bool TryShowInstallDialogWhenExit(Action onExitInstall)
        {
            var result = adManagerObj.Call<bool>("tryShowInstallDialogWhenExit", LightGameSDK.GetActivity(), new ExitInstallListener(onExitInstall));
            return result;
        }



        /// <summary>
        /// Does nothing when either the manager or the ad is null; the Java method name must stay
        /// spelled exactly as in this string, or the lookup fails.
        /// </summary>
        public void DestoryExpressAd(AndroidJavaObject expressAd) {
            if(nativeAdManager == null || expressAd == null) return;
            nativeAdManager.Call("destoryExpressAd",expressAd);
        }
        #region CallBack 

        /// <summary>
        /// Implements the Java dislike interface; Unity routes each Java call to the C# method with
        /// the same name, so onSelected and onCancel must keep this exact spelling.
        /// </summary>
        private sealed class DisLikeCallback : AndroidJavaProxy {
            private ILGDislikeInteractionCallback dislikeInteractionCallback;
            public DisLikeCallback(ILGDislikeInteractionCallback lGDislike):base("com.fenvadex.sdk.openadsdk.TTAdDislike$DislikeInteractionCallback") 
            {
                this.dislikeInteractionCallback = lGDislike;
            }
            
            /// <summary>
            /// The log line runs immediately inside the proxy call, while the listener call is only
            /// queued.
            /// </summary>
            private void onSelected(int position,string value) {
                Debug.Log("DisLikeCallback -->onSelected position -" + position + " value---"+value);
                UnityDispatcher.PostTask(() => {
                    dislikeInteractionCallback.OnSelected(position,value);
                });
            }
            private void onCancel() {
                UnityDispatcher.PostTask(() => {
                    dislikeInteractionCallback.OnCancel();
                });
            }
        }  
        
        /// <summary>
        /// Every event passes null to the listener in place of the Java view and drops the int
        /// type, so listeners receive only sizes, codes and messages.
        /// </summary>
        private sealed class ExpressAdInteractionCallback : AndroidJavaProxy {
            
            private ILGExpressAdInteractionListener listener;
            public ExpressAdInteractionCallback (ILGExpressAdInteractionListener callback) : base ("com.fenvadex.sdk.openadsdk.TTNativeExpressAd$ExpressAdInteractionListener") {
                listener = callback;
            }
            
              private void onAdClicked (AndroidJavaObject view, int type) {
                UnityDispatcher.PostTask (() => {
                    listener.OnAdClicked(null);
                });
              }
                     private void onAdShow (AndroidJavaObject view, int type) {
                UnityDispatcher.PostTask(() => {
                    listener.OnAdShow (null);
                });
              }
              
              /// <summary>
              /// Java supplies msg before code, but the listener takes code before msg, so the two
              /// are reordered here.
              /// </summary>
              private void onRenderFail (AndroidJavaObject view, String  msg, int  code) {
                UnityDispatcher.PostTask(() => {
                    listener.OnAdViewRenderError(null,code,msg);
                });
              }
              
              private void onRenderSuccess (AndroidJavaObject view, float width,float height) {
                  Debug.Log("onRenderSuccess ");
                UnityDispatcher.PostTask (() => {
                    listener.OnAdViewRenderSucc(null,width,height);
                });
              }
            
        }
        
        
        /// <summary>
        /// Result proxy used by loadExpressAd: it forwards errors with their code and message, and
        /// forwards loads as an LGExpressAd.
        /// </summary>
        private sealed class ExpressAdCallback : AndroidJavaProxy {
            private readonly ILGExpressAdListener callback;

            public ExpressAdCallback (ILGExpressAdListener listener) : base ("com.fenvadex.sdk.openadsdk.TTAdNative$NativeExpressAdListener") {
                callback = listener;
            }
            private void onError (int code, string message) {
                UnityDispatcher.PostTask (() => {
                    callback.OnError (code, message);
                });
            }
            
            void onNativeExpressAdLoad (AndroidJavaObject ads) {
                // The wrapper is created before queuing, so the queued lambda captures a finished
                // LGExpressAd and not the raw Java object.
                LGExpressAd expressAds =  new LGExpressAd(ads);
                UnityDispatcher.PostTask(() => {
                    callback.OnExpressAdLoad(expressAds);
                });
            }
        }
        
        
       
        

        
           /// <summary>
           /// Unlike the express interaction proxy, this one forwards the Java int type to the
           /// listener and drops only the view.
           /// </summary>
           private sealed class SplashAdIntercactionCallback : AndroidJavaProxy {
                private readonly ILGSplashAdInteractionListener callback;

                public SplashAdIntercactionCallback (ILGSplashAdInteractionListener listener) : base ("com.fenvadex.sdk.openadsdk.TTSplashAd$AdInteractionListener") {
                    callback = listener;
                }
                private void onAdClicked (AndroidJavaObject view, int type) {
                    UnityDispatcher.PostTask (() => {
                        callback.OnAdClicked(type);
                    });
                }
                private void onAdShow (AndroidJavaObject view, int type) {
                    UnityDispatcher.PostTask (() => {
                        callback.OnAdShow(type);
                    });
                }
                private void onAdSkip () {
                    UnityDispatcher.PostTask (() => {
                        callback.OnAdSkip();
                    });
                }
                private void onAdTimeOver () {
                    UnityDispatcher.PostTask (() => {
                        callback.OnAdTimeOver();
                    });
                }
            }

            
             /// <summary>
             /// Wraps a loaded Java splash ad in an LGSplashAd, the type that ShowSplashAd later
             /// accepts and unwraps through getCurrentAndroidObject.
             /// </summary>
             private sealed class SplashAdCallback : AndroidJavaProxy {
                private readonly ILGSplashAdListener callback;

                public SplashAdCallback (ILGSplashAdListener callback) : base ("com.fenvadex.sdk.openadsdk.TTAdNative$SplashAdListener") {
                    this.callback = callback;
                }
                public void onError (int code, string message) {
                    UnityDispatcher.PostTask(() => {
                        callback.OnError (code, message);
                    });
                }
                public void onSplashAdLoad (AndroidJavaObject splashAd) {
                    LGSplashAd splash = new LGSplashAd(splashAd);
                    UnityDispatcher.PostTask (() => {
                        callback.OnSplashAdLoad (splash);
                    });
                }
            }

            /// <summary>
            /// Proxy passed by loadStrategySplashAd; besides load and error, it forwards the code
            /// and message from triggerSplashStrategy to OnTriggerSplashStrategy.
            /// </summary>
            private sealed class StrategySplashAdCallback : AndroidJavaProxy {
                private readonly ILGStrategySplashAdListener callback;

                public StrategySplashAdCallback (ILGStrategySplashAdListener callback) : base ("com.ss.union.sdk.ad.callback.LGStrategySplashAdListener") {
                    this.callback = callback;
                }
                public void onError (int code, string message) {
                    UnityDispatcher.PostTask(() => {
                        callback.OnError (code, message);
                    });
                }
                
                public void onSplashAdLoad (AndroidJavaObject splashAd) {
                    LGSplashAd splash = new LGSplashAd(splashAd);
                    UnityDispatcher.PostTask (() => {
                        callback.OnSplashAdLoad (splash);
                    });
                }
                
                public void onTimeout () {
                    
                }
                public void triggerSplashStrategy(int code, string message)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        callback.OnTriggerSplashStrategy(code, message);
                    });
                }
            }
            
              /// <summary>
              /// Result proxy for LoadNativeAd; it converts the Java list of ads into C# wrappers
              /// before notifying the callback.
              /// </summary>
              private sealed class NativeBannerAdCallback : AndroidJavaProxy
              {
                  private readonly ILGNativeBannerAdCallback callback;

                  public NativeBannerAdCallback(ILGNativeBannerAdCallback callback) : base("com.ss.union.sdk.ad.LGAdManager$NativeAdListener")
                  {
                      this.callback = callback;
                  }

                  public void onError(int code, string message)
                  {
                      UnityDispatcher.PostTask(() => { callback.OnError(code, message); });
                  }

                  /// <summary>
                  /// Reads the Java List through size and get and wraps every element, but only the
                  /// first wrapper reaches the listener, along with the raw Java list. Example: a
                  /// list of 3 ads fills results[0..2] and passes results[0]; an empty list passes
                  /// null.
                  /// </summary>
                  public void onNativeAdLoad(AndroidJavaObject list)
                  {
                      int size = list.Call<int>("size");
                      var results = new LGNativeAd[size];
                      for (var i = 0; i < size; i++)
                      {
                          results[i] = new LGNativeAd(list.Call<AndroidJavaObject>("get", i));
                      }

                      UnityDispatcher.PostTask(() => { callback.OnNativeAdLoad(list, size > 0 ? results[0] : null); });
                  }
              }

        /// <summary>
        /// Hands the caller's Action straight to PostTask, with no wrapping lambda, when the Java
        /// side reports onExitInstall.
        /// </summary>
        private sealed class ExitInstallListener : AndroidJavaProxy
        {
            private readonly Action callback;

            public ExitInstallListener(Action callback) : base("com.ss.union.sdk.ad.callback.LGExitInstallCallback")
            {
                this.callback = callback;
            }
            
            public void onExitInstall()
            {
                UnityDispatcher.PostTask(callback);
            }
        }
        #endregion
    }
        
        
       
}
