using Spine.Unity;

/// <summary>
/// Actions over a skeleton shown in a GGraph (see SkeletonAnimation_Init.getSkeletonAnimationGGraph).
/// </summary>
public static class SkeletonAnimationAction
{
    /// <summary>Plays the animation once, then takes the skeleton's graph off its parent.</summary>
    public static void runRemoveActionByAnimation(this SkeletonAnimation sa, string animationName, bool dispose)
    {
        sa.state.SetAnimation(0, animationName, false).Complete += entry => sa.graph.removeFromParent(dispose);
    }
}
