/*
 * Holds ad position strings in one static class per platform, one for Android and one for iOS.
 * Both classes declare the same eleven constant names, so a caller can choose the class by
 * platform and keep the same member name for either. The values are C# const strings, so they are
 * copied into each calling assembly at compile time, and changing one means rebuilding those
 * callers.
 */
namespace FenvaDex.Union.Constant
{
    /// <summary>
    /// A static class cannot be instantiated, so each value is read through the class name, as in
    /// AndroidAdPositionId.SPLASH_CODE.
    /// </summary>
    public static class  AndroidAdPositionId
    {
        public const string FULL_SCREEN_VIDEO_HORIZONTAL_CODE = "YOUR_ANDROID_FULL_SCREEN_VIDEO_HORIZONTAL_CODE";
        public const string FULL_SCREEN_VIDEO_VERTICAL_CODE = "YOUR_ANDROID_FULL_SCREEN_VIDEO_VERTICAL_CODE";

        /// <summary>
        /// The express names end in a short H or V, while the plain names spell out HORIZONTAL and
        /// VERTICAL.
        /// </summary>
        public const string EXPRESS_FULL_SCREEN_VIDEO_H_CODE = "YOUR_ANDROID_EXPRESS_FULL_SCREEN_VIDEO_H_CODE";
        public const string EXPRESS_FULL_SCREEN_VIDEO_V_CODE = "YOUR_ANDROID_EXPRESS_FULL_SCREEN_VIDEO_V_CODE";

        public const string REWARD_VIDEO_HORIZONTAL_CODE = "YOUR_ANDROID_REWARD_VIDEO_HORIZONTAL_CODE";
        public const string REWARD_VIDEO_VERTICAL_CODE = "YOUR_ANDROID_REWARD_VIDEO_VERTICAL_CODE";

        public const string EXPRESS_REWARD_VIDEO_H_CODE = "YOUR_ANDROID_EXPRESS_REWARD_VIDEO_H_CODE";
        public const string EXPRESS_REWARD_VIDEO_V_CODE = "YOUR_ANDROID_EXPRESS_REWARD_VIDEO_V_CODE";
        public const string NATIVE_BANNER_CODE = "YOUR_ANDROID_NATIVE_BANNER_CODE";

        public const string NATIVE_EXPRESS_CODE = "YOUR_ANDROID_NATIVE_EXPRESS_CODE";
        public const string SPLASH_CODE = "YOUR_ANDROID_SPLASH_CODE";
    }

    /// <summary>
    /// Keep this class in step with the Android class, since each name here has a match there.
    /// </summary>
    public static class  IosAdPositionId
    {
        public const string FULL_SCREEN_VIDEO_HORIZONTAL_CODE = "YOUR_IOS_FULL_SCREEN_VIDEO_HORIZONTAL_CODE";
        public const string FULL_SCREEN_VIDEO_VERTICAL_CODE = "YOUR_IOS_FULL_SCREEN_VIDEO_VERTICAL_CODE";

        public const string EXPRESS_FULL_SCREEN_VIDEO_H_CODE = "YOUR_IOS_EXPRESS_FULL_SCREEN_VIDEO_H_CODE";
        public const string EXPRESS_FULL_SCREEN_VIDEO_V_CODE = "YOUR_IOS_EXPRESS_FULL_SCREEN_VIDEO_V_CODE";

        public const string REWARD_VIDEO_HORIZONTAL_CODE = "YOUR_IOS_REWARD_VIDEO_HORIZONTAL_CODE";
        public const string REWARD_VIDEO_VERTICAL_CODE = "YOUR_IOS_REWARD_VIDEO_VERTICAL_CODE";

        public const string EXPRESS_REWARD_VIDEO_H_CODE = "YOUR_IOS_EXPRESS_REWARD_VIDEO_H_CODE";
        public const string EXPRESS_REWARD_VIDEO_V_CODE = "YOUR_IOS_EXPRESS_REWARD_VIDEO_V_CODE";
        public const string NATIVE_BANNER_CODE = "YOUR_IOS_NATIVE_BANNER_CODE";

        public const string NATIVE_EXPRESS_CODE = "YOUR_IOS_NATIVE_EXPRESS_CODE";
        public const string SPLASH_CODE = "YOUR_IOS_SPLASH_CODE";
    }
}
