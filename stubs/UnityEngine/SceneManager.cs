// Stand-in for UnityEngine.SceneManagement (engine): Scene, SceneManager over the player's scene list.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly int index;
        readonly string sceneName;
        internal bool loaded;
        internal Scene(int index, string name) { this.index = index; sceneName = name; loaded = false; }
        public string name { get { return sceneName; } }
        public int buildIndex { get { return index; } }
        public override string ToString() { return sceneName; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() { return Engine.activeScene; }

        public static void LoadScene(string sceneName) { Engine.RequestLoad(IndexOf(sceneName), false); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.RequestLoad(sceneBuildIndex, true); }

        static int IndexOf(string name)
        {
            // An unknown name logs Unity's error text but still passes -1 on to
            // Engine.RequestLoad, whereas Unity stops at the error.
            int i = System.Array.IndexOf(Engine.sceneNames, name);
            if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            return i;
        }

        internal static void RaiseLoaded(Scene s, LoadSceneMode m) { var h = sceneLoaded; if (h != null) Engine.Guard(() => h(s, m)); }
        internal static void RaiseUnloaded(Scene s) { var h = sceneUnloaded; if (h != null) Engine.Guard(() => h(s)); }
        internal static void RaiseActiveChanged(Scene a, Scene b) { var h = activeSceneChanged; if (h != null) Engine.Guard(() => h(a, b)); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
    }
}
