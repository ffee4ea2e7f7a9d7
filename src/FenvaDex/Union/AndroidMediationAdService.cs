/*
 * Bridges mediation ad loading and playback between C# and the Android SDK over JNI.
 * AndroidMediationAdService turns a C# DTO into a Java DTO through
 * CSharpParamsToAndroidJavaObjectHelper, then calls the Java service with the current activity and
 * a load-listener proxy. When Java reports a load or cache, the listener wraps the returned Java
 * ad in a C# ad object, which registers its own interaction proxy at once. Every Java callback is
 * forwarded through UnityDispatcher.PostTask to static Action fields on the abstract base classes,
 * so all ad instances share one set of handlers and no ad identity is passed.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android implementation that holds one Java mediation service object, fetched in the
    /// constructor and reused for every load.
    /// </summary>
    public class AndroidMediationAdService : AbsMediationAdService
    {
        /// <summary>
        /// Java service returned by LGSDK.getMediationAdService; both load methods call through it.
        /// </summary>
        AndroidJavaObject _mediationService;

        /// <summary>
        /// Needs the Android JNI environment, because it calls the static Java getter when the
        /// object is constructed.
        /// </summary>
        public AndroidMediationAdService()
        {
            _mediationService = AndroidObjectFactory.LGSDK.CallStatic<AndroidJavaObject>("getMediationAdService");
        }

        /// <summary>
        /// Starts an asynchronous reward ad load that returns nothing; the outcome arrives later
        /// through the proxy's onError, onRewardVideoAdLoad or onRewardVideoCached.
        /// </summary>
        public override void LoadRewardVideoAd(LGMediationRewardVideoAdDTO mediationRewardVideoAdDto)
        {
            // The Java service takes its own DTO type, so the C# DTO is copied field by field into
            // a new Java object first.
            AndroidJavaObject parmeter_mediationRewardVideoAdDTO =
              CSharpParamsToAndroidJavaObjectHelper.MediationRewardVideoAdDTO(mediationRewardVideoAdDto);
            // A new listener proxy is made per load, but it raises the shared static callbacks, so
            // a handler cannot tell concurrent loads apart.
            Android_MediationRewardVideoAdLoadCallback interface_MediationRewardVideoAdLoad =
                new Android_MediationRewardVideoAdLoadCallback(
                    AndroidObjectFactory.Interface_MediationRewardVideoAdLoadListener);
            // Arguments are passed in the Java method's order: activity, DTO, listener.
            _mediationService.Call("loadRewardVideoAd", AndroidObjectFactory.GetActivity(),
                parmeter_mediationRewardVideoAdDTO, interface_MediationRewardVideoAdLoad);
        }

        /// <summary>
        /// Same flow as LoadRewardVideoAd, but results arrive through the full-screen listener
        /// methods onError, onFullVideoAdLoad and onFullVideoCached.
        /// </summary>
        public override void LoadFullScreenVideoAd(LGMediationFullScreenVideoAdDTO mediationFullScreenVideoAdDto)
        {

            AndroidJavaObject parmeter_mediationFullScreenVideoAddto =
               CSharpParamsToAndroidJavaObjectHelper.MediationFullScreenVideoAdDTO(mediationFullScreenVideoAdDto);
            Android_MediationFullScreenVideoAdLoadCallback interface_MediationFullScreenVideoAdLoad =
               new Android_MediationFullScreenVideoAdLoadCallback(
                   AndroidObjectFactory.Interface_MediationFullScreenVideoAdLoadListener);
            _mediationService.Call("loadFullScreenVideoAd", AndroidObjectFactory.GetActivity(),
                parmeter_mediationFullScreenVideoAddto, interface_MediationFullScreenVideoAdLoad);
        }
    }

    /// <summary>
    /// Copies C# DTO fields onto new Java DTO instances by Java field name. A name that does not
    /// match the Java class fails only at runtime, not at compile time.
    /// </summary>
    public static class CSharpParamsToAndroidJavaObjectHelper
    {
        /// <summary>
        /// Full-screen DTOs add no fields of their own, so copying the base config is the whole
        /// conversion.
        /// </summary>
        public static AndroidJavaObject MediationFullScreenVideoAdDTO(LGMediationFullScreenVideoAdDTO cSharpFullScreenVideoAdDto)
        {
            AndroidJavaObject parmeter_mediationFullScreenVideoAddto = CreateAndSetBaseAndroidJavaObject(AndroidObjectFactory.Object_MediationAd_FullScreenVideoDTO, cSharpFullScreenVideoAdDto);
            return parmeter_mediationFullScreenVideoAddto;
        }

        /// <summary>
        /// Copies the base config first, then sets the reward-specific userID, rewardName,
        /// rewardAmount and mediaExtra fields, each by its Java field name.
        /// </summary>
        public static AndroidJavaObject MediationRewardVideoAdDTO(LGMediationRewardVideoAdDTO cSharpRewardVideoAdDto)
        {
            AndroidJavaObject parmeter_mediationRewardVideoAdDTO = CreateAndSetBaseAndroidJavaObject(AndroidObjectFactory.Object_MediationAd_RewardVideoAdDTO, cSharpRewardVideoAdDto);
            parmeter_mediationRewardVideoAdDTO.Set("userID", cSharpRewardVideoAdDto.userID);
            parmeter_mediationRewardVideoAdDTO.Set("rewardName", cSharpRewardVideoAdDto.rewardName);
            parmeter_mediationRewardVideoAdDTO.Set("rewardAmount", cSharpRewardVideoAdDto.rewardAmount);
            parmeter_mediationRewardVideoAdDTO.Set("mediaExtra", cSharpRewardVideoAdDto.mediaExtra);
            return parmeter_mediationRewardVideoAdDTO;

        }

        /// <summary>
        /// Builds the Java object from its class name with the no-argument constructor, then sets
        /// the shared config fields. codeID comes from codeId, which returns android_AdId, so
        /// ios_AdId is never sent. expectedImageSize must be non-null because its Width and Height
        /// are read; the full-screen DTO constructor sets it to 1080 by 1920.
        /// </summary>
        static AndroidJavaObject CreateAndSetBaseAndroidJavaObject(string className, LGMediationBaseConfigAdDTO baseConfigAdDto)
        {
            AndroidJavaObject parmeter_mediationRewardVideoAdDTO = new AndroidJavaObject(className);
            parmeter_mediationRewardVideoAdDTO.Set("context", AndroidObjectFactory.GetActivity());
            parmeter_mediationRewardVideoAdDTO.Set("codeID", baseConfigAdDto.codeId);

            // The nested Java size type is built with a two-int constructor, width first and then
            // height.
            AndroidJavaObject expectedImageSizeJavaObject = new AndroidJavaObject(AndroidObjectFactory.Object_MediationAd_ImageSizeDTO, baseConfigAdDto.expectedImageSize.Width, baseConfigAdDto.expectedImageSize.Height);
            parmeter_mediationRewardVideoAdDTO.Set("expectedImageSize", expectedImageSizeJavaObject);
            parmeter_mediationRewardVideoAdDTO.Set("supDeepLink", baseConfigAdDto.supDeepLink);
            parmeter_mediationRewardVideoAdDTO.Set("requestAdCount", baseConfigAdDto.requestAdCount);
            parmeter_mediationRewardVideoAdDTO.Set("videoPlayOrientation", baseConfigAdDto.videoPlayOrientation);
            // Express mode is not set as a field but switched on by a Java method call. When
            // isExpressAd is false nothing is called and the Java default stays.
            if (baseConfigAdDto.isExpressAd)
            {
                parmeter_mediationRewardVideoAdDTO.Call("setCurrentIsExpressAd");
            }
            return parmeter_mediationRewardVideoAdDTO;
        }
    }

    /// <summary>
    /// Wraps a loaded Java full-screen ad. Creating the wrapper registers the interaction callback,
    /// so events can fire as soon as the wrapper exists, even before showFullScreenVideoAd is
    /// called.
    /// </summary>
    public class Android_MediationFullScreenVideoAd : AbsMediationFullScreenVideoAd
    {
        AndroidJavaObject _androidFullScreenVideoAdObject;
        public Android_MediationFullScreenVideoAd(AndroidJavaObject androidFullScreenVideoAdObject)
        {
            _androidFullScreenVideoAdObject = androidFullScreenVideoAdObject;

            // Registering in the constructor means no wrapper can exist without its interaction
            // proxy.
            InitDefaultMethod();
        }

        void InitDefaultMethod()
        {
            // Each wrapper creates its own proxy, yet every proxy raises the same static Actions
            // on AbsMediationFullScreenVideoAd.
            Android_MediationFullScreenVideoAdInteractionCallback interface_fullScreenVideoAdInteractionListener = new Android_MediationFullScreenVideoAdInteractionCallback(AndroidObjectFactory.Interface_MediationFullScreenVideoAd_InteractionCallback);
            _androidFullScreenVideoAdObject.Call("setInteractionCallback", interface_fullScreenVideoAdInteractionListener);
        }

        public override void showFullScreenVideoAd()
        {
            // Shows the ad on the activity cached by AndroidObjectFactory.
            _androidFullScreenVideoAdObject.Call("showFullScreenVideoAd", AndroidObjectFactory.GetActivity());
        }
    }

    /// <summary>
    /// Java calls this proxy's methods by name through the interaction interface named in
    /// AndroidObjectFactory, so each method name must match the Java interface exactly.
    /// </summary>
    public class Android_MediationFullScreenVideoAdInteractionCallback : AndroidJavaProxy
    {
        public Android_MediationFullScreenVideoAdInteractionCallback(string javaInterface) : base(javaInterface)
        {
        }
        /// <summary>
        /// Each method posts a task and checks the handler for null inside it. The handler assigned
        /// when the task runs is the one invoked, and if none is assigned the event is dropped.
        /// </summary>
        public void onFullVideoAdShow()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdShow_Interaction != null)
                {
                    AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdShow_Interaction();
                }
            });

        }

        public void onFullVideoAdClick()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdClick_Interaction != null)
                {
                    AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdClick_Interaction();
                }
            });

        }

        public void onFullVideoAdClosed()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdClosed_Interaction != null)
                {
                    AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdClosed_Interaction();
                }
            });

        }

        /// <summary>
        /// Android-only event, forwarded to the field with the Android_ prefix.
        /// </summary>
        public void onVideoComplete()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationFullScreenVideoAd.Android_MediationFullScreenVideoAd_OnVideoComplete_Interaction != null)
                {
                    AbsMediationFullScreenVideoAd.Android_MediationFullScreenVideoAd_OnVideoComplete_Interaction();
                }
            });

        }

        public void onVideoError()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnVideoError_Interaction != null)
                {
                    AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnVideoError_Interaction();
                }
            });
        }

        public void onSkippedVideo()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationFullScreenVideoAd.Android_MediationFullScreenVideoAd_OnSkippedVideo_Interaction != null)
                {
                    AbsMediationFullScreenVideoAd.Android_MediationFullScreenVideoAd_OnSkippedVideo_Interaction();
                }
            });

        }
    }

    /// <summary>
    /// Receives load results from Java. The load and cached callbacks each build a new wrapper, so
    /// an ad reported by both yields two separate C# objects, each registering its own interaction
    /// proxy.
    /// </summary>
    public class Android_MediationFullScreenVideoAdLoadCallback : AndroidJavaProxy
    {
        public Android_MediationFullScreenVideoAdLoadCallback(string javaInterface) : base(javaInterface)
        {
        }
        /// <summary>
        /// The code and message pass through unchanged to Mediation_FullScreenVideoAd_OnError.
        /// </summary>
        public void onError(int code, string message)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationAdService.Mediation_FullScreenVideoAd_OnError != null)
                {
                    AbsMediationAdService.Mediation_FullScreenVideoAd_OnError(code, message);
                }

            });
        }
        public void onFullVideoAdLoad(AndroidJavaObject ad)
        {
            // The wrapper is built before posting, inside the Java callback, so
            // setInteractionCallback runs right away; only the handler call is deferred.
            Android_MediationFullScreenVideoAd fullScreenVideoAd = new Android_MediationFullScreenVideoAd(ad);
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationAdService.Mediation_FullScreenVideoAd_OnFullScreenVideoAdLoad != null)
                {
                    AbsMediationAdService.Mediation_FullScreenVideoAd_OnFullScreenVideoAdLoad(fullScreenVideoAd);
                }

            });
        }
        public void onFullVideoCached(AndroidJavaObject ad)
        {
            Android_MediationFullScreenVideoAd fullScreenVideoAd = new Android_MediationFullScreenVideoAd(ad);
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationAdService.Mediation_FullScreenVideoAd_OnFullScreenVideoAdCached != null)
                {
                    AbsMediationAdService.Mediation_FullScreenVideoAd_OnFullScreenVideoAdCached(fullScreenVideoAd);
                }

            });
        }
    }

    /// <summary>
    /// Reward ad wrapper that mirrors Android_MediationFullScreenVideoAd: construction registers
    /// the interaction proxy, and show uses the cached activity.
    /// </summary>
    public class Android_MediationRewardVideoAd : AbsMediationRewardVideoAd
    {
        AndroidJavaObject _rewardVideoAd;
        public Android_MediationRewardVideoAd(AndroidJavaObject rewardVideoAd)
        {
            _rewardVideoAd = rewardVideoAd;
            InitDefaultMethod();
        }

        void InitDefaultMethod()
        {
            Android_MediationRewardVideoAdInteractionCallback interface_MediationRewardVideoAdInteractionCallback =
              new Android_MediationRewardVideoAdInteractionCallback(AndroidObjectFactory.Interface_MediationRewardVideoAd_InteractionCallback);
            _rewardVideoAd.Call("setInteractionCallback", interface_MediationRewardVideoAdInteractionCallback);
        }

        public override void showRewardVideoAd()
        {
            _rewardVideoAd.Call("showRewardVideoAd", AndroidObjectFactory.GetActivity());
        }
    }

    /// <summary>
    /// Forwards reward ad interaction events through UnityDispatcher.PostTask to the static Actions
    /// on AbsMediationRewardVideoAd, checking each handler for null inside the posted task.
    /// </summary>
    public class Android_MediationRewardVideoAdInteractionCallback : AndroidJavaProxy
    {
        public Android_MediationRewardVideoAdInteractionCallback(string javaInterface) : base(javaInterface)
        {
        }

        public void onRewardedAdShow()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdShow_Interaction != null)
                {
                    AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdShow_Interaction();
                }
            });
        }

        public void onRewardClick()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.MediationRewardAd_OnRewardClick_Interaction != null)
                {
                    AbsMediationRewardVideoAd.MediationRewardAd_OnRewardClick_Interaction();
                }
            });
        }

        public void onRewardedAdClosed()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdClosed_Interaction != null)
                {
                    AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdClosed_Interaction();
                }
            });
        }

        public void onVideoComplete()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.Android_MediationRewardAd_OnVideoComplete_Interaction != null)
                {
                    AbsMediationRewardVideoAd.Android_MediationRewardAd_OnVideoComplete_Interaction();
                }
            });
        }

        public void onVideoError()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.MediationRewardAd_OnVideoError_Interaction != null)
                {
                    AbsMediationRewardVideoAd.MediationRewardAd_OnVideoError_Interaction();
                }
            });
        }

        /// <summary>
        /// The only interaction event with arguments; the lambda captures the verify flag, amount
        /// and name and hands them over unchanged.
        /// </summary>
        public void onRewardVerify(bool rewardVerify, float rewardAmount, string rewardName)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.MediationRewardAd_OnRewardVerify_Interaction != null)
                {
                    AbsMediationRewardVideoAd.MediationRewardAd_OnRewardVerify_Interaction(rewardVerify, rewardAmount, rewardName);
                }
            });
        }

        /// <summary>
        /// Forwards to Android_MediationRewardAd_onSkippedVideo_Interaction, whose name spells "on"
        /// in lowercase, unlike the other fields.
        /// </summary>
        public void onSkippedVideo()
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationRewardVideoAd.Android_MediationRewardAd_onSkippedVideo_Interaction != null)
                {
                    AbsMediationRewardVideoAd.Android_MediationRewardAd_onSkippedVideo_Interaction();
                }
            });
        }
    }

    /// <summary>
    /// Reward load listener shaped like the full-screen one: errors forward the code and message,
    /// and load and cached each wrap the Java ad in a new Android_MediationRewardVideoAd.
    /// </summary>
    public class Android_MediationRewardVideoAdLoadCallback : AndroidJavaProxy
    {
        public Android_MediationRewardVideoAdLoadCallback(string javaInterface) : base(javaInterface)
        {
        }
        public void onError(int code, string message)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationAdService.Mediation_RewardVideoAd_OnError != null)
                {
                    AbsMediationAdService.Mediation_RewardVideoAd_OnError(code, message);
                }

            });
        }
        public void onRewardVideoAdLoad(AndroidJavaObject ad)
        {
            // Wrapping before PostTask registers the interaction proxy immediately; only the
            // handler call waits for the posted task.
            Android_MediationRewardVideoAd rewardVideoAd = new Android_MediationRewardVideoAd(ad);
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdLoad != null)
                {
                    AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdLoad(rewardVideoAd);
                }

            });
        }
        public void onRewardVideoCached(AndroidJavaObject ad)
        {
            Android_MediationRewardVideoAd rewardVideoAd = new Android_MediationRewardVideoAd(ad);
            UnityDispatcher.PostTask(() =>
            {
                if (AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdCached != null)
                {
                    AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdCached(rewardVideoAd);
                }
            });
        }
    }
}
