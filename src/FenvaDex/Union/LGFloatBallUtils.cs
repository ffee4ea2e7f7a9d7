/*
 * Drives a Java floating-ball and ad-volume feature by calling static methods on a single Java
 * class. The reward-volume, exit and ball-creation calls are each wrapped in an
 * AndroidJavaRunnable and posted with runOnUiThread on the cached Unity activity. As a result the
 * Java work runs on the Android UI thread, and the C# method returns before that work happens. The
 * reward proxy relays the Java reward event to the C# callback through UnityDispatcher.PostTask.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGFloatBallUtils 
    {
        /// <summary>
        /// Filled on the first GetActivity call from UnityPlayer.currentActivity and then reused by
        /// every later call without being read again.
        /// </summary>
        private static AndroidJavaObject activity;
        /// <summary>
        /// Resolved when this type is first used, so every static call shares one Java class
        /// handle.
        /// </summary>
        private static readonly AndroidJavaClass Instance = new AndroidJavaClass("com.ss.union.vapp.LGFloatBallUtils");
        public static AndroidJavaObject GetActivity()
        {
            if (activity == null)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Debug.Log("unityPlayer:" + jc);
                activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("unityPlayer activity:" + activity);
            }
            return activity;
        }
        public static AndroidJavaObject GetApplicationContext(AndroidJavaObject activity)
        {
            return activity.Call<AndroidJavaObject>("getApplicationContext");
        }

        public static void TryShowAdVolumeInRewardVideoScene(ILGAdVolumeRewardCallBack callBack)
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                // GetActivity runs again inside the runnable on the UI thread; because of the
                // cache, it returns the same object used to post the runnable.
                Instance.CallStatic("tryShowAdVolumeInRewardVideoScene", GetActivity(), new LGAdVolumeRewardCallBack(callBack));
            });

            GetActivity().Call("runOnUiThread", runnable);
           
        }

        public static void ExitAdVolumeMode()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                Instance.CallStatic("exitAdVolumeMode");
            });
            GetActivity().Call("runOnUiThread", runnable);
            
        }
        public static void CreateBall()
        {

            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                // The object returned by createBall is discarded.
                Instance.CallStatic<AndroidJavaObject>("createBall", GetActivity());
            });
            GetActivity().Call("runOnUiThread", runnable);
            
            
        }
       
        public static void CreateBall(int x, int y)
        {

           AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                // Same as the parameterless overload, but x and y are passed to Java as ints.
                Instance.CallStatic<AndroidJavaObject>("createBall", GetActivity(), x, y);
            });
            GetActivity().Call("runOnUiThread", runnable);
            
            
            
        }

        

        private sealed class LGAdVolumeRewardCallBack : AndroidJavaProxy
        {
            readonly ILGAdVolumeRewardCallBack callback;

            public LGAdVolumeRewardCallBack(ILGAdVolumeRewardCallBack adVolumeRewardCallBack) : base("com.ss.union.sdk.ad.callback.LGAdVolumeRewardCallBack")
            {
                this.callback = adVolumeRewardCallBack;
            }

            public void onReward()
            {
                // With a null callback, reward events are ignored instead of queuing a call on a
                // null reference.
                if (callback == null)
                {
                    return;
                }
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnReward();
                });
            }
        }
    }
}
