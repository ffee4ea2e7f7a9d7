using Spine.Unity;

/// <summary>
/// Helpers over spine-unity: loading skeleton data by key and playing an animation.
/// </summary>
public static class SpineExtension
{
    /// <summary>The skeleton data "&lt;key&gt;_SkeletonData.asset", at the given scale.</summary>
    public static SkeletonDataAsset AddSkeletonDataAsset(this string key, float scale)
    {
        SkeletonDataAsset asset = SingletonData<FileUtils>.Instance.LoadFromFile<SkeletonDataAsset>(key + "_SkeletonData.asset");
        if (asset != null)
        {
            asset.scale = scale;
        }
        return asset;
    }

    /// <summary>Plays the animation on the track and returns its length in seconds.</summary>
    public static float setAnimation(this SkeletonAnimation sa, string animationName, bool loop, int trackIndex = 0)
    {
        return sa.state.SetAnimation(trackIndex, animationName, loop).Animation.Duration;
    }
}
