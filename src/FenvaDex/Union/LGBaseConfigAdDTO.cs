/*
 * Base class for ad configuration objects that wrap a Java DTO. Subclasses assign JavaObject in
 * their constructors, and each setter writes one Java field. Every setter returns without effect
 * while JavaObject is null.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGBaseConfigAdDTO
    {
        internal AndroidJavaObject JavaObject { get; set; }

        /// <summary>
        /// Values meant for SetVideoPlayOrientation. They equal the codes AdOrientation.ToAndroid
        /// returns: 1 for vertical and 2 for horizontal.
        /// </summary>
        public const int ORIENTATION_VERTICAL = 1;
        public const int ORIENTATION_HORIZONTAL = 2;

        public class ExpectedImageSize
        {
            public int Width { get; set; }
            public int Height { get;set; }

            public ExpectedImageSize(int width, int height)
            {
                this.Width = width;
                this.Height = height;
            }
        }

        public void SetCodeID(string codeID)
        {
            if (JavaObject != null)
                JavaObject.Set("codeID", codeID);
        }

        public void SetExpectedImageSize(LGBaseConfigAdDTO.ExpectedImageSize ImageSize)
        {
            if ((JavaObject == null) || (ImageSize == null)){
                return;
            }
            // Builds the nested Java ExpectedImageSize from the C# width and height, for example
            // 1080 by 1920, and stores it. A null size leaves the Java field unchanged.
            AndroidJavaObject ExpectedImageSize = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGBaseConfigAdDTO$ExpectedImageSize", ImageSize.Width, ImageSize.Height); 
            JavaObject.Set("expectedImageSize", ExpectedImageSize);
        }

        public void SetSupDeepLink(bool supDeepLink)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("supDeekLink", supDeepLink);
        }

        public void SetRequestAdCount(int count)
        {
            if (JavaObject == null)
            {
                return;
            }
            JavaObject.Set("requestAdCount", count);
        }

        public void SetVideoPlayOrientation(int orientation)
        {
            if (JavaObject != null)
                JavaObject.Set("videoPlayOrientation", orientation);
        }

        public void SetCurrentAdIsExpress(bool isExpressAd)
        {
            if (JavaObject != null)
            {
                JavaObject.Set("isExpressAd", isExpressAd);
            }
        }

        /// <summary>
        /// Member values are set explicitly and are not in declaration order, so each name keeps
        /// its written number.
        /// </summary>
        public enum AdType
        {
            TYPE_NATIVE_BANNER = 1,
            TYPE_FULL_SCREEN_VIDEO = 8,
            TYPE_REWARD_VIDEO = 7,
        }
    }
}
