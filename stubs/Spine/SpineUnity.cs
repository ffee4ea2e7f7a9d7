// Stand-in for spine-unity (namespace Spine.Unity), with this game's extra SkeletonAnimation members (graph, wrapper,
// ownsSkeletonData): SkeletonDataAsset, SkeletonRenderer and SkeletonAnimation, whose Update moves its animation
// state on with the frame loop. Draws nothing; a MeshRenderer component keeps the sorting layer.
using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : Object
    {
        public float scale = 0.01f;
        SkeletonData data;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            // The data is empty (no slots or animations) and named after the asset; it is built
            // once and cached, and quiet is ignored. The real asset reads its skeleton file.
            return data ?? (data = new SkeletonData { Name = name });
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        Skeleton _skeleton;

        public bool valid { get { return _skeleton != null; } }
        public Skeleton skeleton { get { Initialize(false); return _skeleton; } }
        public Skeleton Skeleton { get { return skeleton; } }
        public MeshRenderer meshRenderer { get { return GetComponent<MeshRenderer>(); } }

        public static T AddSpineComponent<T>(GameObject gameObject, SkeletonDataAsset skeletonDataAsset, bool quiet = false) where T : SkeletonRenderer
        {
            T c = gameObject.AddComponent<T>();
            if (skeletonDataAsset != null)
            {
                c.skeletonDataAsset = skeletonDataAsset;
                c.Initialize(false);
            }
            return c;
        }

        public virtual void Awake()
        {
            Initialize(false);
        }

        /// <summary>Builds the skeleton from the data asset (again when overwrite).</summary>
        public virtual void Initialize(bool overwrite, bool quiet = false)
        {
            if ((valid && !overwrite) || skeletonDataAsset == null) return;
            if (GetComponent<MeshRenderer>() == null) gameObject.AddComponent<MeshRenderer>();
            _skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(quiet));
            OnInitialized();
        }

        protected virtual void OnInitialized() { }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public float timeScale = 1f;
        AnimationState _state;

        public GGraph graph { get; set; }
        public GoWrapper wrapper { get; set; }
        public bool ownsSkeletonData { get; set; }

        public AnimationState state { get { Initialize(false); return _state; } }

        protected override void OnInitialized()
        {
            _state = new AnimationState(skeleton.Data);
        }

        void Update()
        {
            // Only the state advances here. The real component also applies the state to the
            // skeleton and updates its bones.
            if (valid) _state.Update(Time.deltaTime * timeScale);
        }
    }
}
