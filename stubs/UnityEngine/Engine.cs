// Stand-in for UnityEngine's services and plain components: Time, Debug, Application, Screen, Input, PlayerPrefs (file-backed),
// Resources (blank placeholder assets), Animator (with host-described animation events), audio, particles, physics bodies, Camera, Canvas.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        static readonly bool verbose = Environment.GetEnvironmentVariable("GAME_LOG") != null;
        /// <summary>
        /// Log prints only when GAME_LOG is set, while Unity always logs.
        /// </summary>
        public static void Log(object message) { if (verbose) Console.Error.WriteLine(message); }
        public static void LogError(object message) => Console.Error.WriteLine("[error] " + message);
    }

    public static class Application
    {
        public static event Action<string> urlOpened;
        public static bool quitRequested { get; private set; }
        public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); urlOpened?.Invoke(url); }
        /// <summary>
        /// Quit only records the request, while a Unity player closes.
        /// </summary>
        public static void Quit() { Console.WriteLine("[quit]"); quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, while Unity reports the real screen or window size in pixels.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        // Host-facing: the key is down during the next frame.
        public static void PressKey(KeyCode key) => down.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        internal static void EndFrame() { down.Clear(); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedPath;
        static bool dirty;

        static string FilePath => Environment.GetEnvironmentVariable("GAME_SAVE_FILE") ?? "game_save.txt";

        static Dictionary<string, string> Data
        {
            get
            {
                if (values != null && loadedPath == FilePath) return values;
                loadedPath = FilePath;
                values = new Dictionary<string, string>();
                if (File.Exists(loadedPath))
                    foreach (var line in File.ReadAllLines(loadedPath))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
                    }
                return values;
            }
        }

        static void Set(string key, string v) { Data[key] = v; dirty = true; }
        public static void SetInt(string key, int value) => Set(key, "i" + value);
        public static void SetFloat(string key, float value) => Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s" + value);
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out var v) && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) dirty = true; }
        public static void DeleteAll() { Data.Clear(); dirty = true; }
        public static void Save() { dirty = true; Flush(); }
        internal static void Flush()
        {
            if (!dirty || values == null) return;
            dirty = false;
            File.WriteAllLines(loadedPath, values.Select(p => p.Key + "\t" + p.Value.Replace("\\", "\\\\").Replace("\n", "\\n")));
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, object> registered = new Dictionary<string, object>();
        // Host-facing: what the game's Resources folders would hold.
        public static void Register(string path, Object asset) => registered[path] = asset;
        public static void Register(string path, Object[] assets) => registered[path] = assets;

        public static Object Load(string path) => registered.TryGetValue(path, out var o) ? o as Object : null;
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return (Object)o;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return null;
            // An unregistered path gives a new blank asset named after the path's last segment,
            // where Unity returns null.
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = path.Substring(path.LastIndexOf('/') + 1);
            return blank;
        }
        public static T[] LoadAll<T>(string path) where T : Object
            => registered.TryGetValue(path, out var o) && o is Object[] all ? all.OfType<T>().ToArray() : new T[0];
        /// <summary>
        /// Nothing is unloaded here, unlike Unity.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public class Sprite : Object { }
    public class Font : Object
    {
        public string[] fontNames => new[] { name };
    }
    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts 1 s unless set, where Unity reports the clip's real length.
        /// </summary>
        public float length { get; set; } = 1f;
    }

    public class AnimationCurve
    {
        /// <summary>
        /// A new curve here returns its input, so 0.5 gives 0.5. A Unity AnimationCurve with no
        /// keys evaluates to 0.
        /// </summary>
        public Func<float, float> curve = t => t;
        public float Evaluate(float time) => curve(time);
    }

    public enum VerticalWrapMode { Truncate, Overflow }

    public class AudioSource : Behaviour
    {
        // Host-facing: every clip any AudioSource played, in order.
        public static readonly List<string> playLog = new List<string>();
        public AudioClip clip;
        public float time, volume = 1f;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop, while in Unity it turns false once a non-looping clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; if (clip != null) playLog.Add(clip.name); }
        public void PlayDelayed(float delay) => PlayerLoop.Schedule(delay, this, Play);
        public void PlayOneShot(AudioClip c, float volumeScale = 1f) { if (c != null) playLog.Add(c.name); }
        public void Stop() { isPlaying = false; PlayerLoop.timers.RemoveAll(t => t.owner == this); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        // Scene data: (bool or state name, delay, method sent to the GameObject); "Entry" fires when the animator is enabled.
        public List<(string key, float delay, string method)> events = new List<(string, float, string)>();

        public void AddEvent(string key, float delay, string method) => events.Add((key, delay, method));
        void Fire(string key)
        {
            foreach (var e in events.Where(e => e.key == key))
                PlayerLoop.Schedule(e.delay / (speed == 0 ? 1 : speed), this, () => { if (isActiveAndEnabled) gameObject.SendMessage(e.method); });
        }
        void OnEnable() => Fire("Entry");
        void OnDisable()   // a deactivated Animator resets its parameters and stops its clips, as in Unity
        {
            bools.Clear();
            PlayerLoop.timers.RemoveAll(t => t.owner == this);
        }
        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out var old);
            bools[name] = value;
            if (value && !old) Fire(name);
        }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => Fire(stateName);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int emitted;
        public float emissionRate, duration = 1f, rateOverTimeMultiplier;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Emit(int count) => emitted += count;
        public EmissionModule emission => new EmissionModule { ps = this };
        public MainModule main => new MainModule { ps = this };
        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public float rateOverTimeMultiplier { get => ps.rateOverTimeMultiplier; set => ps.rateOverTimeMultiplier = value; }
        }
        public struct MainModule
        {
            internal ParticleSystem ps;
            public float duration => ps.duration;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
    }
    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public Vector2 velocity;
        /// <summary>
        /// Adds the force straight to velocity, while Unity divides it by mass and applies it over
        /// the physics step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force;
    }
    public class Collider : Component
    {
        public bool enabled = true;
        // Host-facing: trigger contact, as the enabled colliders on other active objects whose rects (position ± sizeDelta/2) overlap.
        internal static List<Collider> Touching(GameObject go)
        {
            var a = (RectTransform)go.transform;
            bool Near(RectTransform b) => Math.Abs(a.position.x - b.position.x) < (a.sizeDelta.x + b.sizeDelta.x) / 2
                && Math.Abs(a.position.y - b.position.y) < (a.sizeDelta.y + b.sizeDelta.y) / 2;
            if (go.GetComponent<Collider>() == null) return new List<Collider>();
            return PlayerLoop.SceneObjects.Where(g => g != go && g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>())
                .Where(c => c.enabled && Near((RectTransform)c.transform)).ToList();
        }
    }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class Collision2D { public GameObject gameObject; }

    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.SceneObjects.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.isActiveAndEnabled);
        /// <summary>
        /// Makes the ray start at the screen point itself and point along +z, while Unity projects
        /// the point through the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(pos, new Vector3(0, 0, 1));
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
