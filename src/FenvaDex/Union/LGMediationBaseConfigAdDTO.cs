namespace FenvaDex.Union
{
    public class LGMediationBaseConfigAdDTO
    {
        /// <summary>
        /// Allowed values for videoPlayOrientation.
        /// </summary>
        public const int ORIENTATION_VERTICAL = 1;
        public const int ORIENTATION_HORIZONTAL = 2;
        /// <summary>
        /// Whether it is the express ads.
        /// </summary>
        public bool isExpressAd = false;
        /// <summary>
        /// android id
        /// </summary>
        public string android_AdId;
        /// <summary>
        /// ios id
        /// </summary>
        public string ios_AdId;

        /// <summary>
        /// Target picture size, in pixels. Must be set. The pictures of the pre-requested ads will be displayed at this size.
        /// </summary>
        public ExpectedImageSize expectedImageSize;

        /// <summary>
        /// the playback orientation of video, 1 is vertical orientation, 2 is horizontal orientation, default 2
        /// </summary>
        public int videoPlayOrientation = ORIENTATION_HORIZONTAL;

        /// <summary>
        ///  Whether it is supports deeplink jumps, generally supports.
        /// </summary>
        public bool supDeepLink = true;

        /// <summary>
        /// the number of ad requests, however the actual number of ads returned by the ad is not necessarily guaranteed. The first return data is taken by default, as long as the number of requests is greater than 0, otherwise the ad will fail to load.
        /// </summary>
        public int requestAdCount = 1;

        /// <summary>
        /// Protected, so only ad-type subclasses are built. The base leaves expectedImageSize null,
        /// and each subclass must set it before loading.
        /// </summary>
        protected LGMediationBaseConfigAdDTO()
        {
        }

        public class ExpectedImageSize
        {
            public ExpectedImageSize(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        /// <summary>
        /// On Android the ID sent to Java is android_AdId. ios_AdId is not read on this path.
        /// </summary>
        public string codeId => android_AdId;
    }
}
