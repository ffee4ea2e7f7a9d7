// Stand-in for UnityEngine (engine): renderers, particles, sorting groups, canvas, camera, audio components, IMGUI (draw nothing).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Material material { get; set; }
        public Material sharedMaterial { get; set; }
    }

    public sealed class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
    public sealed class ParticleSystemRenderer : Renderer { }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        bool playing = true;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { playing = true; }
        public void Play(bool withChildren) { playing = true; }
        public void Stop() { playing = false; }
        public void Stop(bool withChildren) { playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Simulate(float t) { }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public float scaleFactor { get; set; } = 1f;
    }

    public sealed class Camera : Behaviour
    {
        static Camera mainCamera;
        public static Camera main { get { if (!mainCamera) mainCamera = new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>(); return mainCamera; } }
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public Color backgroundColor { get; set; }
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public bool wordWrap { get; set; }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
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
            float advance = Mathf.Max(1, settings.fontSize) * 0.5f;
            int perLine = Mathf.Max(0, Mathf.FloorToInt(settings.generationExtents.x / advance));
            int lines = Mathf.Max(0, Mathf.FloorToInt(settings.generationExtents.y / Mathf.Max(1, settings.fontSize)));
            characterCountVisible = Mathf.Min(str.Length, perLine * lines);
            return true;
        }
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
        public static string ToJson(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options); }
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

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsTrue(bool condition) { if (!condition) Debug.LogError("Assertion failure. Value was False"); }
        public static void IsTrue(bool condition, string message) { if (!condition) Debug.LogError("Assertion failure. Value was False\n" + message); }
        public static void IsNotNull(object value) { if (value == null || (value is Object o && !o)) Debug.LogError("Assertion failure. Value was Null"); }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>No request reaches a network: every request ends with a connection error.</summary>
    public class UnityWebRequest : System.IDisposable
    {
        public string url { get; set; }
        public string method { get; set; } = "GET";
        public string error { get { return isDone ? "Cannot connect to destination host" : null; } }
        public bool isDone { get; private set; }
        public bool isNetworkError { get { return isDone; } }
        public bool isHttpError { get { return false; } }
        public long responseCode { get { return 0; } }
        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }
        public AsyncOperation SendWebRequest() { isDone = true; var op = new AsyncOperation(); op.Complete(); return op; }
        public void SetRequestHeader(string name, string value) { }
        public void Dispose() { }
    }
}
