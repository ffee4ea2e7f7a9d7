/*
 * Share result that adds the edited video path and a stay-in-app flag, both read from Java fields.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAIVideoEditorShareResult : LGSDKBaseResult
    {
        public string AiEditedVideoPath { get; set; }

        public bool StayInDouYin { get; set; }

        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            // A null input returns before the base parse, so every property, including Errno and
            // ErrMsg, keeps its default.
            if (null == androidJavaObject)
            {
                return;
            }
            base.ParseAndroidObj(androidJavaObject);
            AiEditedVideoPath = androidJavaObject.Get<string>("aiEditedVideoPath");
            StayInDouYin = androidJavaObject.Get<bool>("stayInDouYin");
        }
    }
}
