// Stand-in for FairyGUI (UI library, draws nothing): delegates, events (EventDispatcher, EventListener, EventContext,
// InputEvent), Timers, GTween/GTweener, the hidden StageEngine that advances them each frame, Stage, UIConfig,
// FontManager/BaseFont, NTexture, NAudioClip, NGraphics, DisplayObject, Container, GoWrapper, TextFormat and enums.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);
    public delegate void TimerCallback(object param);
    public delegate void PlayCompleteCallback();
    public delegate void TransitionHook();
    public delegate void UILoadCallback();
    public delegate void GTweenCallback();
    public delegate void GTweenCallback1(GTweener tweener);
    public delegate void ListItemRenderer(int index, GObject item);
    public delegate string ListItemProvider(int index);

    public enum AutoSizeType { None, Both, Height, Shrink, Ellipsis }
    public enum ButtonMode { Common, Check, Radio }
    public enum ListSelectionMode { Single, Multiple, Multiple_SingleClick, None }
    public enum TweenPropType { None, X, Y, Z, XY, Position, Width, Height, Size, ScaleX, ScaleY, Scale, Rotation, RotationX, RotationY, Alpha, Progress }

    internal static class Safe
    {
        /// <summary>Runs a library callback; an exception is logged and the caller goes on.</summary>
        internal static void Run(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class InputEvent
    {
        public float x, y;
        public int touchId;
        public Vector2 position { get { return new Vector2(x, y); } }
    }

    public class EventContext
    {
        public EventDispatcher sender { get; internal set; }
        public object initiator { get; internal set; }
        public InputEvent inputEvent { get; internal set; }
        public string type;
        public object data;
        internal bool stopped, prevented, captured;
        public void StopPropagation() { stopped = true; }
        public void CaptureTouch() { captured = true; }
    }

    public class EventListener
    {
        readonly EventDispatcher _owner;
        readonly string _type;
        internal readonly List<Delegate> callbacks = new List<Delegate>(), captures = new List<Delegate>();

        public EventListener(EventDispatcher owner, string type) { _owner = owner; _type = type; _owner.Register(this); }
        public string type { get { return _type; } }
        public bool isEmpty { get { return callbacks.Count == 0 && captures.Count == 0; } }

        static void AddTo(List<Delegate> l, Delegate d) { if (d != null && !l.Contains(d)) l.Add(d); }
        public void Add(EventCallback0 callback) { AddTo(callbacks, callback); }
        public void Add(EventCallback1 callback) { AddTo(callbacks, callback); }
        public void Remove(EventCallback0 callback) { callbacks.Remove(callback); }
        public void Remove(EventCallback1 callback) { callbacks.Remove(callback); }
        public void AddCapture(EventCallback1 callback) { AddTo(captures, callback); }
        public void RemoveCapture(EventCallback1 callback) { captures.Remove(callback); }
        public void Clear() { callbacks.Clear(); captures.Clear(); }

        internal static void Invoke(List<Delegate> list, EventContext context)
        {
            foreach (Delegate d in list.ToArray())
            {
                if (!list.Contains(d)) continue;
                Safe.Run(() =>
                {
                    if (d is EventCallback1 c1) c1(context); else ((EventCallback0)d)();
                });
            }
        }
    }

    public class EventDispatcher
    {
        readonly Dictionary<string, EventListener> _listeners = new Dictionary<string, EventListener>();

        internal void Register(EventListener l) { _listeners[l.type] = l; }
        protected EventListener GetListener(string type)
        {
            EventListener l;
            return _listeners.TryGetValue(type, out l) ? l : new EventListener(this, type);
        }
        internal EventListener Find(string type) { EventListener l; _listeners.TryGetValue(type, out l); return l; }
        public void RemoveEventListeners() { foreach (EventListener l in _listeners.Values) l.Clear(); }

        /// <summary>The chain an event bubbles through, from this object up to the stage.</summary>
        internal virtual List<EventDispatcher> BubbleChain() { return new List<EventDispatcher> { this }; }

        public bool DispatchEvent(string type) { return DispatchEvent(type, null); }
        public bool DispatchEvent(string type, object data) { return DispatchEvent(type, data, null); }
        public bool DispatchEvent(string type, object data, object initiator)
        {
            EventListener l = Find(type);
            if (l == null || l.isEmpty) return false;
            EventContext c = new EventContext { type = type, data = data, initiator = initiator ?? this, sender = this, inputEvent = Stage.inst.lastInput };
            EventListener.Invoke(l.captures, c);
            EventListener.Invoke(l.callbacks, c);
            return c.prevented;
        }
        public bool BubbleEvent(string type, object data)
        {
            List<EventDispatcher> chain = BubbleChain();
            EventContext c = new EventContext { type = type, data = data, initiator = this, inputEvent = Stage.inst.lastInput };
            for (int i = chain.Count - 1; i >= 0 && !c.stopped; i--)
            {
                EventListener l = chain[i].Find(type);
                if (l != null && l.captures.Count > 0) { c.sender = chain[i]; EventListener.Invoke(l.captures, c); }
            }
            for (int i = 0; i < chain.Count && !c.stopped; i++)
            {
                EventListener l = chain[i].Find(type);
                if (l != null && l.callbacks.Count > 0) { c.sender = chain[i]; EventListener.Invoke(l.callbacks, c); }
            }
            return c.prevented;
        }
    }

    /// <summary>Timers advanced by the StageEngine every frame with the real clock. repeat 0 = forever.</summary>
    public class Timers
    {
        class Item { public float interval, elapsed; public int repeat; public TimerCallback callback; public object param; public bool deleted; }

        public static int repeat;
        public static float time;
        static Timers _inst;
        public static Timers inst { get { StageEngine.Ensure(); if (_inst == null) _inst = new Timers(); return _inst; } }

        readonly List<Item> _items = new List<Item>();
        internal static float deltaTime;

        Item Get(TimerCallback cb) { return _items.Find(i => i.callback == cb && !i.deleted); }
        public void Add(float interval, int repeat, TimerCallback callback) { Add(interval, repeat, callback, null); }
        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
        {
            if (callback == null) return;
            Item t = Get(callback);
            if (t == null) { t = new Item { callback = callback }; _items.Add(t); }
            t.interval = interval; t.repeat = repeat; t.param = callbackParam; t.elapsed = 0;
        }
        public void AddUpdate(TimerCallback callback) { Add(0, 0, callback); }
        public void Remove(TimerCallback callback)
        {
            Item t = Get(callback);
            if (t != null) { t.deleted = true; _items.Remove(t); }
        }

        internal void Update(float dt)
        {
            deltaTime = dt;
            time += dt;
            foreach (Item t in _items.ToArray())
            {
                if (t.deleted) continue;
                t.elapsed += dt;
                if (t.elapsed < t.interval) continue;
                t.elapsed -= t.interval;
                if (t.elapsed < 0 || t.elapsed > 0.03f) t.elapsed = 0;
                if (t.repeat > 0)
                {
                    t.repeat--;
                    if (t.repeat == 0) { t.deleted = true; _items.Remove(t); }
                }
                repeat = t.repeat;
                Safe.Run(() => t.callback(t.param));
            }
        }
    }

    public class TweenValue
    {
        public float x, y, z, w;
        public double d;
        public Vector2 vec2 { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
        public float this[int i] { get { return i == 0 ? x : i == 1 ? y : i == 2 ? z : w; } set { if (i == 0) x = value; else if (i == 1) y = value; else if (i == 2) z = value; else w = value; } }
    }

    public class GTweener
    {
        internal object _target;
        internal TweenPropType _propType;
        internal bool _killed, _started;
        internal float _delay, _duration, _elapsed;
        internal int _dims;
        object _onUpdate, _onStart, _onComplete;

        public readonly TweenValue startValue = new TweenValue(), endValue = new TweenValue(), value = new TweenValue(), deltaValue = new TweenValue();
        public bool completed { get; private set; }
        public float normalizedTime { get { return _duration <= 0 ? 1 : Mathf.Clamp01((_elapsed - _delay) / _duration); } }

        public GTweener SetDelay(float value) { _delay = value; return this; }
        public GTweener SetTarget(object value, TweenPropType propType) { _target = value; _propType = propType; return this; }
        public GTweener OnComplete(GTweenCallback callback) { _onComplete = callback; return this; }
        public GTweener OnComplete(GTweenCallback1 callback) { _onComplete = callback; return this; }

        public void Kill(bool complete = false)
        {
            if (_killed) return;
            if (complete && !completed)
            {
                if (!_started) { _started = true; Fire(_onStart); }
                Apply(1);
                completed = true;
                Fire(_onComplete);
            }
            _killed = true;
        }

        void Fire(object cb)
        {
            if (cb == null) return;
            Safe.Run(() => { if (cb is GTweenCallback1 c1) c1(this); else ((GTweenCallback)cb)(); });
        }

        void Apply(float t)
        {
            float e = t * (2 - t); // QuadOut, FairyGUI's default ease
            for (int i = 0; i < 4; i++)
            {
                value[i] = startValue[i] + (endValue[i] - startValue[i]) * e;
                deltaValue[i] = value[i] - startValue[i];
            }
            value.d = startValue.d + (endValue.d - startValue.d) * e;
            GObject g = _target as GObject;
            if (g == null || g.isDisposed) return;
            switch (_propType)
            {
                case TweenPropType.X: g.x = value.x; break;
                case TweenPropType.Y: g.y = value.x; break;
                case TweenPropType.XY: g.xy = value.vec2; break;
                case TweenPropType.Width: g.width = value.x; break;
                case TweenPropType.Height: g.height = value.x; break;
                case TweenPropType.Size: g.size = value.vec2; break;
                case TweenPropType.ScaleX: g.scaleX = value.x; break;
                case TweenPropType.ScaleY: g.scaleY = value.x; break;
                case TweenPropType.Scale: g.scale = value.vec2; break;
                case TweenPropType.Rotation: g.rotation = value.x; break;
                case TweenPropType.Alpha: g.alpha = value.x; break;
                case TweenPropType.Progress: if (g is GProgressBar p) p.Update(value.d); break;
            }
        }

        internal void Update(float dt)
        {
            if (_killed) return;
            _elapsed += dt;
            if (_elapsed < _delay) return;
            if (!_started) { _started = true; Fire(_onStart); }
            float t = normalizedTime;
            Apply(t);
            Fire(_onUpdate);
            if (t >= 1 && !_killed)
            {
                completed = true;
                _killed = true;
                Fire(_onComplete);
            }
        }
    }

    public static class GTween
    {
        /// <summary>
        /// catchCallbackExceptions is never read in this stub. Tweener callbacks always go through
        /// Safe.Run, so an exception is logged and the tween carries on. FairyGUI instead lets the
        /// exception through when this flag is false.
        /// </summary>
        public static bool catchCallbackExceptions = false;
        internal static readonly List<GTweener> active = new List<GTweener>();

        static GTweener New(float duration, int dims)
        {
            StageEngine.Ensure();
            GTweener t = new GTweener { _duration = duration, _dims = dims };
            active.Add(t);
            return t;
        }
        public static GTweener To(float startValue, float endValue, float duration)
        {
            GTweener t = New(duration, 1);
            t.startValue.x = startValue; t.endValue.x = endValue; t.value.x = startValue;
            return t;
        }
        public static GTweener To(Vector2 startValue, Vector2 endValue, float duration)
        {
            GTweener t = New(duration, 2);
            t.startValue.vec2 = startValue; t.endValue.vec2 = endValue; t.value.vec2 = startValue;
            return t;
        }
        public static GTweener ToDouble(double startValue, double endValue, float duration)
        {
            GTweener t = New(duration, 5);
            t.startValue.d = startValue; t.endValue.d = endValue; t.value.d = startValue;
            return t;
        }

        public static GTweener GetTween(object target, TweenPropType propType)
        {
            return active.Find(t => !t._killed && t._target == target && (propType == TweenPropType.None || t._propType == propType));
        }
        public static void Kill(object target) { Kill(target, false); }
        public static void Kill(object target, bool complete) { Kill(target, TweenPropType.None, complete); }
        public static void Kill(object target, TweenPropType propType, bool complete)
        {
            foreach (GTweener t in active.ToArray())
                if (t._target == target && (propType == TweenPropType.None || t._propType == propType)) t.Kill(complete);
        }

        internal static void Update(float dt)
        {
            foreach (GTweener t in active.ToArray()) t.Update(dt);
            active.RemoveAll(t => t._killed);
        }
    }

    /// <summary>The hidden object that advances Timers, GTween and GComponent.OnUpdate every frame.</summary>
    public class StageEngine : MonoBehaviour
    {
        static StageEngine _inst;
        internal static void Ensure()
        {
            if (_inst != null) return;
            GameObject go = new GameObject("[FairyGUI]");
            go.hideFlags = HideFlags.HideInHierarchy;
            Object.DontDestroyOnLoad(go);
            _inst = go.AddComponent<StageEngine>();
        }

        void Update()
        {
            float dt = Time.unscaledDeltaTime;
            Timers.inst.Update(dt);
            GTween.Update(dt);
            if (GRoot._inst != null) GRoot._inst.UpdateTree();
        }
    }

    public class Stage : EventDispatcher
    {
        static Stage _inst;
        public static Stage inst { get { if (_inst == null) _inst = new Stage(); return _inst; } }
        public float soundVolume = 1;
        public Vector2 touchPosition { get; internal set; }
        public int touchCount { get; internal set; }
        internal InputEvent lastInput;
    }

    public static class UIConfig
    {
        public static string defaultFont = "";
        public static NAudioClip buttonSound;
        public static Color modalLayerColor = new Color(0, 0, 0, 0.4f);
        public static int touchScrollSensitivity = 20;
        public static int touchDragSensitivity = 10;
    }

    public class BaseFont
    {
        public string name;
    }

    public static class FontManager
    {
        static readonly Dictionary<string, BaseFont> _fonts = new Dictionary<string, BaseFont>();
        public static void RegisterFont(BaseFont font, string alias = null)
        {
            _fonts[font.name] = font;
            if (alias != null) _fonts[alias] = font;
        }
        public static void UnregisterFont(BaseFont font)
        {
            foreach (string k in new List<string>(_fonts.Keys)) if (_fonts[k] == font) _fonts.Remove(k);
        }
        public static BaseFont GetFont(string name)
        {
            BaseFont f;
            // An unknown name gets a bare BaseFont registered under that name here, whereas
            // FairyGUI builds a DynamicFont for it.
            if (!_fonts.TryGetValue(name, out f)) { f = new BaseFont { name = name }; _fonts[name] = f; }
            return f;
        }
    }

    public class NTexture
    {
        readonly Texture _native;
        public NTexture(Texture texture) { _native = texture; }
        public Texture nativeTexture { get { return _native; } }
    }

    public class NAudioClip
    {
        public AudioClip nativeClip;
        public NAudioClip(AudioClip audioClip) { nativeClip = audioClip; }
    }

    public class NGraphics
    {
        /// <summary>The sorting layer name the interface is drawn in.</summary>
        public static string sortingLayer = "Default";
        public NTexture texture { get; set; }
    }

    public class DisplayObject : EventDispatcher
    {
        GameObject _go;
        NGraphics _painting;
        public string name = "";
        public GObject gOwner;
        public bool isDisposed { get; private set; }
        public float width { get { return gOwner != null ? gOwner.width : 0; } }
        public float height { get { return gOwner != null ? gOwner.height : 0; } }
        /// <summary>
        /// The GameObject is created lazily on first access and never after Dispose, so a disposed
        /// object returns null here. FairyGUI creates it when the display object is constructed.
        /// </summary>
        public GameObject gameObject
        {
            get
            {
                if (_go == null && !isDisposed) { _go = new GameObject(name); Object.DontDestroyOnLoad(_go); }
                return _go;
            }
        }
        public Transform cachedTransform { get { return gameObject != null ? gameObject.transform : null; } }
        public NGraphics paintingGraphics { get { return _painting; } }
        /// <summary>
        /// requestorId is ignored, so the first LeavePaintingMode call ends painting mode. FairyGUI
        /// keeps painting mode on until every requestor that entered it has left. Nothing in this
        /// stub renders into the RenderTexture created here.
        /// </summary>
        public void EnterPaintingMode(int requestorId)
        {
            if (_painting == null)
                _painting = new NGraphics { texture = new NTexture(new RenderTexture(Mathf.Max(1, (int)width), Mathf.Max(1, (int)height), 24)) };
        }
        public void LeavePaintingMode(int requestorId) { _painting = null; }
        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            if (_go != null) Object.Destroy(_go);
            _go = null;
        }
    }

    public class Container : DisplayObject { }

    public class GoWrapper : DisplayObject
    {
        protected GameObject _wrapTarget;
        public GoWrapper() { }
        public GoWrapper(GameObject go) { SetWrapTarget(go, false); }
        /// <summary>
        /// This only stores the target and ignores cloneMaterial. FairyGUI also moves the target
        /// under the wrapper's GameObject so that it is drawn with the interface.
        /// </summary>
        public void SetWrapTarget(GameObject target, bool cloneMaterial) { _wrapTarget = target; }
        public override void Dispose()
        {
            if (_wrapTarget != null) Object.Destroy(_wrapTarget);
            _wrapTarget = null;
            base.Dispose();
        }
    }

    public class TextFormat
    {
        public int size = 24;
        public Color color = Color.black;
    }
}
