// Stand-in for FairyGUI (UI library, draws nothing): GObject, GComponent, GRoot (1080x1920, window stack, modal
// layer, popups), Window, IUISource, Controller and Transition. Objects keep their state; nothing is rendered.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class GObject : EventDispatcher
    {
        public string name = "";
        public string id = "";
        public PackageItem packageItem;
        public GGroup group;
        internal string gearCtrl;        // shown only on these pages of the parent's controller (package "gearDisplay")
        internal string[] gearPages;

        float _x, _y, _width, _height, _pivotX, _pivotY, _scaleX = 1, _scaleY = 1, _rotation, _alpha = 1;
        bool _visible = true, _touchable = true, _grayed, _pivotAsAnchor;
        int _sortingOrder;

        public GComponent parent { get; internal set; }
        public DisplayObject displayObject { get; protected set; }
        public bool isDisposed { get; private set; }

        public GObject() { displayObject = CreateDisplayObject(); displayObject.gOwner = this; }
        internal virtual DisplayObject CreateDisplayObject() { return new DisplayObject(); }

        public float x { get { return _x; } set { SetXY(value, _y); } }
        public float y { get { return _y; } set { SetXY(_x, value); } }
        public Vector2 xy { get { return new Vector2(_x, _y); } set { SetXY(value.x, value.y); } }
        public Vector3 position { get { return new Vector3(_x, _y, 0); } set { SetXY(value.x, value.y); } }
        public void SetXY(float xv, float yv)
        {
            if (_x == xv && _y == yv) return;
            _x = xv; _y = yv;
            HandlePositionChanged();
            DispatchEvent("onPositionChanged");
        }
        public void Center() { Center(false); }
        /// <summary>
        /// restraint is ignored here. FairyGUI also adds center and middle relations to the parent,
        /// so the object stays centered when the parent is resized.
        /// </summary>
        public void Center(bool restraint)
        {
            GComponent r = parent != null ? (GComponent)parent : root;
            SetXY((int)((r.width - width) / 2) + (_pivotAsAnchor ? _pivotX * width : 0), (int)((r.height - height) / 2) + (_pivotAsAnchor ? _pivotY * height : 0));
        }
        public void MakeFullScreen() { SetSize(GRoot.inst.width, GRoot.inst.height); }

        public float width { get { return _width; } set { SetSize(value, _height); } }
        public float height { get { return _height; } set { SetSize(_width, value); } }
        public Vector2 size { get { return new Vector2(_width, _height); } set { SetSize(value.x, value.y); } }
        public float actualWidth { get { return _width * _scaleX; } }
        public float actualHeight { get { return _height * _scaleY; } }
        public void SetSize(float wv, float hv) { SetSize(wv, hv, false); }
        public void SetSize(float wv, float hv, bool ignorePivot)
        {
            if (_width == wv && _height == hv) return;
            float dw = wv - _width, dh = hv - _height;
            _width = wv; _height = hv;
            HandleSizeChanged();
            if ((_pivotX != 0 || _pivotY != 0) && !_pivotAsAnchor && !ignorePivot) SetXY(_x - _pivotX * dw, _y - _pivotY * dh);
            DispatchEvent("onSizeChanged");
        }

        public float scaleX { get { return _scaleX; } set { SetScale(value, _scaleY); } }
        public float scaleY { get { return _scaleY; } set { SetScale(_scaleX, value); } }
        public Vector2 scale { get { return new Vector2(_scaleX, _scaleY); } set { SetScale(value.x, value.y); } }
        public void SetScale(float wv, float hv)
        {
            if (_scaleX == wv && _scaleY == hv) return;
            _scaleX = wv; _scaleY = hv;
            HandleScaleChanged();
        }

        public float pivotX { get { return _pivotX; } set { SetPivot(value, _pivotY, _pivotAsAnchor); } }
        public float pivotY { get { return _pivotY; } set { SetPivot(_pivotX, value, _pivotAsAnchor); } }
        public bool pivotAsAnchor { get { return _pivotAsAnchor; } set { SetPivot(_pivotX, _pivotY, value); } }
        public void SetPivot(float xv, float yv) { SetPivot(xv, yv, false); }
        public void SetPivot(float xv, float yv, bool asAnchor)
        {
            if (_pivotX == xv && _pivotY == yv && _pivotAsAnchor == asAnchor) return;
            _pivotX = xv; _pivotY = yv; _pivotAsAnchor = asAnchor;
            HandlePositionChanged();
        }

        /// <summary>
        /// rotation, alpha, visible, touchable and grayed only store their value in this stub,
        /// whereas FairyGUI also applies them to the display object.
        /// </summary>
        public float rotation { get { return _rotation; } set { _rotation = value; } }
        public float alpha { get { return _alpha; } set { _alpha = value; } }
        public bool visible { get { return _visible; } set { _visible = value; } }
        public bool touchable { get { return _touchable; } set { _touchable = value; } }
        public bool grayed { get { return _grayed; } set { _grayed = value; } }
        public bool enabled { get { return !_grayed && _touchable; } set { grayed = !value; touchable = value; } }
        public int sortingOrder
        {
            get { return _sortingOrder; }
            set
            {
                if (value < 0) value = 0;
                if (_sortingOrder == value) return;
                int old = _sortingOrder;
                _sortingOrder = value;
                if (parent != null) parent.ChildSortingOrderChanged(this, old, value);
            }
        }
        public virtual string text { get { return null; } set { } }
        public virtual string icon { get { return null; } set { } }
        public string resourceURL { get { return packageItem != null ? "ui://" + packageItem.owner.id + packageItem.id : null; } }

        public EventListener onClick { get { return GetListener("onClick"); } }
        public EventListener onTouchBegin { get { return GetListener("onTouchBegin"); } }
        public EventListener onTouchMove { get { return GetListener("onTouchMove"); } }
        public EventListener onTouchEnd { get { return GetListener("onTouchEnd"); } }
        public EventListener onAddedToStage { get { return GetListener("onAddedToStage"); } }
        public EventListener onRemovedFromStage { get { return GetListener("onRemovedFromStage"); } }

        /// <summary>The GRoot this object is under (GRoot.inst when it is under none).</summary>
        public GRoot root
        {
            get
            {
                GObject p = this;
                while (p.parent != null) p = p.parent;
                return p as GRoot ?? GRoot.inst;
            }
        }
        public bool onStage
        {
            get
            {
                GObject p = this;
                while (p.parent != null) p = p.parent;
                return p == GRoot._inst && p != null;
            }
        }

        internal override List<EventDispatcher> BubbleChain()
        {
            List<EventDispatcher> l = new List<EventDispatcher>();
            GObject p = this;
            for (; p != null; p = p.parent) l.Add(p);
            if (onStage) l.Add(Stage.inst);
            return l;
        }

        public void RemoveFromParent() { if (parent != null) parent.RemoveChild(this); }

        // Coordinates: a point in this object's space -> its parent's space (pivot and scale; rotation is ignored).
        internal Vector2 LocalToParent(Vector2 p)
        {
            float px = _pivotX * _width, py = _pivotY * _height;
            float ox = _x - (_pivotAsAnchor ? px : 0), oy = _y - (_pivotAsAnchor ? py : 0);
            return new Vector2(ox + px + (p.x - px) * _scaleX, oy + py + (p.y - py) * _scaleY);
        }
        internal Vector2 ParentToLocal(Vector2 p)
        {
            float px = _pivotX * _width, py = _pivotY * _height;
            float ox = _x - (_pivotAsAnchor ? px : 0), oy = _y - (_pivotAsAnchor ? py : 0);
            return new Vector2((p.x - ox - px) / (_scaleX == 0 ? 1 : _scaleX) + px, (p.y - oy - py) / (_scaleY == 0 ? 1 : _scaleY) + py);
        }
        /// <summary>
        /// Global here means GRoot space, because the chain ends at the root, which sits at the
        /// origin with scale 1 unless changed. In FairyGUI, global means stage pixels, which differ
        /// from GRoot space by the content scale factor.
        /// </summary>
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            for (GObject g = this; g != null; g = g.parent) pt = g.LocalToParent(pt);
            return pt;
        }
        public Vector2 GlobalToLocal(Vector2 pt)
        {
            List<GObject> chain = new List<GObject>();
            for (GObject g = this; g != null; g = g.parent) chain.Add(g);
            for (int i = chain.Count - 1; i >= 0; i--) pt = chain[i].ParentToLocal(pt);
            return pt;
        }
        public Vector2 TransformPoint(Vector2 pt, GObject targetSpace)
        {
            if (targetSpace == this) return pt;
            pt = LocalToGlobal(pt);
            return targetSpace != null ? targetSpace.GlobalToLocal(pt) : pt;
        }
        public Rect TransformRect(Rect rect, GObject targetSpace)
        {
            Vector2 a = TransformPoint(new Vector2(rect.xMin, rect.yMin), targetSpace);
            Vector2 b = TransformPoint(new Vector2(rect.xMax, rect.yMax), targetSpace);
            return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
        }

        protected virtual void HandlePositionChanged() { }
        protected virtual void HandleSizeChanged() { }
        protected virtual void HandleScaleChanged() { }
        public virtual void InvalidateBatchingState() { }

        public GTweener TweenMove(Vector2 endValue, float duration) { return GTween.To(xy, endValue, duration).SetTarget(this, TweenPropType.XY); }
        public GTweener TweenMoveY(float endValue, float duration) { return GTween.To(_y, endValue, duration).SetTarget(this, TweenPropType.Y); }
        public GTweener TweenScale(Vector2 endValue, float duration) { return GTween.To(scale, endValue, duration).SetTarget(this, TweenPropType.Scale); }
        public GTweener TweenResize(Vector2 endValue, float duration) { return GTween.To(size, endValue, duration).SetTarget(this, TweenPropType.Size); }
        public GTweener TweenFade(float endValue, float duration) { return GTween.To(_alpha, endValue, duration).SetTarget(this, TweenPropType.Alpha); }

        public GComponent asCom { get { return this as GComponent; } }
        public GButton asButton { get { return this as GButton; } }
        public GGraph asGraph { get { return this as GGraph; } }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            RemoveFromParent();
            RemoveEventListeners();
            GTween.Kill(this);
            if (displayObject != null) displayObject.Dispose();
        }

        /// <summary>Shown as the package and the code left it: visible, in its group's visibility and its gear page.</summary>
        internal bool shown
        {
            get
            {
                if (!_visible) return false;
                if (group != null && group != this && !group.shown) return false;
                if (gearCtrl == null || parent == null) return true;
                Controller c = parent.GetController(gearCtrl);
                return c == null || Array.IndexOf(gearPages, c.selectedPage) >= 0 || Array.IndexOf(gearPages, c.selectedIndex.ToString()) >= 0;
            }
        }
    }

    public class GComponent : GObject
    {
        internal readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> _controllers = new List<Controller>();
        internal readonly List<Transition> _transitions = new List<Transition>();
        int _sortingChildCount;

        internal override DisplayObject CreateDisplayObject() { return new Container(); }
        public Container container { get { return displayObject as Container; } }
        public ScrollPane scrollPane { get; internal set; }
        public int numChildren { get { return _children.Count; } }
        public List<Controller> Controllers { get { return _controllers; } }

        public GObject AddChild(GObject child) { return AddChildAt(child, _children.Count); }
        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (index < 0 || index > _children.Count) throw new Exception("Invalid child index: " + index + ">" + _children.Count);
            if (child.parent == this) { SetChildIndex(child, index); return child; }
            child.RemoveFromParent();
            int cnt = _children.Count;
            if (child.sortingOrder != 0) { _sortingChildCount++; index = InsertPosForSorting(child); }
            else if (_sortingChildCount > 0 && index > cnt - _sortingChildCount) index = cnt - _sortingChildCount;
            _children.Insert(index, child);
            child.parent = this;
            if (onStage) Broadcast(child, "onAddedToStage");
            return child;
        }
        int InsertPosForSorting(GObject target)
        {
            int i = 0;
            for (; i < _children.Count; i++) if (_children[i] != target && target.sortingOrder < _children[i].sortingOrder) break;
            return i;
        }
        internal void ChildSortingOrderChanged(GObject child, int oldValue, int newValue)
        {
            if (newValue == 0) { _sortingChildCount--; _children.Remove(child); _children.Insert(_children.Count - _sortingChildCount, child); return; }
            if (oldValue == 0) _sortingChildCount++;
            _children.Remove(child);
            _children.Insert(InsertPosForSorting(child), child);
        }
        static void Broadcast(GObject obj, string type)
        {
            List<GObject> all = new List<GObject>();
            Collect(obj, all);
            foreach (GObject g in all) g.DispatchEvent(type);
        }
        static void Collect(GObject obj, List<GObject> all)
        {
            all.Add(obj);
            if (obj is GComponent c) foreach (GObject g in c._children) Collect(g, all);
        }

        public GObject RemoveChild(GObject child) { return RemoveChild(child, false); }
        public GObject RemoveChild(GObject child, bool dispose)
        {
            int i = _children.IndexOf(child);
            if (i != -1) RemoveChildAt(i, dispose);
            return child;
        }
        public GObject RemoveChildAt(int index) { return RemoveChildAt(index, false); }
        public virtual GObject RemoveChildAt(int index, bool dispose)
        {
            if (index < 0 || index >= _children.Count) throw new Exception("Invalid child index: " + index + ">" + _children.Count);
            GObject child = _children[index];
            bool wasOnStage = onStage;
            _children.RemoveAt(index);
            if (child.sortingOrder != 0) _sortingChildCount--;
            child.parent = null;
            if (wasOnStage) Broadcast(child, "onRemovedFromStage");
            if (dispose) child.Dispose();
            return child;
        }

        public GObject GetChildAt(int index)
        {
            if (index < 0 || index >= _children.Count) throw new Exception("Invalid child index: " + index + ">" + _children.Count);
            return _children[index];
        }
        public GObject GetChild(string name) { return _children.Find(c => c.name == name); }
        public GObject[] GetChildren() { return _children.ToArray(); }
        public int GetChildIndex(GObject child) { return _children.IndexOf(child); }
        public void SetChildIndex(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            if (old == -1) throw new ArgumentException("Not a child of this container");
            if (child.sortingOrder != 0) return;
            int cnt = _children.Count;
            if (_sortingChildCount > 0 && index > cnt - _sortingChildCount - 1) index = cnt - _sortingChildCount - 1;
            if (index < 0) index = 0;
            _children.RemoveAt(old);
            _children.Insert(Math.Min(index, _children.Count), child);
        }
        public void SetChildIndexBefore(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            SetChildIndex(child, old < index ? index - 1 : index);
        }

        public void AddController(Controller controller) { controller.parent = this; _controllers.Add(controller); }
        public Controller GetController(string name) { return _controllers.Find(c => c.name == name); }
        public Controller GetControllerAt(int index) { return _controllers[index]; }
        public Transition GetTransition(string name) { return _transitions.Find(t => t.name == name); }
        public Transition GetTransitionAt(int index) { return _transitions[index]; }

        /// <summary>Extension setup (button title/icon, progress bar...) after the children were built.</summary>
        internal virtual void ConstructExtension(System.Xml.Linq.XElement xml) { }
        public virtual void ConstructFromXML(XML xml) { }
        public virtual void ConstructFromResource() { }
        protected virtual void OnUpdate() { }

        internal void UpdateTree()
        {
            if (isDisposed) return;
            OnUpdate();
            foreach (GObject g in _children.ToArray()) if (g is GComponent c && c.parent == this) c.UpdateTree();
        }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (Transition t in _transitions) t.Dispose();
            base.Dispose();
            for (int i = _children.Count - 1; i >= 0; --i)
            {
                GObject obj = _children[i];
                obj.parent = null;
                obj.Dispose();
            }
            _children.Clear();
        }
    }

    public class GRoot : GComponent
    {
        internal static GRoot _inst;
        public static GRoot inst
        {
            get
            {
                // The root is fixed at 1080x1920 in this stub and never follows the screen.
                // FairyGUI sizes it from the screen and the content scale factor.
                if (_inst == null) { _inst = new GRoot(); _inst.name = "GRoot"; _inst.SetSize(1080, 1920); StageEngine.Ensure(); }
                return _inst;
            }
        }

        GGraph _modalLayer;
        readonly List<GObject> _popups = new List<GObject>();

        public GGraph modalLayer
        {
            get
            {
                if (_modalLayer == null)
                {
                    _modalLayer = new GGraph { name = "modalLayer" };
                    _modalLayer.SetSize(width, height);
                    _modalLayer.color = UIConfig.modalLayerColor;
                }
                return _modalLayer;
            }
        }

        public void ShowWindow(Window win) { AddChild(win); AdjustModalLayer(); }
        public void HideWindowImmediately(Window win) { HideWindowImmediately(win, false); }
        public void HideWindowImmediately(Window win, bool dispose)
        {
            if (win.parent == this) RemoveChild(win, dispose);
            else if (dispose) win.Dispose();
            AdjustModalLayer();
        }
        public Window GetTopWindow()
        {
            for (int i = numChildren - 1; i >= 0; i--) if (GetChildAt(i) is Window w) return w;
            return null;
        }
        void AdjustModalLayer()
        {
            for (int i = numChildren - 1; i >= 0; i--)
            {
                if (GetChildAt(i) is Window w && w.modal)
                {
                    if (modalLayer.parent == null) AddChildAt(_modalLayer, i);
                    else SetChildIndexBefore(_modalLayer, i);
                    return;
                }
            }
            if (_modalLayer != null && _modalLayer.parent != null) RemoveChild(_modalLayer);
        }

        /// <summary>
        /// The popup is placed at the target's bottom-left corner in root space, with no check
        /// against the root's edges. FairyGUI moves it above the target or inside the root when it
        /// would not fit. With a null target the popup keeps its own xy here, whereas FairyGUI
        /// places it at the last touch position.
        /// </summary>
        public void ShowPopup(GObject popup, GObject target)
        {
            if (!_popups.Contains(popup)) _popups.Add(popup);
            AddChild(popup);
            if (target != null)
            {
                Vector2 p = target.LocalToGlobal(new Vector2(0, target.height));
                popup.xy = GlobalToLocal(p);
            }
        }
        public void HidePopup(GObject popup)
        {
            _popups.Remove(popup);
            if (popup.parent == this) RemoveChild(popup);
        }
        public bool hasAnyPopup { get { return _popups.Count > 0; } }
        internal void HidePopupsExcept(GObject keep) { foreach (GObject p in _popups.ToArray()) if (p != keep) HidePopup(p); }
    }

    public interface IUISource
    {
        bool loaded { get; }
        void Load(UILoadCallback callback);
    }

    public class Window : GComponent
    {
        GComponent _contentPane;
        readonly List<IUISource> _uiSources = new List<IUISource>();
        bool _inited, _loading;
        public bool modal;

        public Window()
        {
            name = GetType().Name;
            onAddedToStage.Add(__onShown);
            onRemovedFromStage.Add(__onHide);
        }

        public GComponent contentPane
        {
            get { return _contentPane; }
            set
            {
                if (_contentPane == value) return;
                if (_contentPane != null) RemoveChild(_contentPane);
                _contentPane = value;
                if (_contentPane != null)
                {
                    AddChild(_contentPane);
                    SetSize(_contentPane.width, _contentPane.height);
                }
            }
        }
        public bool isShowing { get { return parent != null; } }

        public void AddUISource(IUISource source) { _uiSources.Add(source); }
        public void Show() { GRoot.inst.ShowWindow(this); }
        public void Hide() { if (isShowing) DoHideAnimation(); }
        public virtual void HideImmediately() { root.HideWindowImmediately(this); }

        public void Init()
        {
            if (_inited || _loading) return;
            foreach (IUISource s in _uiSources)
                if (!s.loaded) { s.Load(__uiLoadComplete); _loading = true; }
            if (!_loading) _init();
        }
        void __uiLoadComplete()
        {
            foreach (IUISource s in _uiSources) if (!s.loaded) return;
            _loading = false;
            _init();
        }
        void _init()
        {
            _inited = true;
            OnInit();
            if (isShowing) DoShowAnimation();
        }

        protected virtual void OnInit() { }
        protected virtual void OnShown() { }
        protected virtual void OnHide() { }
        protected virtual void DoShowAnimation() { OnShown(); }
        protected virtual void DoHideAnimation() { HideImmediately(); }

        void __onShown()
        {
            if (!_inited) Init();
            else DoShowAnimation();
        }
        void __onHide() { OnHide(); }

        public override void Dispose()
        {
            if (isDisposed) return;
            if (parent != null) HideImmediately();
            base.Dispose();
        }
    }

    public class Controller : EventDispatcher
    {
        public string name;
        public GComponent parent;
        public bool changing;
        readonly List<string> _pageNames = new List<string>();
        int _selectedIndex = -1, _previousIndex = -1;

        public Controller(string name, IEnumerable<string> pages) { this.name = name; _pageNames.AddRange(pages); if (_pageNames.Count > 0) _selectedIndex = 0; }

        public EventListener onChanged { get { return GetListener("onChanged"); } }
        public int pageCount { get { return _pageNames.Count; } }
        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value) return;
                if (value > _pageNames.Count - 1) throw new IndexOutOfRangeException("" + value);
                changing = true;
                _previousIndex = _selectedIndex;
                _selectedIndex = value;
                DispatchEvent("onChanged");
                changing = false;
            }
        }
        public void SetSelectedIndex(int value)
        {
            if (value > _pageNames.Count - 1) throw new IndexOutOfRangeException("" + value);
            _previousIndex = _selectedIndex; _selectedIndex = value;
        }
        public string selectedPage
        {
            get { return _selectedIndex == -1 ? null : _pageNames[_selectedIndex]; }
            set { int i = _pageNames.IndexOf(value); selectedIndex = i == -1 ? 0 : i; }
        }
        public void SetSelectedPage(string value) { int i = _pageNames.IndexOf(value); SetSelectedIndex(i == -1 ? 0 : i); }
        public string selectedPageId { get { return _selectedIndex == -1 ? null : _selectedIndex.ToString(); } set { selectedIndex = int.Parse(value); } }
        public string GetPageIdByName(string aName) { int i = _pageNames.IndexOf(aName); return i == -1 ? null : i.ToString(); }
        public bool HasPage(string aName) { return _pageNames.IndexOf(aName) != -1; }
    }

    public class Transition
    {
        public string name;
        public GComponent owner { get; private set; }
        public bool invalidateBatchingEveryFrame;
        public float timeScale = 1;
        readonly float _duration;
        readonly Dictionary<string, float> _labels = new Dictionary<string, float>();
        readonly Dictionary<string, TransitionHook> _hooks = new Dictionary<string, TransitionHook>();
        PlayCompleteCallback _onComplete;
        int _totalTimes;
        float _elapsed;
        readonly TimerCallback _tick;

        /// <summary>labels: "name:time,name:time" (a hook whose label has no time runs at the end of each pass).</summary>
        public Transition(GComponent owner, string name, float duration, string labels = null)
        {
            this.owner = owner; this.name = name; _duration = duration;
            if (!string.IsNullOrEmpty(labels))
                foreach (string l in labels.Split(','))
                {
                    string[] p = l.Split(':');
                    _labels[p[0].Trim()] = p.Length > 1 ? float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture) : duration;
                }
            _tick = Tick;
        }

        public bool playing { get; private set; }
        public float totalDuration { get { return _duration; } }

        public void Play() { Play(1, 0, null); }
        public void Play(PlayCompleteCallback onComplete) { Play(1, 0, onComplete); }
        public void Play(int times, float delay, PlayCompleteCallback onComplete) { Play(times, delay, 0, -1, onComplete); }
        /// <summary>
        /// startTime and endTime are ignored, and no child property is animated. A play only runs
        /// the clock, the hooks and the complete callback, whereas FairyGUI applies the
        /// transition's keyframes between those times.
        /// </summary>
        public void Play(int times, float delay, float startTime, float endTime, PlayCompleteCallback onComplete)
        {
            Stop(true, true);
            _totalTimes = times;
            _onComplete = onComplete;
            _elapsed = -delay - 1e-6f; // a label at time 0 is crossed on the first frame
            playing = true;
            Timers.inst.AddUpdate(_tick);
        }

        void Tick(object param)
        {
            float before = _elapsed;
            _elapsed += Timers.deltaTime * timeScale;
            foreach (KeyValuePair<string, TransitionHook> h in new List<KeyValuePair<string, TransitionHook>>(_hooks))
            {
                float at = _labels.TryGetValue(h.Key, out float t) ? t : _duration;
                if (at < _duration && before < at && _elapsed >= at) Safe.Run(() => h.Value());
            }
            if (_elapsed < _duration) return;
            foreach (KeyValuePair<string, TransitionHook> h in new List<KeyValuePair<string, TransitionHook>>(_hooks))
            {
                float at = _labels.TryGetValue(h.Key, out float t) ? t : _duration;
                if (at >= _duration) Safe.Run(() => h.Value());
            }
            if (_totalTimes > 0) _totalTimes--;
            if (_totalTimes == 0) Complete(true);
            else _elapsed = -1e-6f;
        }

        void Complete(bool callback)
        {
            playing = false;
            Timers.inst.Remove(_tick);
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (callback && cb != null) Safe.Run(() => cb());
        }

        public void Stop() { Stop(true, false); }
        /// <summary>
        /// setToComplete is ignored, so stopping never jumps the children to the final frame as
        /// FairyGUI does when it is true. With processCallback false, the pending complete callback
        /// is dropped without being called.
        /// </summary>
        public void Stop(bool setToComplete, bool processCallback) { if (playing) Complete(processCallback); }
        public void SetHook(string label, TransitionHook callback) { if (callback == null) _hooks.Remove(label); else _hooks[label] = callback; }
        public void Dispose() { if (playing) { playing = false; Timers.inst.Remove(_tick); } _onComplete = null; }
    }
}
