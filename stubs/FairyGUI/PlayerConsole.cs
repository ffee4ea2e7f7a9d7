// Stand-in for FairyGUI (UI library, draws nothing): PlayerConsole, the player's screen commands. Dump prints the
// tree under GRoot, Tap raises what a finger would on an object, Where tells where an object is on the screen, Type fills a
// text field (format in CONTRACTS.md).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
    public static class PlayerConsole
    {
        /// <summary>One line per visible object under GRoot.inst, depth-first, two spaces of indent per level.</summary>
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            GRoot r = GRoot.inst;
            for (int i = 0; i < r.numChildren; i++) DumpObject(r.GetChildAt(i), i, 0, sb);
            return sb.ToString();
        }

        static string NameOf(GObject g, int index)
        {
            if (!string.IsNullOrEmpty(g.name)) return g.name;
            return g is Window ? g.GetType().Name : "#" + index;
        }

        static string TextOf(GObject g)
        {
            if (g is GTextField || g is GButton || g is GLabel || g is GComboBox) return g.text;
            if (g is GProgressBar p) return p.value.ToString(CultureInfo.InvariantCulture) + "/" + p.max.ToString(CultureInfo.InvariantCulture);
            return null;
        }

        static void DumpObject(GObject g, int index, int depth, StringBuilder sb)
        {
            if (!g.shown) return;
            sb.Append(' ', depth * 2).Append(g.GetType().Name).Append(' ').Append(NameOf(g, index));
            string t = TextOf(g);
            if (!string.IsNullOrEmpty(t)) sb.Append(" \"").Append(t.Replace("\r", "").Replace("\n", "\\n")).Append('"');
            GComponent c = g as GComponent;
            if (c != null)
                foreach (Controller ctrl in c.Controllers)
                {
                    string page = ctrl.selectedPage;
                    sb.Append(" [").Append(ctrl.name).Append('=').Append(string.IsNullOrEmpty(page) ? ctrl.selectedIndex.ToString() : page).Append(']');
                }
            sb.Append('\n');
            if (c != null) for (int i = 0; i < c.numChildren; i++) DumpObject(c.GetChildAt(i), i, depth + 1, sb);
        }

        static GObject Resolve(string path, out string error)
        {
            error = null;
            GObject cur = GRoot.inst;
            string done = "";
            foreach (string seg in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                GComponent c = cur as GComponent;
                GObject next = null;
                int idx;
                if (c != null && seg.StartsWith("#") && int.TryParse(seg.Substring(1), out idx))
                {
                    if (idx >= 0 && idx < c.numChildren) next = c.GetChildAt(idx);
                }
                else if (c != null)
                {
                    for (int i = 0; i < c.numChildren && (next == null || !next.shown); i++)
                    {
                        GObject g = c.GetChildAt(i);
                        if (NameOf(g, i) == seg && (next == null || g.shown)) next = g;
                    }
                }
                if (next == null) { error = "no object '" + seg + "' under '" + (done.Length == 0 ? "GRoot" : done) + "'"; return null; }
                done = done.Length == 0 ? seg : done + "/" + seg;
                cur = next;
            }
            if (cur == GRoot.inst) { error = "empty path"; return null; }
            return cur;
        }

        static string CheckReachable(GObject g, string path)
        {
            for (GObject p = g; p != null && p != GRoot.inst; p = p.parent)
            {
                if (!p.shown) return "'" + path + "' is not visible (" + NameOf(p, -1) + " is hidden)";
                if (!p.touchable) return "'" + path + "' is not touchable (" + NameOf(p, -1) + " is not touchable)";
            }
            return null;
        }

        /// <summary>Taps the object at PATH: onTouchBegin, onTouchEnd, onClick (bubbling). Null on success.</summary>
        public static string Tap(string path)
        {
            string error;
            GObject g = Resolve(path, out error);
            if (g == null) return error;
            error = CheckReachable(g, path);
            if (error != null) return error;

            GRoot r = GRoot.inst;
            GObject top = g;
            while (top.parent != null && top.parent != r) top = top.parent;
            for (int i = r.numChildren - 1; i > r.GetChildIndex(top); i--)
            {
                // Like FairyGUI's modal layer: what lies below the topmost modal window can't be reached.
                if (r.GetChildAt(i) is Window w && w.modal && w.shown) return "'" + path + "' is covered by the modal window " + NameOf(w, i);
            }
            if (r.hasAnyPopup) r.HidePopupsExcept(top);

            // Real FairyGUI hit-tests the touch point and gives the touch to whatever lies on top
            // there. Here the events go straight to the object found by path, so only a hidden or
            // untouchable ancestor or a covering modal window stops a tap, never another object
            // overlapping it.
            Vector2 pos = g.LocalToGlobal(new Vector2(g.width / 2, g.height / 2));
            Stage s = Stage.inst;
            s.touchPosition = pos;
            s.lastInput = new InputEvent { x = pos.x, y = pos.y };
            try
            {
                s.touchCount = 1;
                g.BubbleEvent("onTouchBegin", null);
                s.touchCount = 0;
                g.BubbleEvent("onTouchEnd", null);
                if (!g.isDisposed) g.BubbleEvent("onClick", null);
            }
            finally
            {
                s.touchCount = 0;
                s.lastInput = null;
            }
            return null;
        }

        /// <summary>Where the object at PATH is on the screen: "PATH at X,Y", its top-left corner in GRoot coordinates.</summary>
        public static string Where(string path)
        {
            string error;
            GObject g = Resolve(path, out error);
            if (g == null) return error;
            Vector2 pos = g.LocalToGlobal(Vector2.zero);
            return path + " at " + pos.x.ToString("F0", CultureInfo.InvariantCulture) + "," + pos.y.ToString("F0", CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the text of the text field at PATH and raises its onChanged. Null on success.</summary>
        public static string Type(string path, string text)
        {
            string error;
            GObject g = Resolve(path, out error);
            if (g == null) return error;
            GTextField tf = g as GTextField;
            if (tf == null) return "'" + path + "' is a " + g.GetType().Name + ", not a text field";
            error = CheckReachable(g, path);
            if (error != null) return error;
            tf.text = text ?? "";
            // FairyGUI raises onChanged on the player's own edits, not when code sets the text.
            // Here it is dispatched by hand after the assignment, and any GTextField is accepted,
            // not only an input field.
            tf.DispatchEvent("onChanged");
            return null;
        }
    }
}
