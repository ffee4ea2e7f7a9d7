/*
 * Opens the user feedback screen through a runnable on the Android UI thread. Screen.orientation
 * is read before that runnable is built, so the callback can restore the orientation when feedback
 * closes.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class AndroidFeedbackService : AbsFeedbackService
    {
	    public override void OpenUserFeedback()
	    {
            var orientation = Screen.orientation;
            var runnable = new AndroidJavaRunnable(() =>
            {
                Android_FeedbackCallback callback = new Android_FeedbackCallback("com.ss.union.login.sdk.callback.LGUserFeedbackCallback", orientation);
                AndroidObjectFactory.LGSDK.CallStatic("openUserFeedback", AndroidObjectFactory.GetActivity(), callback);
            });
            AndroidObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }
    }
}
