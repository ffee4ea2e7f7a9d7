// Stand-in for UnityEngine (engine): the player loop behind the objects (lifecycle, coroutines, destroys, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the player stand-in drives the engine with (only the player uses it).</summary>
    public static class EngineHost
    {
        /// <summary>The build's scene list: names by build index, and what builds each scene's objects.</summary>
        public static void SetScenes(string[] names, Action<int> build)
        {
            Engine.sceneNames = names;
            Engine.sceneBuilder = build;
        }
        /// <summary>Loads scene 0 at once (the program's start).</summary>
        public static void LoadFirstScene() { Engine.LoadScene(0); }
        /// <summary>Runs one frame.</summary>
        public static void RunFrame() { Engine.RunFrame(); }
        /// <summary>Calls a message (e.g. OnApplicationPause) on every MonoBehaviour of an active GameObject.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy) Engine.Call(mb, message, args);
        }
        /// <summary>The end of the program: OnApplicationQuit, then every object is destroyed (OnDisable, OnDestroy).</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            foreach (GameObject go in Engine.gameObjects.ToArray())
                if (!go.destroyed && go.transform.parentT == null) Engine.DestroyNow(go);
        }
        /// <summary>A key pressed now is down during the next frame.</summary>
        public static void PressKey(KeyCode key) { Engine.pressedKeys.Add(key); }
        /// <summary>True once Application.Quit was called.</summary>
        public static bool QuitRequested { get { return Engine.quitRequested; } }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string[] sceneNames = new string[0];
        internal static Action<int> sceneBuilder;
        internal static Scene activeScene = new Scene(-1, "");
        internal static bool quitRequested;
        static readonly List<AsyncOperation> sceneOps = new List<AsyncOperation>();
        static Action pendingLoad;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static float realtime { get { return (float)clock.Elapsed.TotalSeconds; } }
        static float lastFrameReal;

        // ---- messages (found by reflection, like Unity's) ----
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static MethodInfo Find(Type t, string name, int argc)
        {
            string key = t.FullName + ":" + name + ":" + argc;
            MethodInfo m;
            if (methodCache.TryGetValue(key, out m)) return m;
            for (Type k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
            methodCache[key] = m;
            return m;
        }
        /// <summary>Calls the message if the behaviour has it; exceptions are logged. True if it had it.</summary>
        internal static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return false;
            object r = null;
            Guard(() => r = m.Invoke(mb, args));
            // A message returning an IEnumerator is run as a coroutine whatever its name,
            // including Update. Unity does this only for some messages, such as Start.
            if (r is IEnumerator e && !mb.destroyed && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e);
            return true;
        }
        internal static object Invoke(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            return m == null ? null : m.Invoke(mb, args);
        }
        internal static void Guard(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- components ----
        internal static Component AddComponent(GameObject go, Type type, Action<Component> init)
        {
            if (type == typeof(Transform) && go.components.Count > 0) return go.transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(r.m_Type0) == null) AddComponent(go, r.m_Type0, null);
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            init?.Invoke(c);
            if (c is MonoBehaviour mb && !go.isAsset)
            {
                behaviours.Add(mb);
                if (go.activeInHierarchy) Awaken(mb);
            }
            return c;
        }
        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Notify(mb, true);
        }
        /// <summary>OnEnable/OnDisable, each only after the other (or, for OnEnable, first).</summary>
        static void Notify(MonoBehaviour mb, bool on)
        {
            if (mb.enableNotified == on) return;
            mb.enableNotified = on;
            Call(mb, on ? "OnEnable" : "OnDisable");
        }
        internal static void EnabledChanged(Behaviour b, bool on)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Notify(mb, on);
        }
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (nowActive) { if (!mb.awoken) Awaken(mb); else if (mb.enabled) Notify(mb, true); }
                    else if (mb.awoken)
                    {
                        Notify(mb, false);
                        StopCoroutines(mb, null);
                    }
                }
            foreach (Transform t in go.transform.children.ToArray())
                if (t.gameObject.activeSelf) ActivationChanged(t.gameObject, nowActive);
        }

        internal static IEnumerable<Object> LiveObjects(Type t)
        {
            foreach (GameObject g in gameObjects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (t.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.components.ToArray()) if (!c.destroyed && t.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- Instantiate: a copy of the object with its components' fields and its children ----
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject go) { GameObject copy = CloneGameObject(go, parent, true); return copy; }
            if (original is Component comp)
            {
                GameObject copy = CloneGameObject(comp.gameObject, parent, true);
                return copy.components[comp.gameObject.components.IndexOf(comp)];
            }
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Any other object comes back as a fresh instance of its type with none of the
            // original's data, where Unity copies its serialized state.
            var o = (Object)Activator.CreateInstance(original.GetType(), true);
            o.name = original.name + "(Clone)";
            return o;
        }
        static GameObject CloneGameObject(GameObject src, Transform parent, bool top)
        {
            var go = new GameObject(top ? src.name + "(Clone)" : src.name, false);
            go.tag = src.tag; go.layer = src.layer;
            Transform st = src.transform;
            go.transform.localPosition = st.localPosition; go.transform.localRotation = st.localRotation; go.transform.localScale = st.localScale;
            if (parent != null) go.transform.SetParent(parent, false);
            if (!src.activeSelf) go.SetActive(false);
            // Each component is awoken as it is added, right after its fields are copied, so its
            // Awake runs before later components and the children exist. Unity awakes the copy
            // only after the whole hierarchy is built.
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed) AddComponent(go, c.GetType(), n => CopyFields(c, n));
            foreach (Transform ch in st.children.ToArray()) CloneGameObject(ch.gameObject, go.transform, false);
            return go;
        }
        static void CopyFields(Component from, Component to)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) f.SetValue(to, f.GetValue(from));
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object o, float at) { destroys.Add(new KeyValuePair<Object, float>(o, at)); }
        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go) DestroyGameObject(go);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c) DestroyComponent(c);
            else o.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && !c.owner.isAsset)
            {
                Notify(mb, false);
                Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            c.owner.components.Remove(c);
            if (c is MonoBehaviour m) { behaviours.Remove(m); StopCoroutines(m, null); }
        }
        static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            foreach (Transform ch in go.transform.children.ToArray()) DestroyGameObject(ch.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && !go.isAsset)
                {
                    Notify(mb, false);
                    Call(mb, "OnDestroy");
                }
                if (c is MonoBehaviour m) { behaviours.Remove(m); StopCoroutines(m, null); }
                c.destroyed = true;
            }
            go.transform.parentT?.children.Remove(go.transform);
            gameObjects.Remove(go);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var c = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour mb, object which)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)mb && (which == null || c.routine == which || (which is string s && c.routine.GetType().Name.Contains("<" + s + ">"))))
                    c.done = true;
        }
        static void Step(Coroutine c)
        {
            c.steppedFrame = Time.frameCount;
            c.waitingOn = null;
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); }
            if (!more || c.done)
            {
                c.done = true;
                // A coroutine waiting on this one goes on in the same frame, as in Unity.
                foreach (Coroutine p in coroutines.ToArray())
                    if (p.waitingOn == (object)c && !p.done && p.owner) Step(p);
                return;
            }
            object cur = c.routine.Current;
            if (cur is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
            else if (cur is IEnumerator e && !(cur is CustomYieldInstruction)) cur = StartCoroutine(c.owner, e);
            c.waitingOn = cur;
        }
        static bool Ready(Coroutine c)
        {
            object w = c.waitingOn;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt;
            if (w is Coroutine n) return n.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            return !(w is WaitForEndOfFrame);
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.steppedFrame == Time.frameCount) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (endOfFrame ? c.waitingOn is WaitForEndOfFrame : Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoad(int index, bool async)
        {
            if (index < 0 || index >= sceneNames.Length)
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation { requestFrame = Time.frameCount };
            op.onLoad = () => LoadScene(index);
            if (async) sceneOps.Add(op);
            else { sceneOps.RemoveAll(o => true); pendingLoad = op.onLoad; }
            return op;
        }
        internal static void LoadScene(int index)
        {
            Scene old = activeScene;
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.transform.parentT == null && !go.keptOnLoad) DestroyGameObject(go);
            foreach (var d in destroys.ToArray()) if (!d.Key) destroys.Remove(d);
            if (old.buildIndex >= 0) { old.loaded = false; SceneManager.RaiseUnloaded(old); }
            var scene = new Scene(index, sceneNames[index]) { loaded = true };
            activeScene = scene;
            Time.timeSinceLevelLoadStart = Time.time;
            Guard(() => sceneBuilder?.Invoke(index));
            SceneManager.RaiseLoaded(scene, LoadSceneMode.Single);
            SceneManager.RaiseActiveChanged(old, scene);
        }

        // ---- one frame ----
        internal static void RunFrame()
        {
            float now = realtime;
            float dt = Math.Min(now - lastFrameReal, Time.maximumDeltaTime);
            lastFrameReal = now;
            Time.Advance(dt);
            keysDown = new HashSet<KeyCode>(pressedKeys);
            pressedKeys.Clear();

            // A frame has no FixedUpdate, physics or rendering step. Only Start, Update,
            // coroutines, LateUpdate, end-of-frame coroutines, delayed destroys and scene loads
            // run, in that order.
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb)) Call(mb, "Update");
            RunCoroutines(false);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb)) Call(mb, "LateUpdate");
            RunCoroutines(true);

            foreach (var d in destroys.ToArray())
                if (Time.time >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }

            // An async load runs at the end of the first frame after its request, once
            // allowSceneActivation is true, at most one per frame and with no progress in between.
            // Unity may take several frames.
            AsyncOperation ready = sceneOps.Find(o => o.requestFrame < Time.frameCount && o.allowSceneActivation);
            Action load = pendingLoad;
            pendingLoad = null;
            if (ready != null) { sceneOps.Remove(ready); load = ready.onLoad; }
            load?.Invoke();
            ready?.Complete();
            keysDown.Clear();
        }
        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }
    }
}
