/*
 * Plays one Spine animation inside a pooled component and flags when it has run its length.
 * Setting fileName builds the SkeletonAnimation on the graph child, Reload starts a named
 * animation and stores the returned length, and OnUpdate adds frame time until that length is
 * reached and sets isDone. The owning pool polls isDone and calls Stop, which hands the node back
 * to objectPool and resets its timer and flag.
 */
using FairyGUI;
using FairyGUI.Utils;
using Spine.Unity;
using UnityEngine;

namespace CommonUI 
{
    public class EffectPoolNode : GComponent
    {
        public IObjectPool objectPool;
        public float delay { get { return _delay; } }
        public bool isDone = false;
        public string _fileName;
        public string fileName
        {
            set
            {
                this._fileName = value;
                // Uses graph, so fileName can only be assigned after ConstructFromXML has bound
                // that child.
                this._sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph(this._fileName, 2, this.graph);
            }
        }
        private SkeletonAnimation _sa;
        private float _delay;
        private float _currentDelay = 0;
        public GGraph graph;
        public const string URL = "ui://qplaitbvnge3tah8";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
        }

        private void OnDestroy()
        {
            // Clears the display object attached to graph before the component itself is disposed.
            this.graph.SetNativeObject(null);
            this.graph = null;
        }

        public float Reload(string animationName) 
        {
            isDone = false;
            // _currentDelay is not reset here; only Stop sets it back to 0.
            _delay = _sa.setAnimation(animationName, false);
            return _delay;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (isDone) return;
            _currentDelay += Time.deltaTime;
            if (_currentDelay >= _delay)
            {
                isDone = true;
            }
        }

        public void Stop()
        {
            // Runs before objectPool is cleared below, since that field is the pool being returned
            // to.
            this.objectPool.ReturnToPool(this);
            _currentDelay = 0;
            this.objectPool = null;
            this.isDone = false;
            this.removeFromParent(false);
        }

        public static EffectPoolNode CreateInstance()
        {
            return (EffectPoolNode)UIPackage.CreateObject("CommonUI", "EffectPoolNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.graph = (GGraph)this.GetChildAt(0);
        }
    }
}
