/*
 * Full-screen video ad config. It creates the Java DTO, logs it, and sets its context to the
 * current activity so the inherited setters have an object to write to.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO
    {
        public const int DEFAULT_EXPECTED_IMAGE_WIDTH = 1080;
        public const int DEFAULT_EXPECTED_IMAGE_HEIGHT = 1920;

        public LGFullScreenVideoAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGFullScreenVideoAdDTO");
            Debug.Log("LGFullScreenVideoAdDTO"+ JavaObject);
            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }
    }
}
