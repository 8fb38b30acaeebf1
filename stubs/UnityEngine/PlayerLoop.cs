// Stand-in for Unity's player loop and scene manager (host-facing PlayerLoop; UnityEngine.SceneManagement): lifecycle messages, invokes, coroutines, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Timer { public double at; public Object owner; public Action action; }

        internal static readonly List<GameObject> allObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Behaviour> pendingWake = new List<Behaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        internal static int frame;

        // Every exception a script threw inside a callback (Unity logs them and goes on).
        public static readonly List<Exception> Errors = new List<Exception>();
        public static IEnumerable<GameObject> SceneObjects => allObjects.Where(g => !g.IsAsset);
        public static IEnumerable<GameObject> RootObjects => SceneObjects.Where(g => g.transform.parent == null);

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 1f / 30f) Step(1f / 30f);
        }

        static double clock;

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            clock += dt;   // a double clock: float time loses whole frames once it grows large
            Time.time = (float)clock;
            foreach (var b in behaviours.ToList())
                if (!b.destroyed && b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            // Only Update is sent each frame; Unity also sends FixedUpdate and LateUpdate, which
            // this loop never calls.
            foreach (var b in behaviours.ToList())
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (var t in timers.Where(t => t.at <= clock + 1e-5).ToList())
            {
                timers.Remove(t);
                if (t.owner is null || t.owner != null) Guard(t.action);
            }
            foreach (var c in coroutines.ToList()) Resume(c);
            coroutines.RemoveAll(c => c.done);
            DG.Tweening.TweenRunner.Step(dt);
            behaviours.RemoveAll(b => b.destroyed);
            Input.EndFrame();
            PlayerPrefs.Flush();
            SceneManagement.SceneManager.ApplyPendingLoad();
        }

        // Host-facing: a message to every active script (e.g. OnApplicationPause).
        public static void SendToAll(string message, object arg)
        {
            foreach (var b in behaviours.ToList()) if (!b.destroyed && b.isActiveAndEnabled) Call(b, message, arg);
        }

        internal static void Schedule(float delay, Object owner, Action action)
            => timers.Add(new Timer { at = clock + delay, owner = owner, action = action });

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Report(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine("[exception] " + e);
        }

        // Calls a message method by name, of any access level, as Unity does; its IEnumerator result runs as a coroutine.
        internal static object Call(Object target, string name, object arg = null)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, name)] = m;
            }
            if (m == null) return null;
            object result = null;
            var ps = m.GetParameters();
            Guard(() => result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) }));
            if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            return result;
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (building) { pendingWake.Add(b); return; }
            if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            if (b is MonoBehaviour m) behaviours.Add(m);
            Call(b, "Awake");
            if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToList())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (!b.awoken) Wake(b);
                else if (b.enabledField) Call(b, "OnEnable");
            }
            foreach (var child in go.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToList())
                if (c is Behaviour b && b.awoken && b.enabledField && !b.destroyed) { Call(b, "OnDisable"); StopCoroutines(b); }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void Kill(Behaviour b, bool wasActive)
        {
            if (wasActive && b.awoken && b.enabledField) Call(b, "OnDisable");
            if (b.awoken) Call(b, "OnDestroy");
            StopCoroutines(b);
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner)) c.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (c.done || c.frame == frame) return;
            if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            if (clock + 1e-5 < c.waitUntil) return;
            if (c.waitFor is Coroutine k && !k.done) return;
            c.waitFor = null;
            Advance(c);
        }

        static void Advance(Coroutine c)
        {
            c.frame = frame;
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool moved = false;
                Guard(() => moved = top.MoveNext());
                if (!moved) { c.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case WaitForSeconds w: c.waitUntil = clock + w.seconds; return;
                    case null: return;
                    default: c.waitFor = top.Current; return;
                }
            }
            c.done = true;
        }

        internal static void LoadScene(Action build)
        {
            foreach (var root in RootObjects.ToList()) root.DestroyTree();
            allObjects.RemoveAll(g => g.IsAsset);   // the last build's prefabs: still usable, no longer walked
            timers.RemoveAll(t => !(t.owner is null) && t.owner == null);
            building = true;
            try { Guard(build); }
            finally { building = false; }
            foreach (var b in pendingWake.ToList()) Wake(b);
            pendingWake.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double waitUntil;
        internal object waitFor;
        internal bool done;
        internal int frame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always reports a finished operation, so a coroutine yielding one resumes on the next
        /// step, where Unity waits until the load or unload really ends.
        /// </summary>
        public bool isDone => true;
        public float progress => 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;
        static string pending;

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) { pending = name; }
        public static void LoadScene(int buildIndex) => LoadScene(scenes[buildIndex].name);
        /// <summary>
        /// Returns a finished operation without unloading anything or touching the active scene,
        /// unlike Unity, which unloads the scene with that build index.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(int buildIndex) => new AsyncOperation();

        internal static void ApplyPendingLoad()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) { Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings."); return; }
            active = new Scene { name = name, buildIndex = index };
            PlayerLoop.LoadScene(scenes[index].build);
        }
    }
}
