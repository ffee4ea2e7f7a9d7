/*
 * Native banner ad config. It creates the Java DTO and sets its context to the current activity,
 * which lets the inherited LGBaseConfigAdDTO setters take effect.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGNativeBannerAdDTO : LGBaseConfigAdDTO
    {
        public LGNativeBannerAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGNativeBannerAdDTO");
            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }
    }
}
