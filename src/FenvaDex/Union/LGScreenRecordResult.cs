/*
 * Screen recording result that adds RecordFilePath, read from the Java field recordFilePath after
 * the base error fields; a null input skips both.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGScreenRecordResult : LGSDKBaseResult
    {

        public string RecordFilePath { get; set; }

        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            base.ParseAndroidObj(androidJavaObject);
            if (null == androidJavaObject)
            {
                return;
            }
            RecordFilePath = androidJavaObject.Get<string>("recordFilePath");
        }
    }
}
