/*
 * Lets the player pan and zoom a scene using pinch and swipe gestures attached to the world node's
 * touch area. Scale stays between 1 and 2. Position is clamped to bounds that are recomputed each
 * time the scale changes. onInit must run before any scaling or gesture toggling, because it
 * creates both gestures. Every position or scale change calls the world node back, and adding the
 * scene to the stage jumps to the guide view at scale 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class SceneNode : GComponent
    {
        public GImage bg;
        public GGraph bossMoveArea;
        public MoveAreaNode idolAreaNode;
        public const string URL = "ui://i5c3g3lsfg78tadjhq";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
        public WorldNode worldNode { get; private set; }
        private float _minScale = 1f;
        private float _maxScale = 2f;
        private float _extraWidth = 0f;
        private float _extraHeight = 0f;
        private WorldMapPinchGesture _pinchGesture;
        private Vector2 _touchPoint;
        private Vector2 _touchScale;
        SwipeGesture _swipeGesture;
        private float _swipeMinx;
        private float _swipeMaxx;
        private float _swipeMiny;
        private float _swipeMaxy;
        /// <summary>
        /// A counter lets several callers disable gestures independently. Gestures are enabled only
        /// while it is zero or less.
        /// </summary>
        private int _disableTouchEnableCount = 0;

        public int disableTouchEnableCount
        {
            get
            {
                return _disableTouchEnableCount;
            }
            set
            {
                // Setting the same value returns early without touching the gestures.
                if (_disableTouchEnableCount == value)
                {
                    return;
                }
                _disableTouchEnableCount = value;
                var enable = _disableTouchEnableCount <= 0;
                _pinchGesture.Enable(enable);
                _swipeGesture.Enable(enable);
            }
        }
        /// <summary>
        /// Maps scaleX onto 0..1 across the allowed range. For example, 1 gives 0, 1.5 gives 0.5
        /// and 2 gives 1.
        /// </summary>
        public float scaleRate
        {
            get 
            {
                return (scaleX - _minScale) / (_maxScale - _minScale);
            }
        }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }
        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }
        private void awake()
        {
            onAddedToStage.Add(addedToStage);
        }
        private void onGObjectDestroy()
        {
            onAddedToStage.Remove(addedToStage);
        }
        public void onInit(WorldNode worldNode)
        {
            this.worldNode = worldNode;
            _pinchGesture = new WorldMapPinchGesture(this.worldNode.touchNode);
            _pinchGesture.onAction.Add(onPinch);
            _pinchGesture.onBegin.Add(onPinchBegin);

            _swipeGesture = new SwipeGesture(this.worldNode.touchNode);
            _swipeGesture.onMove.Add(onSwipeMove);
            _swipeGesture.onEnd.Add(onSwipeEnd);
            _touchScale = scale;
        }
        /// <summary>
        /// Zooms around the centre of the gesture host, so that point keeps showing the same scene
        /// content.
        /// </summary>
        public void setScale(float scale)
        {
            Vector2 center = _pinchGesture.host.centerPoint();
            setSceneScale(center,
                scale,
                scale);
        }
        /// <summary>
        /// Shifts the scene so the given local point lands on the parent's centre. The result is
        /// still clamped by setSceneXY.
        /// </summary>
        public void scrollLocalToCenter(Vector2 localPos)
        {
            var diff = TransformPoint(localPos, parent) - parent.centerPoint();
            var position = xy - diff;
            setSceneXY(position.x, position.y);
        }
        /// <summary>
        /// Converts the anchor into scene-local space before scaling and back afterwards. It then
        /// moves xy by the difference in parent space, so the anchored content does not drift.
        /// </summary>
        private void setSceneScale(Vector2 center, float scaleX, float scaleY)
        {
            var p = _pinchGesture.host.TransformPoint(center, this);
            scale = new Vector2(scaleX, scaleY);
            var p2 = TransformPoint(p, _pinchGesture.host);
            var p3 = _pinchGesture.host.TransformPoint(center, parent);
            var p4 = _pinchGesture.host.TransformPoint(p2, parent);
            var position = xy + p3 - p4;
            setSceneXY(position.x, position.y);
        }
        /// <summary>
        /// The bounds are set in HandleScaleChanged. Until the first scale change they are all 0,
        /// so any position clamps to (0, 0).
        /// </summary>
        private void setSceneXY(float x, float y)
        {
            float xx = Mathf.Clamp(x, _swipeMinx, _swipeMaxx);

            float yy = Mathf.Clamp(y, _swipeMiny, _swipeMaxy);
            xy = new Vector2(xx, yy);
        }
        /// <summary>
        /// Records the midpoint of the two touches in parent coordinates and the scale at the
        /// start, which onPinch uses as its anchor and base.
        /// </summary>
        private void onPinchBegin(EventContext context)
        {
            var p = (WorldMapPinchGesture)context.sender;
            var pos1 = p.p1;
            var pos2 = p.p2;

            _touchPoint = _pinchGesture.host.TransformPoint((pos1 + pos2) * 0.5f, parent);
            _touchScale = scale;
        }
        /// <summary>
        /// Each step adds the start scale times the pinch delta to the current scale, then clamps
        /// it. For example, a start scale of 1.2 with delta 0.1 adds 0.12.
        /// </summary>
        private void onPinch(EventContext context)
        {
            var position = _touchPoint;
            var p = (WorldMapPinchGesture)context.sender;
            var num2 = Mathf.Clamp(scaleX + (_touchScale.x * p.delta), _minScale, _maxScale);
            var num3 = Mathf.Clamp(scaleY + (_touchScale.y * p.delta), _minScale, _maxScale);
            setSceneScale(position, num2, num3);
        }
        /// <summary>
        /// The swipe delta is added to the current position and then clamped.
        /// </summary>
        private void onSwipeMove(EventContext context)
        {
            var gesture = (SwipeGesture)context.sender;
            setSceneXY(x + gesture.delta.x, y + gesture.delta.y);
        }
        private void onSwipeEnd(EventContext context)
        {
            var gesture = (SwipeGesture)context.sender;
            setSceneXY(x + gesture.delta.x, y + gesture.delta.y);
        }
        /// <summary>
        /// worldNode is null until onInit runs, so position changes before that are not forwarded.
        /// </summary>
        protected override void HandlePositionChanged()
        {
            base.HandlePositionChanged();
            if (worldNode == null)
            {
                return;
            }
            worldNode.updateWorldTransform();
        }
        /// <summary>
        /// Recomputes the swipe bounds from the scaled size measured in parent coordinates.
        /// Horizontally x ranges from minus the overflow up to 0. For example, a scaled width of
        /// 2000 in a parent 1000 wide gives min -1000 and max 0, before the pivot offset.
        /// Vertically a scene shorter than its parent gets equal min and max, which keeps it
        /// centred. Otherwise y ranges from minus the overflow up to 0.
        /// </summary>
        protected override void HandleScaleChanged()
        {
            base.HandleScaleChanged();
            if (parent == null || worldNode == null) 
            {
                return;
            }
            var width = this.width;
            var height = this.height;

            var a = TransformPoint(Vector2.zero, parent);
            var c = TransformPoint(new Vector2(width, height), parent);

            var left = Mathf.Abs(c.x - a.x);
            var bottom = Mathf.Abs(c.y - a.y);

            var parentWidth = parent.width;
            var parentHeight = parent.height;

            var _outsideLeft = -1 * (left - parentWidth);
            var _outsideTop = 0;

            float top = 0;
            float right = 0;

            if (bottom <= parentHeight)
            {
                top = (parentHeight - bottom) / 2;
                right = (parentHeight - bottom) / 2;
            }
            else
            {
                top = -1 * (bottom - parentHeight);
                right = 0;
            }

            // This compensates for the pivot shift caused by scaling. For example, pivot 0.5,
            // width 1000 and scale 2 gives 500.
            var tagPivotX = pivotX * this.width * (scaleX - 1);
            var tagPivotY = pivotY * this.height * (scaleY - 1);

            // The extra width and height factors are both 0 here, so they add no margin.
            var widthExtra = actualWidth * _extraWidth;
            var heightExtra = actualHeight * _extraHeight;

            _swipeMinx = _outsideLeft + tagPivotX - widthExtra;
            _swipeMiny = top + tagPivotY - heightExtra;

            _swipeMaxx = _outsideTop + tagPivotX + widthExtra;
            _swipeMaxy = right + tagPivotY + heightExtra;

            worldNode.updateWorldTransform();
        }
        /// <summary>
        /// Each disable must be matched by an enable for gestures to come back.
        /// </summary>
        public void setEnableGesture(bool enable)
        {
            if (enable)
            {
                disableTouchEnableCount--;
            }
            else 
            {
                disableTouchEnableCount++;
            }
        }
        private void addedToStage()
        {
            setGuideTransform();
        }
        /// <summary>
        /// Zooms to 2, then moves x to the largest allowed value (the left edge) while keeping y.
        /// </summary>
        public void setGuideTransform()
        {
            setScale(2);
            xy = new Vector2(_swipeMaxx, y);
        }
        public static SceneNode CreateInstance()
        {
            return (SceneNode)UIPackage.CreateObject("EducationUI", "SceneNode");
        }
        /// <summary>
        /// The three children are bound by index and must match the package layout.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (GImage)GetChildAt(0);
            bossMoveArea = (GGraph)GetChildAt(1);
            idolAreaNode = (MoveAreaNode)GetChildAt(2);
        }
    }
}
