using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>
    /// Holds a Spine animation's GameObject inside a FairyGUI graph, and the animation itself.
    /// </summary>
    public class SaWrapper : GoWrapper
    {
        public SkeletonAnimation sa;

        public SaWrapper(GameObject go, bool cloneMaterial)
        {
            SetWrapTarget(go, cloneMaterial);
        }

        /// <summary>Wraps another GameObject (a pooled animation taken again).</summary>
        public void updateWrapTarget(GameObject go)
        {
            SetWrapTarget(go, false);
        }
    }
}
