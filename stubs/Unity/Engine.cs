/*
 * Stand-in for the Unity engine's player loop (not Unity itself). It keeps the live objects, runs
 * the life cycle (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnDisable,
 * OnDestroy), coroutines and deferred Destroy, builds scenes with the host's builders and runs the
 * callbacks that other threads post, all on the one thread that calls Step.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static string pendingScene;
        static AsyncOperation pendingOperation;
        static int building;
        static readonly List<GameObject> built = new List<GameObject>();

        /// <summary>Every line that Debug.Log, print and logged exceptions wrote.</summary>
        public static readonly List<string> Log = new List<string>();
        public static Action<string> LogSink = Console.WriteLine;
        /// <summary>Runs once a frame after LateUpdate with the frame's delta time (tweens).</summary>
        public static event Action<float> Frame;
        public static bool InternetReachable = true;
        public static string ActiveScene = "";

        public static void RegisterScene(string name, Action build) { builders[name] = build; }

        /// <summary>Thread-safe: the action runs on the main loop at the start of a later frame.</summary>
        public static void Post(Action action) { posted.Enqueue(action); }

        public static void Write(string line)
        {
            lock (Log) Log.Add(line);
            LogSink?.Invoke(line);
        }

        internal static void Catch(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- scenes ----
        internal static void RequestScene(string name, AsyncOperation operation)
        {
            pendingScene = name;
            pendingOperation = operation;
        }

        /// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the builder runs.</summary>
        public static void LoadNow(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent && !o.isAsset).ToList())
                DestroyNow(go);
            ActiveScene = name;
            if (!builders.TryGetValue(name, out Action build))
                Debug.LogWarning("Scene '" + name + "' has no builder; it loads empty.");
            Build(() => build?.Invoke());
            SceneManagement.SceneManager.RaiseLoaded(name);
        }

        /// <summary>Runs code that creates objects as a scene file would: Awake and OnEnable come after it, on the active ones.</summary>
        public static void Build(Action create)
        {
            building++;
            try { create(); }
            finally { building--; }
            if (building > 0) return;
            List<GameObject> created = built.ToList();
            built.Clear();
            foreach (GameObject go in created)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToList()) Awaken(c);
        }

        internal static void Created(GameObject go)
        {
            objects.Add(go);
            if (building > 0) built.Add(go);
        }

        internal static bool Building { get { return building > 0; } }

        // ---- life cycle ----
        internal static void Awaken(Component c)
        {
            if (c.destroyed || c.awake) return;
            c.awake = true;
            if (c is MonoBehaviour mb)
            {
                mb.InitialiseSerialised();
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Enabled(b);
        }

        internal static void Enabled(Behaviour b)
        {
            b.OnEnabledInternal();
            if (b is MonoBehaviour) Send(b, "OnEnable");
        }

        internal static void Disabled(Behaviour b)
        {
            if (b is MonoBehaviour) Send(b, "OnDisable");
            b.OnDisabledInternal();
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[(type, name)] = m;
            return m;
        }

        internal static void Send(Component c, string message, bool argument = true)
        {
            MethodInfo m = Method(c.GetType(), message);
            if (m == null) return;
            Catch(() =>
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { argument });
                if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            });
        }

        /// <summary>Destroyed this frame (as a duplicate singleton in Awake): it never starts.</summary>
        static bool Doomed(Component c)
        {
            if (destroyQueue.Contains(c)) return true;
            for (Transform t = c.transform; t != null; t = t.parent)
                if (destroyQueue.Contains(t.gameObject)) return true;
            return false;
        }

        static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>One frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            if (pendingScene != null)
            {
                AsyncOperation operation = pendingOperation;
                // In this stub, a new operation's progress rises 0.3 each Step, so from 0 it takes
                // three frames to reach 0.9, and the scene loads on the fourth no matter what the
                // scene holds. In Unity, progress follows the actual loading work.
                if (operation != null && operation.progress < 0.9f)
                    operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
                else
                {
                    string name = pendingScene;
                    pendingScene = null;
                    pendingOperation = null;
                    LoadNow(name);
                    if (operation != null) { operation.progress = 1f; operation.isDone = true; }
                }
            }
            // Only what was posted before this frame: an action that posts again runs next frame.
            for (int n = posted.Count; n > 0 && posted.TryDequeue(out Action action); n--) Catch(action);

            MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.awake && Live(mb) && !Doomed(mb)) { mb.started = true; Send(mb, "Start"); }
            // In this stub, FixedUpdate is sent exactly once per Step, right after Start and
            // before Update. Unity runs it on its fixed timestep instead, which can be zero or
            // several times in one frame depending on elapsed time.
            foreach (MonoBehaviour mb in live) if (mb.started && Live(mb)) Send(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in live) if (mb.started && Live(mb)) Send(mb, "Update");
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) { coroutines.Remove(co); continue; }
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                if (co.Ready()) co.Advance();
                if (co.done) coroutines.Remove(co);
            }
            foreach (MonoBehaviour mb in live) if (mb.started && Live(mb)) Send(mb, "LateUpdate");
            Catch(() => Frame?.Invoke(deltaTime));
            GUILayout.BeginFrame();
            // In this stub, OnGUI is sent once per Step. Unity calls it once for each GUI event,
            // so it runs at least for layout and repaint every frame, plus once for each input
            // event.
            foreach (MonoBehaviour mb in live) if (Live(mb)) Send(mb, "OnGUI");
            GUILayout.EndFrame();
            FlushDestroy();
        }

        // ---- coroutines ----
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            co.Advance();
            if (!co.done) coroutines.Add(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Coroutine only)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner && (only == null || c == only)).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object o)
        {
            if (o is null || o.destroyed) return;
            if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        static void FlushDestroy()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c) DestroyComponent(c);
                else o.destroyed = true;
            }
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            bool wasActive = go.activeInHierarchy;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToList())
            {
                if (c is Behaviour b && wasActive && b.enabled && c.awake) Disabled(b);
                if (c.awake && c is MonoBehaviour) Send(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            go.transform.Detach();
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.enabled && c.awake && c.gameObject.activeInHierarchy) Disabled(b);
            if (c.awake && c is MonoBehaviour) Send(c, "OnDestroy");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        /// <summary>The device sends the application to the background (true) or brings it back (false): OnApplicationPause on every live script.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) Send(mb, "OnApplicationPause", paused);
        }

        /// <summary>OnApplicationPause and OnApplicationQuit on every live script.</summary>
        public static void Quit()
        {
            Pause(true);
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) Send(mb, "OnApplicationQuit");
        }

        /// <summary>Destroys everything (DontDestroyOnLoad objects too) and forgets all state: a fresh player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            while (posted.TryDequeue(out _)) { }
            pendingScene = null;
            pendingOperation = null;
            ActiveScene = "";
            InternetReachable = true;
            Time.Reset();
            PlayerPrefs.Reload();
            GUILayout.Reset();
            SceneManagement.SceneManager.Reset();
            lock (Log) Log.Clear();
            // A fresh player is a fresh process: the scripts' static events and listeners start empty.
            foreach (Type type in typeof(Engine).Assembly.GetTypes().Where(t => t.Namespace == null || !t.Namespace.StartsWith("UnityEngine") && !t.Namespace.StartsWith("DG")))
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !f.IsLiteral && !type.ContainsGenericParameters) f.SetValue(null, null);
        }

        /// <summary>Marks a template as an asset (a prefab): out of the scene, never started, only copied.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isAsset = true;
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.isAsset = true;
            return go;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        int waitFrame;
        float waitUntil;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (waitFor)
            {
                case null: return Time.frameCount > waitFrame;
                case WaitForSeconds _: return Time.time >= waitUntil;
                case Coroutine c: return c.done && Time.frameCount > waitFrame;
                case AsyncOperation a: return a.isDone;
                case WWW w: return w.isDone;
                default: return Time.frameCount > waitFrame;
            }
        }

        internal void Advance()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!more) { stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waitFor = current;
                waitFrame = Time.frameCount;
                if (current is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                return;
            }
            done = true;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }

        internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Engine.Write("Warning: " + message); }
        public static void LogError(object message) { Engine.Write("Error: " + message); }
        public static void LogException(Exception e) { Engine.Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
    }
}
