// Stand-in for UnityEngine (engine): renderers, particles, sorting groups, canvas, audio components, IMGUI (draw nothing).

namespace UnityEngine
{
    public class Renderer : Component
    {
        public string sortingLayerName { get; set; } = "Default";
    }

    public sealed class MeshRenderer : Renderer { }
    public sealed class ParticleSystemRenderer : Renderer { }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public int advance { get; set; }
    }

    public class TextGenerationSettings
    {
        public Font font;
        public int fontSize;
        public Vector2 generationExtents;
    }

    public class TextGenerator
    {
        public int characterCountVisible { get; private set; }
        /// <summary>Lays the text out with a fixed advance of half the font size per character.</summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            // Unity measures the font's own glyphs; here fontSize 20 in a 100×50 box gives 10
            // characters a line and 2 lines, so at most 20 are visible.
            float advance = Mathf.Max(1, settings.fontSize) * 0.5f;
            int perLine = Mathf.Max(0, Mathf.FloorToInt(settings.generationExtents.x / advance));
            int lines = Mathf.Max(0, Mathf.FloorToInt(settings.generationExtents.y / Mathf.Max(1, settings.fontSize)));
            characterCountVisible = Mathf.Min(str.Length, perLine * lines);
            return true;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also fills public properties, which Unity's JsonUtility leaves
        /// untouched, as it reads serializable fields only.
        /// </summary>
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
}
