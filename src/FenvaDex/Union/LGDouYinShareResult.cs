/*
 * Share result that adds StayInDouYin, read from the Java field stayInDouYin after the base error
 * fields; a null input skips both.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGDouYinShareResult : LGSDKBaseResult
    {

        public bool StayInDouYin { get; set; }

        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            base.ParseAndroidObj(androidJavaObject);
            if (null == androidJavaObject)
            {
                return;
            }
            StayInDouYin = androidJavaObject.Get<bool>("stayInDouYin");
        }
    }
}
