/*
 * Turns push notifications from the Java push service into static C# events on the base class. The
 * constructor fetches the Java service, and InitAndroidCallbackFinish registers the click and
 * arrival listeners, so it must run before those events can fire. Each listener copies the Java
 * arguments into an entity and posts the event call through UnityDispatcher.PostTask instead of
 * calling it inside the Java callback. The other overrides forward to Java methods with the
 * current activity, and two of them call the base version first.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class AndroidPushService : AbsPushService
    {
        private AndroidJavaObject PushServiceJavaObject;

        public AndroidPushService()
        {
            PushServiceJavaObject =
                AndroidObjectFactory.LGSDK.CallStatic<AndroidJavaObject>("getPushService");
        } 
        public override void InitAndroidCallbackFinish()
        {
            base.InitAndroidCallbackFinish(); 
            // The interface name strings given to each proxy must match the Java listener types
            // that these setter methods expect.
            PushServiceJavaObject.Call("setOnPushClickListener", new OnNotificationClickListener("com.ss.union.sdk.push.callback.OnNotificationClickListener"));
            PushServiceJavaObject.Call("setOnPushArriveListener", new OnPushMessageArriveListener("com.ss.union.sdk.push.callback.OnPushMessageArriveListener"));
        }

        public override bool Android_NotificationPermissionEnable()
        {
            // Returns the Java boolean as it comes back; no base implementation is called.
            return  PushServiceJavaObject.Call<bool>(
                "notificationPermissionEnable",
                AndroidObjectFactory.GetActivity());
        }

        public override void SetRedBadgeNumber(int badgeNumber)
        { 
            PushServiceJavaObject.Call(
                "setRedBadgeNumber",
                AndroidObjectFactory.GetActivity(), badgeNumber);
        }

        public override void Android_EnableRedBadgeWithDefaultStrategy(bool enable)
        {
            base.Android_EnableRedBadgeWithDefaultStrategy(enable);
            PushServiceJavaObject.Call(
                "enableRedBadgeWithDefaultStrategy",
                AndroidObjectFactory.GetActivity(), enable);
        }
        public override void Android_StartLaunchActivity()
        {
            base.Android_StartLaunchActivity();
            PushServiceJavaObject.Call(
                "startLaunchActivity",
                AndroidObjectFactory.GetActivity());
        }

        /// <summary>
        /// The listeners hold no state. They read the base class's static events directly, which is
        /// why a nested class can reach them.
        /// </summary>
        private sealed class OnNotificationClickListener : AndroidJavaProxy
        {
             
            public OnNotificationClickListener(string javaInterface) : base(javaInterface)
            {
            }

            public void onNotificationClick(AndroidJavaObject context, int from , string title, string text, string imgUrl, AndroidJavaObject uri, long msgId)
            {
                // The event is checked here so no entity is built when nothing is subscribed. It
                // is checked again inside the task, because subscribers can change before the task
                // runs.
                if (Android_Notification_Click_Callback != null)
                {
                    NotifyClickCallbackEntity entity = new NotifyClickCallbackEntity();
                    entity.context = context;
                    entity.from = from;
                    entity.title = title;
                    entity.text = text;
                    entity.imgUrl = imgUrl;
                    // uri stays a Java object reference, while the arrival listener receives
                    // openUrl as a string.
                    entity.uri = uri;
                    entity.msgId = msgId;
                    UnityDispatcher.PostTask(() =>
                    {
                        // Copying the event to a local first makes the null check and the call use
                        // the same delegate.
                        var clickCallback = Android_Notification_Click_Callback;
                        if (clickCallback != null)
                        {
                            clickCallback(entity);
                        }
                    });
                }

            }
        }
        private sealed class OnPushMessageArriveListener : AndroidJavaProxy
        {
            public OnPushMessageArriveListener(string javaInterface) : base(javaInterface)
            {
            }

            public void onPushArrive(AndroidJavaObject context, int from , string title, string text, string imgUrl, string openUrl, long msgId)
            {
                if (Android_Push_Message_Arrive_Callback != null)
                {
                    PushArriveCallbackEntity entity = new PushArriveCallbackEntity();
                    entity.context = context;
                    entity.from = from;
                    entity.title = title;
                    entity.text = text;
                    entity.imgUrl = imgUrl;
                    entity.openUrl = openUrl;
                    entity.msgId = msgId;
                    UnityDispatcher.PostTask(() => {
                        // Same local copy and check as in the click listener, done when the posted
                        // task runs.
                        var arriveCallback = Android_Push_Message_Arrive_Callback;
                        if (arriveCallback != null)
                        {
                            arriveCallback(entity);
                        }
                    });
                }

            }
        }

    }
}
