// Stand-in for FairyGUI (UI library, draws nothing): the widgets GTextField, GRichTextField, GTextInput, GImage,
// GGraph, GLoader, GMovieClip, GGroup, GButton, GLabel, GProgressBar, GSlider, GComboBox, GList, ScrollPane,
// GObjectPool, SwipeGesture and TypingEffect. They keep their state (text, selection, value...).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI
{
    public class GTextField : GObject
    {
        string _text = "";
        TextFormat _format = new TextFormat();
        public AutoSizeType autoSize = AutoSizeType.Both;
        public override string text { get { return _text; } set { _text = value ?? ""; } }
        public TextFormat textFormat { get { return _format; } set { _format = value; } }
        public Color color { get { return _format.color; } set { _format.color = value; } }
    }

    public class GRichTextField : GTextField { }

    public class GTextInput : GTextField
    {
        public EventListener onChanged { get { return GetListener("onChanged"); } }
    }

    /// <summary>
    /// GImage has no members of its own in this stub, unlike FairyGUI's GImage, which carries its
    /// own color, flip and fill settings.
    /// </summary>
    public class GImage : GObject
    {
    }

    public class GGraph : GObject
    {
        public Color color = Color.white;
        /// <summary>Puts a native object in the graph's place: it becomes the graph's displayObject.</summary>
        public void SetNativeObject(DisplayObject obj)
        {
            if (displayObject == obj) return;
            displayObject = obj;
            if (obj != null) obj.gOwner = this;
        }
    }

    /// <summary>
    /// This stub has no frames and no playing state, unlike FairyGUI's GMovieClip, which plays its
    /// animation and exposes playing and frame.
    /// </summary>
    public class GMovieClip : GObject
    {
    }

    /// <summary>Hides its members with it (members name it in the package: group="name").</summary>
    public class GGroup : GObject { }

    public class GLoader : GObject
    {
        string _url;
        public NTexture texture { get; set; }
        public string url
        {
            get { return _url; }
            set
            {
                if (_url == value) return;
                if (texture != null) { FreeExternal(texture); texture = null; }
                _url = value;
                if (!string.IsNullOrEmpty(_url) && !_url.StartsWith("ui://")) LoadExternal();
            }
        }
        public override string icon { get { return _url; } set { url = value; } }
        protected virtual void LoadExternal()
        {
            Texture tex = Resources.Load(url, typeof(Texture2D)) as Texture;
            if (tex != null) onExternalLoadSuccess(new NTexture(tex)); else onExternalLoadFailed();
        }
        protected virtual void FreeExternal(NTexture texture) { }
        protected void onExternalLoadSuccess(NTexture texture) { this.texture = texture; }
        protected void onExternalLoadFailed() { texture = null; }
    }

    public class GButton : GComponent
    {
        protected GObject _titleObject, _iconObject;
        protected Controller _buttonController;
        string _title = "", _icon;
        bool _selected;
        public ButtonMode mode = ButtonMode.Common;
        public bool changeStateOnClick = true;
        public Controller relatedController;
        public string relatedPageId;
        public string selectedTitle, selectedIcon;

        public GButton() { onClick.Add(__click); }

        internal override void ConstructExtension(XElement xml)
        {
            _titleObject = GetChild("title");
            _iconObject = GetChild("icon");
            _buttonController = GetController("button");
            XElement b = xml.Element("Button");
            if (b != null)
            {
                string m = (string)b.Attribute("mode");
                if (m != null) mode = (ButtonMode)Enum.Parse(typeof(ButtonMode), m);
                if (b.Attribute("title") != null) title = (string)b.Attribute("title");
                if (b.Attribute("icon") != null) icon = (string)b.Attribute("icon");
            }
            if (_titleObject != null && string.IsNullOrEmpty(_title) && !string.IsNullOrEmpty(_titleObject.text)) _title = _titleObject.text;
            SetState();
        }

        public string title
        {
            get { return _title; }
            set { _title = value ?? ""; UpdateTitle(); }
        }
        public override string text { get { return title; } set { title = value; } }
        public override string icon
        {
            get { return _icon; }
            set { _icon = value; if (_iconObject != null) _iconObject.icon = _selected && selectedIcon != null ? selectedIcon : value; }
        }
        void UpdateTitle() { if (_titleObject != null) _titleObject.text = _selected && selectedTitle != null ? selectedTitle : _title; }

        public bool selected
        {
            get { return _selected; }
            set
            {
                if (mode == ButtonMode.Common || _selected == value) return;
                _selected = value;
                SetState();
                if (selectedTitle != null) UpdateTitle();
                if (selectedIcon != null) icon = _icon;
                if (relatedController != null && _selected && relatedPageId != null) relatedController.selectedPageId = relatedPageId;
            }
        }
        void SetState()
        {
            if (_buttonController == null) return;
            if (_buttonController.HasPage("up")) _buttonController.selectedPage = _selected ? "down" : "up";
            else if (_buttonController.pageCount > 1) _buttonController.selectedIndex = _selected ? 1 : 0;
        }

        void __click()
        {
            if (mode == ButtonMode.Check)
            {
                if (changeStateOnClick) { selected = !_selected; DispatchEvent("onChanged"); }
            }
            else if (mode == ButtonMode.Radio)
            {
                if (changeStateOnClick && !_selected) { selected = true; DispatchEvent("onChanged"); }
            }
            else if (relatedController != null && relatedPageId != null) relatedController.selectedPageId = relatedPageId;
        }
    }

    public class GLabel : GComponent
    {
        GObject _titleObject, _iconObject;
        string _title = "", _icon;
        internal override void ConstructExtension(XElement xml)
        {
            _titleObject = GetChild("title");
            _iconObject = GetChild("icon");
            XElement l = xml.Element("Label");
            if (l != null && l.Attribute("title") != null) title = (string)l.Attribute("title");
            else if (_titleObject != null && !string.IsNullOrEmpty(_titleObject.text)) _title = _titleObject.text;
        }
        public string title { get { return _title; } set { _title = value ?? ""; if (_titleObject != null) _titleObject.text = _title; } }
        public override string text { get { return title; } set { title = value; } }
        public override string icon { get { return _icon; } set { _icon = value; if (_iconObject != null) _iconObject.icon = value; } }
    }

    public class GProgressBar : GComponent
    {
        double _value, _max = 100, _min;
        internal override void ConstructExtension(XElement xml)
        {
            XElement p = xml.Element("ProgressBar") ?? xml.Element("Slider");
            if (p == null) return;
            if (p.Attribute("min") != null) _min = (double)p.Attribute("min");
            if (p.Attribute("max") != null) _max = (double)p.Attribute("max");
            if (p.Attribute("value") != null) _value = (double)p.Attribute("value");
        }
        public double max { get { return _max; } set { _max = value; } }
        /// <summary>
        /// Setting value here leaves shownValue where it was, unlike FairyGUI, where setting the
        /// value redraws the bar at the new value at once.
        /// </summary>
        public double value { get { return _value; } set { GTween.Kill(this, TweenPropType.Progress, false); _value = value; } }
        public GTweener TweenValue(double value, float duration)
        {
            double old = _value;
            GTweener t = GTween.GetTween(this, TweenPropType.Progress);
            if (t != null) { old = t.value.d; t.Kill(false); }
            _value = value;
            return GTween.ToDouble(old, value, duration).SetTarget(this, TweenPropType.Progress);
        }
        /// <summary>The shown value while a tween runs (the bar shows it; value already holds the end).</summary>
        public double shownValue { get; private set; }
        public void Update(double newValue) { shownValue = newValue; }
    }

    public class GSlider : GProgressBar
    {
    }

    public class GComboBox : GComponent
    {
        protected GComponent dropdown;
        protected GList _list;
        protected GObject _titleObject;
        string[] _items = new string[0], _values = new string[0], _icons;
        int _selectedIndex = -1;
        bool _itemsUpdated = true;

        public GComboBox() { onClick.Add(__click); }
        public EventListener onChanged { get { return GetListener("onChanged"); } }

        internal override void ConstructExtension(XElement xml)
        {
            _titleObject = GetChild("title");
            XElement c = xml.Element("ComboBox");
            if (c != null)
            {
                string d = (string)c.Attribute("dropdown");
                if (!string.IsNullOrEmpty(d)) dropdown = UIPackage.CreateObjectFromURL(d) as GComponent;
                if (c.Attribute("items") != null) _items = ((string)c.Attribute("items")).Split(',');
                if (c.Attribute("values") != null) _values = ((string)c.Attribute("values")).Split(',');
                if (_items.Length > 0) selectedIndex = 0;
            }
            if (dropdown != null) _list = dropdown.GetChild("list") as GList;
            if (_list == null) { _list = new GList { name = "list" }; if (dropdown == null) dropdown = new GComponent(); dropdown.AddChild(_list); }
            _list.onClickItem.Add(__clickItem);
        }

        public string[] items { get { return _items; } set { _items = value ?? new string[0]; _itemsUpdated = true; if (_selectedIndex >= _items.Length) selectedIndex = _items.Length - 1; } }
        public string[] values { get { return _values; } set { _values = value ?? new string[0]; } }
        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value) return;
                _selectedIndex = value;
                text = _selectedIndex >= 0 && _selectedIndex < _items.Length ? _items[_selectedIndex] : "";
            }
        }
        public string value
        {
            get { return _selectedIndex >= 0 && _selectedIndex < _values.Length ? _values[_selectedIndex] : null; }
            set { selectedIndex = Array.IndexOf(_values, value); }
        }
        string _title = "";
        public override string text { get { return _title; } set { _title = value ?? ""; if (_titleObject != null) _titleObject.text = _title; } }

        protected virtual void RenderDropdownList()
        {
            _list.RemoveChildrenToPool();
            for (int i = 0; i < _items.Length; i++)
            {
                GObject item = _list.AddItemFromPool();
                item.text = _items[i];
                item.icon = _icons != null && i < _icons.Length ? _icons[i] : null;
                item.name = i < _values.Length ? _values[i] : string.Empty;
            }
        }
        protected virtual void ShowDropdown()
        {
            if (_itemsUpdated) { _itemsUpdated = false; RenderDropdownList(); }
            _list.selectedIndex = -1;
            root.ShowPopup(dropdown, this);
        }
        void __click() { if (dropdown != null) { if (dropdown.parent != null) root.HidePopup(dropdown); else ShowDropdown(); } }
        void __clickItem(EventContext context)
        {
            root.HidePopup(dropdown);
            _selectedIndex = -1;
            selectedIndex = _list.GetChildIndex((GObject)context.data);
            DispatchEvent("onChanged");
        }
    }

    public class ScrollPane
    {
        public bool touchEffect = true;
        public GComponent owner { get; private set; }
        public ScrollPane(GComponent owner) { this.owner = owner; }
    }

    public class GList : GComponent
    {
        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public ListItemProvider itemProvider;
        public ListSelectionMode selectionMode = ListSelectionMode.Single;
        readonly GObjectPool _pool = new GObjectPool(null);

        public GList() { scrollPane = new ScrollPane(this); }
        public EventListener onClickItem { get { return GetListener("onClickItem"); } }

        public override GObject AddChildAt(GObject child, int index)
        {
            bool added = child.parent != this;
            base.AddChildAt(child, index);
            if (added)
            {
                if (child is GButton b) { b.selected = false; b.changeStateOnClick = false; }
                child.onClick.Add(__clickItem);
            }
            return child;
        }
        public override GObject RemoveChildAt(int index, bool dispose)
        {
            GObject child = base.RemoveChildAt(index, dispose);
            child.onClick.Remove(__clickItem);
            return child;
        }

        public GObject GetFromPool(string url)
        {
            if (string.IsNullOrEmpty(url)) url = defaultItem;
            if (string.IsNullOrEmpty(url)) { Debug.LogError("FairyGUI: list " + name + " has no defaultItem"); return null; }
            GObject obj = _pool.GetObject(url);
            if (obj != null) obj.visible = true;
            return obj;
        }
        public void ReturnToPool(GObject obj) { _pool.ReturnObject(obj); }
        public GObject AddItemFromPool() { return AddItemFromPool(null); }
        public GObject AddItemFromPool(string url) { GObject obj = GetFromPool(url); return obj != null ? AddChild(obj) : null; }
        public void RemoveChildToPoolAt(int index) { ReturnToPool(RemoveChildAt(index)); }
        public void RemoveChildrenToPool() { RemoveChildrenToPool(0, -1); }
        public void RemoveChildrenToPool(int beginIndex, int endIndex)
        {
            if (endIndex < 0 || endIndex >= numChildren) endIndex = numChildren - 1;
            for (int i = beginIndex; i <= endIndex; ++i) RemoveChildToPoolAt(beginIndex);
        }

        public int numItems
        {
            get { return numChildren; }
            set
            {
                int cnt = numChildren;
                if (value > cnt) for (int i = cnt; i < value; i++) AddItemFromPool(itemProvider != null ? itemProvider(i) : null);
                else RemoveChildrenToPool(value, cnt);
                if (itemRenderer != null) for (int i = 0; i < value && i < numChildren; i++) itemRenderer(i, GetChildAt(i));
            }
        }

        public int selectedIndex
        {
            get { for (int i = 0; i < numChildren; i++) if (GetChildAt(i) is GButton b && b.selected) return i; return -1; }
            set { if (value >= 0 && value < numChildren) { if (selectionMode != ListSelectionMode.Single) ClearSelection(); AddSelection(value, false); } else ClearSelection(); }
        }
        public List<int> GetSelection()
        {
            List<int> r = new List<int>();
            for (int i = 0; i < numChildren; i++) if (GetChildAt(i) is GButton b && b.selected) r.Add(i);
            return r;
        }
        public void AddSelection(int index, bool scrollItToView)
        {
            if (selectionMode == ListSelectionMode.None) return;
            if (selectionMode == ListSelectionMode.Single) ClearSelectionExcept(GetChildAt(index));
            if (GetChildAt(index) is GButton b) b.selected = true;
        }
        public void ClearSelection() { ClearSelectionExcept(null); }
        void ClearSelectionExcept(GObject except)
        {
            foreach (GObject g in _children) if (g != except && g is GButton b) b.selected = false;
        }

        void __clickItem(EventContext context)
        {
            GObject item = context.sender as GObject;
            if (item is GButton b && selectionMode != ListSelectionMode.None)
            {
                if (selectionMode == ListSelectionMode.Single) { if (!b.selected) { ClearSelectionExcept(b); b.selected = true; } }
                else b.selected = !b.selected;
            }
            DispatchEvent("onClickItem", item);
        }

        public override void Dispose() { base.Dispose(); _pool.Clear(); }
    }

    public class GObjectPool
    {
        public delegate void InitCallbackDelegate(GObject obj);
        public InitCallbackDelegate initCallback;
        readonly Dictionary<string, Queue<GObject>> _pool = new Dictionary<string, Queue<GObject>>();
        readonly Transform _manager;

        public GObjectPool(Transform manager) { _manager = manager; }
        public void Clear()
        {
            foreach (Queue<GObject> q in _pool.Values) foreach (GObject g in q) g.Dispose();
            _pool.Clear();
        }
        public GObject GetObject(string url)
        {
            url = UIPackage.NormalizeURL(url);
            if (url == null) return null;
            Queue<GObject> q;
            if (_pool.TryGetValue(url, out q) && q.Count > 0) return q.Dequeue();
            GObject obj = UIPackage.CreateObjectFromURL(url);
            if (obj != null && initCallback != null) initCallback(obj);
            return obj;
        }
        public void ReturnObject(GObject obj)
        {
            string url = obj.resourceURL;
            if (url == null) return;
            Queue<GObject> q;
            if (!_pool.TryGetValue(url, out q)) _pool[url] = q = new Queue<GObject>();
            if (!q.Contains(obj)) q.Enqueue(obj);
        }
    }

    public class SwipeGesture : EventDispatcher
    {
        public GObject host { get; private set; }
        public Vector2 delta;
        bool _enabled;
        public SwipeGesture(GObject host) { this.host = host; Enable(true); }
        public EventListener onMove { get { return GetListener("onSwipeMove"); } }
        public EventListener onEnd { get { return GetListener("onSwipeEnd"); } }
        /// <summary>
        /// Enabling only sets a flag in this stub, so onMove and onEnd never fire, unlike
        /// FairyGUI's SwipeGesture, which listens to touches on host.
        /// </summary>
        public void Enable(bool value) { _enabled = value; }
    }

    /// <summary>Prints a text field's text one character at a time.</summary>
    public class TypingEffect
    {
        protected GTextField _textField;
        string _text;
        int _printIndex;
        bool _started;
        public bool Print()
        {
            if (!_started) return false;
            if (_printIndex >= _text.Length) { _started = false; return false; }
            _printIndex++;
            _textField.text = _text.Substring(0, _printIndex);
            return true;
        }
        void __timer(object param) { if (!Print()) Timers.inst.Remove(__timer); }
        public void Cancel()
        {
            if (!_started) return;
            _started = false;
            Timers.inst.Remove(__timer);
            _textField.text = _text;
        }
    }
}
