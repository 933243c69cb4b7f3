// Stand-in for the Unity engine (not available here): the player loop, time, input, prefs,
// application, logging and scene loading. Host is the one entry that is not Unity's: the program
// that plays the scripts runs the frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Coroutine handle = new Coroutine();
            public int frame;
            public float until = float.MinValue;
            public bool endOfFrame;
            public Coroutine waitFor;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        internal static bool building;
        internal static string pendingScene;
        internal static int frame;

        /// <summary>Seconds a frame lasts.</summary>
        public static float frameTime = 0.02f;
        /// <summary>What the scripts logged, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Whether the log is also written to the console.</summary>
        public static bool Echo;
        public static bool QuitRequested;

        /// <summary>Objects made inside wake (Awake, OnEnable) only at the end, as a scene's do once all are wired.</summary>
        public static IDisposable Building()
        {
            bool outer = building;
            building = true;
            return new Done(() =>
            {
                building = outer;
                if (!outer)
                    foreach (GameObject go in objects.ToList())
                        if (go.activeInHierarchy) WakeAll(go, false);
            });
        }
        class Done : IDisposable
        {
            Action action;
            public Done(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }

        /// <summary>Ends every object, timer and key, as at a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); Log.Clear();
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.releaseNext.Clear();
            Time.timeScale = 1; Time.timeValue = 0; Time.timeSinceLevelLoad = 0;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            pendingScene = null; SceneManager.active = ""; QuitRequested = false;
        }

        public static void Press(KeyCode key) { Input.held.Add(key); Input.down.Add(key); Input.releaseNext.Add(key); }
        public static void Hold(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
        public static void Release(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }

        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 1e-4));
            for (int i = 0; i < n && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            // FixedUpdate and the rigidbody step run exactly once per frame whenever timeScale is
            // above zero. Unity instead runs them as many times as fixed steps fit into the scaled
            // time that has passed, so a timeScale of 0.5 would run them only every other frame.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.timeValue += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            foreach (Behaviour b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
            if (Time.timeScale > 0)
            {
                foreach (Behaviour b in Live()) Call(b, "FixedUpdate");
                foreach (Rigidbody r in objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()))
                    r.Step(Time.deltaTime);
            }
            foreach (Behaviour b in Live()) if (b.started) Call(b, "Update");
            foreach (Invocation i in invokes.ToList())
                if (invokes.Contains(i) && Time.time >= i.at)
                {
                    invokes.Remove(i);
                    if (i.owner) Call(i.owner, i.method);
                }
            foreach (Routine r in routines.ToList())
                if (!r.endOfFrame && frame > r.frame && Time.time >= r.until && (r.waitFor == null || r.waitFor.done)) Step(r);
            foreach (Behaviour b in Live()) if (b.started) Call(b, "LateUpdate");
            foreach (Routine r in routines.ToList()) if (r.endOfFrame) Step(r);

            Input.down.Clear();
            Input.up.Clear();
            foreach (KeyCode k in Input.releaseNext) { Input.held.Remove(k); Input.up.Add(k); }
            Input.releaseNext.Clear();
            foreach (var d in doomed.ToList())
                if (Time.time >= d.Value) { doomed.Remove(d); DestroyNow(d.Key); }
            if (pendingScene != null) LoadNow();
        }

        static IEnumerable<Behaviour> Live()
        {
            return objects.ToList().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Behaviour>().ToList())
                .Where(b => !b.destroyed && b.isActiveAndEnabled);
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToList()) if (go.transform.parent == null && !go.kept) DestroyNow(go);
            invokes.RemoveAll(i => !i.owner);
            routines.RemoveAll(r => !r.owner);
            SceneManager.active = name;
            Time.timeSinceLevelLoad = 0;
            // Loading creates no objects of its own here. It destroys the roots that are not kept
            // and raises sceneLoaded inside Building, so whatever the handlers create wakes only
            // once all of it exists. Unity also builds the scene's saved objects.
            using (Building()) SceneManager.Loaded(name);
            int index = Math.Max(0, Array.IndexOf(SceneManager.scenesInBuild ?? new string[0], name));
            foreach (Behaviour b in Live()) Call(b, "OnLevelWasLoaded", index, true);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            var go = obj as GameObject;
            var c = obj as Component;
            if (c is Transform) go = c.gameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) { go.activeSelfValue = false; ActivationChanged(go, true); }
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component k in go.components.ToList()) Gone(k);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else
            {
                if (c is Behaviour && c.enableCalled && c.gameObject.activeInHierarchy) Disable((Behaviour)c);
                Gone(c);
                c.gameObject.components.Remove(c);
            }
        }

        static void Gone(Component c)
        {
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            routines.RemoveAll(r => r.owner == c);
        }

        /// <summary>Runs Awake and OnEnable on a newly active component.</summary>
        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c is Behaviour && ((Behaviour)c).enabled && !c.enableCalled && !c.destroyed && c.gameObject.activeInHierarchy) Enable((Behaviour)c);
        }

        internal static void Enable(Behaviour b) { b.enableCalled = true; Call(b, "OnEnable"); }
        internal static void Disable(Behaviour b)
        {
            b.enableCalled = false;
            Call(b, "OnDisable");
            // Disabling a behaviour here also drops its coroutines. Unity keeps a disabled
            // MonoBehaviour's coroutines running and stops them only when the object is
            // deactivated or destroyed.
            routines.RemoveAll(r => r.owner == b);
        }

        static void WakeAll(GameObject go, bool all)
        {
            foreach (Component c in go.components.ToList()) if (!c.destroyed && go.activeInHierarchy) Wake(c);
            if (all) foreach (Transform t in go.transform.children.ToList()) if (t.gameObject.activeSelf) WakeAll(t.gameObject, true);
        }

        static void SleepAll(GameObject go)
        {
            foreach (Transform t in go.transform.children.ToList()) if (t.gameObject.activeSelf) SleepAll(t.gameObject);
            foreach (Component c in go.components.ToList()) if (c is Behaviour && c.enableCalled) Disable((Behaviour)c);
            routines.RemoveAll(r => r.owner.gameObject == go);
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now == was || building) return;
            if (now) WakeAll(go, true); else SleepAll(go);
        }

        static MethodInfo[] Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                {
                    var here = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                    if (here.Length > 0) found = here;
                }
                methods[key] = found = found ?? new MethodInfo[0];
            }
            return found;
        }

        /// <summary>Calls a script message, the most derived method of that name; false if there is none.</summary>
        internal static bool Call(Component c, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = Find(c.GetType(), name).OrderByDescending(x => x.GetParameters().Length == (withArg ? 1 : 0))
                .FirstOrDefault(x => x.GetParameters().Length == 0 || (withArg && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
            if (m == null) return false;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                r.handle.done = true;
                return r.handle;
            }
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        static void Step(Routine r)
        {
            if (!routines.Contains(r)) return;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType().Name);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                r.handle.done = true;
                return;
            }
            object y = r.body.Current;
            r.frame = frame;
            r.endOfFrame = y is WaitForEndOfFrame;
            r.until = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : float.MinValue;
            r.waitFor = y as Coroutine;
        }
    }

    public static class Time
    {
        internal static double timeValue;
        public static float time { get { return (float)timeValue; } }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// This value is read-only and always equals Host.frameTime, unlike Unity, where scripts
        /// can set it.
        /// </summary>
        public static float fixedDeltaTime { get { return Host.frameTime; } }
        public static float timeScale = 1;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    /// <summary>
    /// Only these keys exist here; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape, Return }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// This does nothing, so values live only in memory for the life of the process, unlike
        /// Unity, which writes them to disk.
        /// </summary>
        public static void Save() { }
        static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Application
    {
        public static string identifier = "com.company.game";
        public static string companyName = "Company";
        /// <summary>
        /// Quitting only sets the flag that stops Host.Run and logs the call; Unity shuts the
        /// player down.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// The address is only logged, not opened as Unity would.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("Error: " + message); }
        static void Write(string line)
        {
            Host.Log.Add(line);
            if (Host.Echo) Console.WriteLine("  log: " + line);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";
        /// <summary>The scenes in the build, set by the host; a name not in it is not loaded.</summary>
        public static string[] scenesInBuild;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void LoadScene(string sceneName)
        {
            // While scenesInBuild is null, any name is accepted. Unity always rejects a name that
            // is not in the build settings.
            if (scenesInBuild != null && Array.IndexOf(scenesInBuild, sceneName) < 0)
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else
                Host.pendingScene = sceneName;
        }

        internal static void Loaded(string name)
        {
            if (sceneLoaded != null) sceneLoaded(new Scene { name = name }, LoadSceneMode.Single);
        }
    }
}
