// Stand-in for UnityEngine (engine): assets (TextAsset, Texture2D, Sprite, AudioClip, Font...) and Resources over Assets/Resources.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 4;
        public virtual int height { get; set; } = 4;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void Apply() { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        /// <summary>
        /// This only checks that bytes were given, and the size stays as it was. Unity decodes the
        /// PNG or JPG and resizes the texture to the image.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// This is always 0, where Unity gives the clip's length in seconds.
        /// </summary>
        public float length { get { return 0f; } }
    }

    public class Font : Object
    {
        public Font() { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        /// <summary>Every character advances half the font size (nothing is rasterised).</summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { index = ch, size = size, advance = (size + 1) / 2 };
            return true;
        }
    }

    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); } }

        // The file <path>.<any extension> under Assets/Resources; names match without regard to case, as in Unity.
        static string FindFile(string path)
        {
            string dir = Root;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(dir)) return null;
                bool last = i == parts.Length - 1;
                string[] entries = last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
                Array.Sort(entries, StringComparer.Ordinal);
                string found = null;
                foreach (string e in entries)
                {
                    string n = last ? Path.GetFileNameWithoutExtension(e) : Path.GetFileName(e);
                    if (e.EndsWith(".meta") || !string.Equals(n, parts[i], StringComparison.OrdinalIgnoreCase)) continue;
                    if (found == null || n == parts[i]) found = e;
                    if (n == parts[i]) break;
                }
                if (found == null) return null;
                dir = found;
            }
            return dir;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path.Contains("://")) return null;   // a URL is no resource
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Type t = systemTypeInstance;
            if (t == typeof(TextAsset) || t == typeof(Object))
            {
                string f = FindFile(path);
                if (f != null) return new TextAsset(File.ReadAllBytes(f)) { name = name };
                if (t == typeof(TextAsset)) return null;
            }
            Object o;
            // These types are made whether or not a file exists, so they never load as null. Unity
            // returns null for a missing resource.
            if (t == typeof(GameObject) || t == typeof(Object)) o = new GameObject(name, true);
            else if (t == typeof(Texture2D) || t == typeof(Texture)) o = new Texture2D(4, 4);
            else if (t == typeof(Sprite)) o = new Sprite();
            else if (t == typeof(AudioClip)) o = new AudioClip();
            else if (t == typeof(Font)) o = new Font();
            else if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name, true, t).GetComponent(t);
            else o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var r = new ResourceRequest { resource = Load<T>(path) };
            // The load is done within the call. In Unity the request may finish on a later frame.
            r.Complete();
            return r;
        }
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
