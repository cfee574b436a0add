// Stand-in for the game engine's player loop: scenes built by the host, the frame loop with the
// engine's message order, coroutines, destroy at the end of the frame and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds here, unlike Unity, where frame time varies with
        /// the machine and its load.
        /// </summary>
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static string pendingScene;
        static float fixedTime;

        /// <summary>Every line logged, for the host to print and the tests to read.</summary>
        public static readonly List<string> log = new List<string>();
        public static Action<string> output = Console.WriteLine;
        public static bool quit;

        /// <summary>All live objects of the scene, for the host.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed);

        public static void Write(string line) { log.Add(line); output?.Invoke(line); }

        /// <summary>Starts a fresh engine: destroys what the last run left, reads the prefs folder.</summary>
        public static void Reset(string prefsFolder)
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); scenes.Clear(); log.Clear();
            pendingScene = null; quit = false; fixedTime = 0;
            Time.Reset();
            Input.Reset();
            GUILayout.Reset();
            Physics.overlaps.Clear();
            // Random gets a fixed seed, so runs repeat exactly, unlike Unity, which seeds its
            // generator differently each run.
            Random.rng = new System.Random(1);
            Advertisements.Advertisement.Reset();
            Application.Reset(prefsFolder);
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        /// <summary>Loads the first scene at once.</summary>
        public static void Start(string scene) { pendingScene = scene; LoadPending(); }

        /// <summary>Keeps an object out of the scene, as a prefab to instantiate.</summary>
        public static void Prefab(GameObject g)
        {
            foreach (GameObject part in g.Hierarchy()) objects.Remove(part);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames && !quit; i++) Step();
        }

        /// <summary>One frame, in the engine's order.</summary>
        public static void Step()
        {
            Input.BeginFrame();
            Time.Advance(FrameTime);
            foreach (MonoBehaviour m in Live()) if (!m.started) { m.started = true; Send(m, "Start"); }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Call("FixedUpdate");
                Physics.Triggers();
            }
            Call("Update");
            foreach (NavMeshAgent agent in Components<NavMeshAgent>()) agent.Move(Time.deltaTime);
            foreach (Coroutine c in coroutines.ToArray())
                if (c.frame < Time.frameCount && Time.time >= c.resumeAt) StepCoroutine(c);
            foreach (Animation a in Components<Animation>()) a.Advance(Time.deltaTime);
            Call("LateUpdate");
            GUILayout.Begin();
            // OnGUI runs once a frame here, unlike Unity, which calls it once per GUI event, with
            // at least a layout and a repaint pass each frame.
            Call("OnGUI");
            GUILayout.End();
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            LoadPending();
        }

        /// <summary>Sends a message with its argument to every live behaviour.</summary>
        public static void Broadcast(string message, object value)
        {
            foreach (MonoBehaviour m in Live()) Send(m, message, new[] { value });
        }

        static IEnumerable<MonoBehaviour> Live() => objects.ToArray().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(m => m.enabled && m.awoken).ToArray();

        static IEnumerable<T> Components<T>() where T : Behaviour => objects.ToArray().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<T>().ToArray()).Where(c => c.enabled).ToArray();

        static void Call(string message)
        {
            foreach (MonoBehaviour m in Live()) if (m.started && m.isActiveAndEnabled && !m.destroyed) Send(m, message);
        }

        /// <summary>Calls a method by name, private ones too; what it throws is logged.</summary>
        internal static void Send(MonoBehaviour m, string message, object[] args = null)
        {
            if (m.destroyed) return;
            var key = (m.GetType(), message + "/" + (args?.Length ?? 0));
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = m.GetType(); t != null && method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == (args?.Length ?? 0));
                methods[key] = method;
            }
            if (method == null) return;
            try
            {
                object result = method.Invoke(m, args);
                if (result is IEnumerator e && method.ReturnType == typeof(IEnumerator)) m.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException, m, message); }
            catch (ArgumentException ex) { LogException(ex, m, message); }
        }

        static void LogException(Exception ex, MonoBehaviour m, string message) =>
            Write($"Exception: {ex.GetType().Name}: {ex.Message} (in {m.GetType().Name}.{message} on '{m.name}')");

        internal static void StepCoroutine(Coroutine c)
        {
            if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { LogException(ex, c.owner, "coroutine"); more = false; }
            if (!more || c.done) { c.done = true; coroutines.Remove(c); return; }
            c.frame = Time.frameCount;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        /// <summary>Awake and OnEnable for the objects of a hierarchy that has become active.</summary>
        internal static void Activate(GameObject root)
        {
            if (building) return;
            foreach (GameObject g in root.Hierarchy().ToArray())
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) Wake(m);
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (GameObject g in root.Hierarchy().ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
                    if (m.enabled && m.awoken) Send(m, "OnDisable");
                coroutines.RemoveAll(c => c.owner.gameObject == g);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                foreach (GameObject part in g.Hierarchy().ToArray())
                {
                    foreach (MonoBehaviour m in part.components.OfType<MonoBehaviour>().ToArray())
                        if (m.awoken) Send(m, "OnDestroy");
                    foreach (Component c in part.components) c.destroyed = true;
                    part.destroyed = true;
                    objects.Remove(part);
                }
                g.transform.parent = null;
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    if (m.isActiveAndEnabled) Send(m, "OnDisable");
                    Send(m, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keep) DestroyNow(g);
            Application.loadedLevelName = name;
            Write("Scene loaded: " + name);
            int first = objects.Count;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (GameObject g in objects.Skip(first).ToArray()) if (g.transform.parent == null && g.activeInHierarchy) Activate(g);
        }

        /// <summary>Copies an object with its children; references inside the copy point into it.</summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
            copy.objectName = source.objectName + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            if (copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject { objectName = source.objectName, tag = source.tag, layer = source.layer, activeSelfValue = source.activeSelfValue };
            map[source] = g;
            objects.Add(g);
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.CloneFor(g);
                if (copy is MonoBehaviour m) { m.awoken = false; m.started = false; }
                g.Attach(copy);
                map[c] = copy;
                if (copy is Transform t) { g.transform = t; t.parent = parent; }
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
            return g;
        }
    }
}
