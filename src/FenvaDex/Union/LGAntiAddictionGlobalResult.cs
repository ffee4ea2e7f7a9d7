/*
 * Anti-addiction result that carries the error fields plus ExitApp and CanPlayTime, read from the
 * Java fields exitApp and canPlayTime.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAntiAddictionGlobalResult : LGSDKBaseResult
    {
        public static int CODE_TEENAGER_ONLINE_TIME_LIMITED = -5001;
        public static int CODE_TEENAGER_22_TO_8_POINT_LIMITED = -5002;
        public static int CODE_GUEST_CREATE_FAIL = -5003;
        public static int CODE_GUEST_ONLINE_TIME_LIMITED = -5004;
        public static int CODE_ANTI_PRE_REMINDER = -5005;

        public bool ExitApp { get; set; }

        public int CanPlayTime { get; set; }

        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            // This method hides the base one rather than overriding it, so a call through an
            // LGSDKBaseResult reference fills only Errno and ErrMsg.
            base.ParseAndroidObj(androidJavaObject);
            if (null == androidJavaObject)
            {
                return;
            }
            ExitApp = androidJavaObject.Get<bool>("exitApp");
            CanPlayTime = androidJavaObject.Get<int>("canPlayTime");
        }
    }
}
