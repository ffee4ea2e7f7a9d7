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
        public bool isLoaded { get { return loaded; } }
        public int handle { get { return index + 1; } }
        public bool IsValid() { return sceneName != null && index >= 0; }
        public override string ToString() { return sceneName; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return Engine.sceneNames.Length; } }
        public static Scene GetActiveScene() { return Engine.activeScene; }

        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex, false); }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(IndexOf(sceneName), false); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.RequestLoad(sceneBuildIndex, true); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestLoad(IndexOf(sceneName), true); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(sceneName); }

        static int IndexOf(string name)
        {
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
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void RemoveListener(UnityAction call) { calls -= call; }
        public void RemoveAllListeners() { calls = null; }
        public void Invoke() { calls?.Invoke(); }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void RemoveListener(UnityAction<T0> call) { calls -= call; }
        public void RemoveAllListeners() { calls = null; }
        public void Invoke(T0 a) { calls?.Invoke(a); }
    }
}
