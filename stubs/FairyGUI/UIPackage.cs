// Stand-in for FairyGUI (UI library, draws nothing): UIPackage (reads the plain package descriptions
// Assets/Resources/UI/<Package>.xml and builds components with their children, controllers and transitions),
// PackageItem, ObjectType, UIObjectFactory, UIPanel and FairyGUI.Utils.XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public enum ObjectType { Image, MovieClip, Swf, Graph, Loader, Group, Text, RichText, InputText, Component, List, Label, Button, ComboBox, ProgressBar, Slider, ScrollBar, Tree, Loader3D }

    public class PackageItem
    {
        public UIPackage owner;
        public string id, name;
        public ObjectType objectType;
        public int width, height;
        internal XElement xml;
    }

    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> _byId = new Dictionary<string, UIPackage>(), _byName = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, Dictionary<string, string>> _strings = new Dictionary<string, Dictionary<string, string>>();
        readonly Dictionary<string, PackageItem> _itemsById = new Dictionary<string, PackageItem>(), _itemsByName = new Dictionary<string, PackageItem>();

        public string id { get; private set; }
        public string name { get; private set; }
        public string assetPath { get; private set; }

        public static UIPackage AddPackage(string assetPath)
        {
            foreach (UIPackage p in _byId.Values) if (p.assetPath == assetPath) return p;
            // Loads the TextAsset at assetPath itself and reads it as a plain XML description,
            // whereas FairyGUI loads assetPath + "_fui" as a binary package and builds its items
            // from that data.
            TextAsset ta = Resources.Load<TextAsset>(assetPath);
            if (ta == null) throw new Exception("FairyGUI: Cannot load ui package in '" + assetPath + "'");
            XElement root = XDocument.Parse(ta.text).Root;
            UIPackage pkg = new UIPackage { id = (string)root.Attribute("id"), name = (string)root.Attribute("name"), assetPath = assetPath };
            foreach (XElement c in root.Elements("component"))
            {
                PackageItem pi = new PackageItem { owner = pkg, id = (string)c.Attribute("id"), name = (string)c.Attribute("name"), xml = c };
                string ext = (string)c.Attribute("extention") ?? "";
                pi.objectType = ext == "" ? ObjectType.Component : (ObjectType)Enum.Parse(typeof(ObjectType), ext);
                Vector2 s = Vec(c, "size", new Vector2(100, 100));
                pi.width = (int)s.x; pi.height = (int)s.y;
                pkg._itemsById[pi.id] = pi;
                pkg._itemsByName[pi.name] = pi;
            }
            _byId[pkg.id] = pkg;
            _byName[pkg.name] = pkg;
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            UIPackage pkg;
            if (!_byId.TryGetValue(packageIdOrName, out pkg) && !_byName.TryGetValue(packageIdOrName, out pkg))
                throw new Exception("FairyGUI: '" + packageIdOrName + "' is not a valid package id or name.");
            // Only drops the package from the two lookup tables; FairyGUI also disposes the
            // removed package and unloads the resources it loaded.
            _byId.Remove(pkg.id);
            _byName.Remove(pkg.name);
        }
        public static UIPackage GetById(string id) { UIPackage p; _byId.TryGetValue(id, out p); return p; }
        public static UIPackage GetByName(string name) { UIPackage p; _byName.TryGetValue(name, out p); return p; }

        public PackageItem GetItem(string itemId) { PackageItem pi; _itemsById.TryGetValue(itemId, out pi); return pi; }
        public PackageItem GetItemByName(string itemName) { PackageItem pi; _itemsByName.TryGetValue(itemName, out pi); return pi; }

        public static GObject CreateObject(string pkgName, string resName) { return CreateObject(pkgName, resName, null); }
        public static GObject CreateObject(string pkgName, string resName, Type userClass)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null) { Debug.LogError("FairyGUI: package not added - " + pkgName + " (creating " + resName + ")"); return null; }
            return pkg.CreateObject(resName, userClass);
        }
        public GObject CreateObject(string resName, Type userClass)
        {
            PackageItem pi = GetItemByName(resName);
            if (pi == null) { Debug.LogError("FairyGUI: resource not found - " + resName + " in " + name); return null; }
            return Build(pi, userClass);
        }
        public static GObject CreateObjectFromURL(string url)
        {
            PackageItem pi = GetItemByURL(url);
            if (pi == null) { Debug.LogError("FairyGUI: resource not found - " + url); return null; }
            return pi.owner.Build(pi, null);
        }

        public static PackageItem GetItemByURL(string url)
        {
            if (url == null) return null;
            int pos1 = url.IndexOf("//");
            if (pos1 == -1) return null;
            int pos2 = url.IndexOf('/', pos1 + 2);
            if (pos2 == -1)
            {
                if (url.Length <= 13) return null;
                UIPackage pkg = GetById(url.Substring(5, 8));
                return pkg != null ? pkg.GetItem(url.Substring(13)) : null;
            }
            UIPackage p = GetByName(url.Substring(pos1 + 2, pos2 - pos1 - 2));
            return p != null ? p.GetItemByName(url.Substring(pos2 + 1)) : null;
        }
        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            PackageItem pi = pkg != null ? pkg.GetItemByName(resName) : null;
            return pi != null ? "ui://" + pkg.id + pi.id : null;
        }
        public static string NormalizeURL(string url)
        {
            if (url == null) return null;
            int pos1 = url.IndexOf("//");
            if (pos1 == -1) return null;
            int pos2 = url.IndexOf('/', pos1 + 2);
            if (pos2 == -1) return url;
            return GetItemURL(url.Substring(pos1 + 2, pos2 - pos1 - 2), url.Substring(pos2 + 1));
        }

        /// <summary>Translations: &lt;string name="[pkgId][componentId]-[childName]"&gt;text&lt;/string&gt;, applied to components built later.</summary>
        public static void SetStringsSource(XML source)
        {
            _strings.Clear();
            if (source == null) return;
            foreach (XML s in source.Elements("string"))
            {
                string key = s.GetAttribute("name"), text = s.text;
                int i = key == null ? -1 : key.IndexOf('-');
                if (i == -1) continue;
                Dictionary<string, string> col;
                if (!_strings.TryGetValue(key.Substring(0, i), out col)) _strings[key.Substring(0, i)] = col = new Dictionary<string, string>();
                col[key.Substring(i + 1)] = text;
            }
        }

        static Vector2 Vec(XElement e, string attr, Vector2 def)
        {
            string v = (string)e.Attribute(attr);
            if (string.IsNullOrEmpty(v)) return def;
            string[] p = v.Split(',');
            return new Vector2(F(p[0]), F(p.Length > 1 ? p[1] : p[0]));
        }
        static float F(string s) { return float.Parse(s.Trim(), CultureInfo.InvariantCulture); }
        static bool B(XElement e, string attr, bool def) { string v = (string)e.Attribute(attr); return v == null ? def : v == "true"; }

        internal GObject Build(PackageItem pi, Type userClass)
        {
            XElement x = pi.xml;
            Type t = userClass ?? UIObjectFactory.ExtensionFor("ui://" + id + pi.id) ?? UIObjectFactory.TypeOf(pi.objectType);
            GComponent c = (GComponent)Activator.CreateInstance(t);
            c.packageItem = pi;
            c.name = pi.name;
            c.SetSize(pi.width, pi.height);
            foreach (XElement ce in x.Elements("controller"))
            {
                string pages = (string)ce.Attribute("pages") ?? "";
                Controller ctrl = new Controller((string)ce.Attribute("name") ?? "", pages.Length == 0 ? new string[0] : pages.Split(','));
                string sel = (string)ce.Attribute("selected") ?? "0";
                int si;
                if (ctrl.pageCount > 0) { if (int.TryParse(sel, out si)) ctrl.SetSelectedIndex(si); else ctrl.SetSelectedPage(sel); }
                c.AddController(ctrl);
            }
            Dictionary<string, string> strings;
            _strings.TryGetValue(id + pi.id, out strings);
            List<KeyValuePair<GObject, XElement>> built = new List<KeyValuePair<GObject, XElement>>();
            XElement dl = x.Element("displayList");
            if (dl != null)
                foreach (XElement ce in dl.Elements())
                {
                    GObject child = CreateChild(ce);
                    if (child == null) continue;
                    Setup(child, ce);
                    string tr;
                    // Translations are looked up here by the child's name, whereas FairyGUI keys
                    // them by the element id stored in the package.
                    if (strings != null && strings.TryGetValue(child.name, out tr)) child.text = tr;
                    c.AddChild(child);
                    built.Add(new KeyValuePair<GObject, XElement>(child, ce));
                }
            foreach (KeyValuePair<GObject, XElement> kv in built)
            {
                string g = (string)kv.Value.Attribute("group");
                if (g != null) kv.Key.group = c.GetChild(g) as GGroup;
                string rc = (string)kv.Value.Attribute("controller");
                if (rc != null && kv.Key is GButton b)
                {
                    b.relatedController = c.GetController(rc);
                    string page = (string)kv.Value.Attribute("page") ?? "0";
                    b.relatedPageId = b.relatedController == null ? null : b.relatedController.GetPageIdByName(page) ?? page;
                }
            }
            foreach (XElement te in x.Elements("transition"))
                c._transitions.Add(new Transition(c, (string)te.Attribute("name") ?? "", (float?)te.Attribute("duration") ?? 0, (string)te.Attribute("labels")));
            c.ConstructExtension(x);
            c.ConstructFromXML(new XML(x));
            c.ConstructFromResource();
            return c;
        }

        GObject CreateChild(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "image": return new GImage();
                case "movieclip": return new GMovieClip();
                case "graph": return new GGraph();
                case "loader": return UIObjectFactory.NewObject(ObjectType.Loader);
                case "text": return B(e, "input", false) ? new GTextInput() : new GTextField();
                case "richtext": return new GRichTextField();
                case "group": return new GGroup();
                case "list":
                    GList list = new GList { defaultItem = (string)e.Attribute("defaultItem") };
                    string mode = (string)e.Attribute("selectionMode");
                    if (mode != null) list.selectionMode = (ListSelectionMode)Enum.Parse(typeof(ListSelectionMode), mode.Replace("MultipleSingleClick", "Multiple_SingleClick"));
                    return list;
                case "component":
                    string pkgId = (string)e.Attribute("pkg");
                    UIPackage pkg = pkgId == null ? this : GetById(pkgId) ?? GetByName(pkgId);
                    PackageItem pi = pkg != null ? pkg.GetItem((string)e.Attribute("src")) : null;
                    if (pi == null)
                    {
                        Debug.LogError("FairyGUI: resource not found - ui://" + (pkgId ?? id) + (string)e.Attribute("src") + " (child " + (string)e.Attribute("name") + " in " + name + ")");
                        return new GComponent();
                    }
                    return pi.owner.Build(pi, null);
            }
            Debug.LogWarning("FairyGUI: unknown child type " + e.Name.LocalName + " in package " + name);
            return null;
        }

        static void Setup(GObject g, XElement e)
        {
            g.name = (string)e.Attribute("name") ?? "";
            g.id = (string)e.Attribute("id") ?? g.name;
            Vector2 pv = Vec(e, "pivot", Vector2.zero);
            g.SetPivot(pv.x, pv.y, B(e, "anchor", false));
            Vector2 sz = Vec(e, "size", g is GComponent && g.packageItem != null ? g.size : new Vector2(100, 100));
            g.SetSize(sz.x, sz.y);
            g.xy = Vec(e, "xy", Vector2.zero);
            g.scale = Vec(e, "scale", Vector2.one);
            g.rotation = (float?)e.Attribute("rotation") ?? 0;
            g.alpha = (float?)e.Attribute("alpha") ?? 1;
            g.visible = B(e, "visible", true);
            g.touchable = B(e, "touchable", true);
            g.grayed = B(e, "grayed", false);
            string gear = (string)e.Attribute("gearDisplay");
            if (!string.IsNullOrEmpty(gear))
            {
                int i = gear.IndexOf(':');
                g.gearCtrl = gear.Substring(0, i);
                g.gearPages = gear.Substring(i + 1).Split(',');
            }
            string text = (string)e.Attribute("text") ?? (string)e.Attribute("title");
            if (text != null) g.text = text;
            if (e.Attribute("icon") != null) g.icon = (string)e.Attribute("icon");
            if (e.Attribute("url") != null) g.icon = (string)e.Attribute("url");
            if (g is GButton b && e.Attribute("selected") != null) b.selected = B(e, "selected", false);
            if (e.Attribute("sortingOrder") != null) g.sortingOrder = (int)e.Attribute("sortingOrder");
        }
    }

    public static class UIObjectFactory
    {
        static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();
        static Type _loaderType;

        public static void SetPackageItemExtension(string url, Type type)
        {
            if (url == null) throw new Exception("Invaild url: " + url);
            _extensions[url] = type;
        }
        public static void SetLoaderExtension(Type type) { _loaderType = type; }
        internal static Type ExtensionFor(string url) { Type t; _extensions.TryGetValue(url, out t); return t; }

        internal static Type TypeOf(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.Image: return typeof(GImage);
                case ObjectType.MovieClip: return typeof(GMovieClip);
                case ObjectType.Graph: return typeof(GGraph);
                case ObjectType.Group: return typeof(GGroup);
                case ObjectType.Text: return typeof(GTextField);
                case ObjectType.RichText: return typeof(GRichTextField);
                case ObjectType.InputText: return typeof(GTextInput);
                case ObjectType.List: return typeof(GList);
                case ObjectType.Label: return typeof(GLabel);
                case ObjectType.Button: return typeof(GButton);
                case ObjectType.ComboBox: return typeof(GComboBox);
                case ObjectType.ProgressBar: return typeof(GProgressBar);
                case ObjectType.Slider: return typeof(GSlider);
                case ObjectType.Loader: return _loaderType ?? typeof(GLoader);
                // ScrollBar, Tree, Loader3D and Swf come out here as a plain GComponent, whereas
                // FairyGUI builds a GScrollBar, GTree and GLoader3D for the first three.
                default: return typeof(GComponent);
            }
        }
        public static GObject NewObject(ObjectType type) { return (GObject)Activator.CreateInstance(TypeOf(type)); }
    }

    /// <summary>A scene's UI: CreateUI() builds packageName/componentName and puts it under GRoot (at the bottom).</summary>
    public class UIPanel : MonoBehaviour
    {
        public string packageName, componentName;
        GComponent _ui;
        public GComponent ui { get { return _ui; } }

        public void CreateUI()
        {
            if (_ui != null) { _ui.Dispose(); _ui = null; }
            _ui = UIPackage.CreateObject(packageName, componentName) as GComponent;
            if (_ui == null) { Debug.LogError("FairyGUI: Cannot create " + componentName + " in " + packageName); return; }
            _ui.name = componentName;
            // The view goes in as GRoot's bottom child, whereas FairyGUI's UIPanel puts it in a
            // container on the panel's own GameObject.
            GRoot.inst.AddChildAt(_ui, 0);
        }

        void OnDestroy()
        {
            if (_ui != null) { _ui.Dispose(); _ui = null; }
        }
    }
}

namespace FairyGUI.Utils
{
    /// <summary>An XML element: its name, text, attributes and child elements.</summary>
    public class XML
    {
        readonly XElement _x;
        public XML(string XmlString) { _x = XDocument.Parse(XmlString).Root; }
        internal XML(XElement x) { _x = x; }

        public string text { get { return _x.Value; } set { _x.Value = value ?? ""; } }
        public string GetAttribute(string attrName) { return (string)_x.Attribute(attrName); }
        public List<XML> Elements(string selector)
        {
            List<XML> r = new List<XML>();
            foreach (XElement e in _x.Elements()) if (selector == null || e.Name.LocalName == selector) r.Add(new XML(e));
            return r;
        }
    }
}
