/*
 * Wraps a guide gesture component and drives its looping hint animation. The base call
 * `ConstructFromResource` first builds the children through `ConstructFromXML`, which binds
 * `gesturesNode`. `Awake` then hooks the gesture timeline's "doEffectEvent" label to
 * `DoEffectEvent`. The direction methods record `gesturesType` and rotate the gesture node.
 * `PlayAnimation` starts the loop, and `PlayStopAni` halts the gesture, its nested effect and,
 * when `layerNode` is set, the layer's gesture effect. `layerNode` is assigned from outside and
 * may stay null, so each use of it is guarded.
 */
using FairyGUI;

namespace GuideUI
{
    public enum GesturesType
    {
        Left = 0,
        Right,
        Top,
        Down,
        LeftOblique,
        TopLocation,
    }

    public class GuideGesturesNode : GComponent
    {
        bool _hadGestures;
        /// <summary>
        /// Setting this shows or hides the whole gesture node, so it needs `gesturesNode` already
        /// bound and must not be set before construction finishes.
        /// </summary>
        public bool HadGestures { get { return _hadGestures; } set { _hadGestures = value; gesturesNode.visible = _hadGestures; } }
        bool _hadEffect;
        /// <summary>
        /// Besides toggling the nested effect, a true value makes `MoveEffectEvent` skip replaying
        /// the layer effect.
        /// </summary>
        public bool HadEffect { get { return _hadEffect; } set { _hadEffect = value; gesturesNode.effectNode.visible = _hadEffect; } }

        public GesturesType gesturesType;
        public GuideNodeLayer layerNode;

        public GesturesMainNode gesturesNode;
        public const string URL = "ui://8zd6mgzzqu4x0";
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // `Awake` must follow the base call: until `ConstructFromXML` has run, `gesturesNode`
            // is null and setting the hook would throw.
            Awake();
        }
        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }
        private void Awake()
        {
            // The hook fires each time the timeline passes that label, so the nested effect is
            // restarted once per loop of the gesture animation.
            gesturesNode.ani.SetHook("doEffectEvent", DoEffectEvent);
        }
        private void OnDestroy()
        {
        }
        public void PlayStopAni()
        {
            gesturesNode.ani.Stop();
            // The gesture controller is reset to page 0 while both effect controllers are reset to
            // page 1, the same pages the play paths use before starting.
            gesturesNode.aniStatus.selectedIndex = 0;
            gesturesNode.effectNode.ani.Stop();
            gesturesNode.effectNode.aniStatus.selectedIndex = 1;
            // `layerNode` is optional, so the layer effect is only stopped when one has been
            // assigned.
            if (layerNode != null)
            {
                layerNode.gestureEffectNode.ani.Stop();
                layerNode.gestureEffectNode.aniStatus.selectedIndex = 1;
            }
        }
        public void PlayAnimation()
        {
            gesturesNode.ani.Stop();
            gesturesNode.aniStatus.selectedIndex = 0;
            // Stopping first makes a repeated call restart from the beginning. `Play` with 999999
            // repeats and no delay keeps the gesture looping until `PlayStopAni` or another
            // `PlayAnimation` stops it.
            gesturesNode.ani.Play(999999, 0, null);
        }
        void DoEffectEvent()
        {
            gesturesNode.effectNode.ani.Stop();
            gesturesNode.effectNode.aniStatus.selectedIndex = 1;
            // Stop, controller reset and `Play` in this order restart the effect cleanly even when
            // the previous run is still going.
            gesturesNode.effectNode.ani.Play();
        }
        /// <summary>
        /// 移动中显示提示框效果
        /// </summary>
        public void MoveEffectEvent()
        {
            // Plays the layer's effect only when a layer is attached and `HadEffect` is false, so
            // the nested effect and the layer effect are not both shown.
            if (layerNode != null && !HadEffect)
            {
                layerNode.gestureEffectNode.ani.Stop();
                layerNode.gestureEffectNode.aniStatus.selectedIndex = 1;
                layerNode.gestureEffectNode.ani.Play();
            }
        }

        public void PlayLeftAnimation()
        {
            gesturesType = GesturesType.Left;
            // Rotation is in degrees around the node's pivot: Top 0, Right 90, Down 180, Left -90
            // and LeftOblique -45. `gesturesType` is only recorded here and does not drive the
            // rotation.
            gesturesNode.rotation = -90;
        }
        public void PlayLeftObliqueAnimation()
        {
            gesturesType = GesturesType.LeftOblique;
            gesturesNode.rotation = -45;
        }
        public void PlayRightAnimation()
        {
            gesturesType = GesturesType.Right;
            gesturesNode.rotation = 90;
        }
        public void PlayTopAnimation()
        {
            gesturesType = GesturesType.Top;
            gesturesNode.rotation = 0;
        }
        public void PlayDownAnimation()
        {
            gesturesType = GesturesType.Down;
            gesturesNode.rotation = 180;
        }
        public static GuideGesturesNode CreateInstance()
        {
            // The cast succeeds only if `GuideGesturesNode` was registered as this item's
            // extension before creation.
            return (GuideGesturesNode)UIPackage.CreateObject("GuideUI", "GuideGesturesNode");
        }

        public GuideGesturesNode() : base()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Child index 1 must be the `GesturesMainNode` instance; moving children in the
            // package breaks this cast.
            this.gesturesNode = ((GuideUI.GesturesMainNode)(this.GetChildAt(1)));
        }
    }
}
