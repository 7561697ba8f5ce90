// Stand-in for the Unity engine (UnityEngine): the values, components and services that src/ calls, kept
// plain. Fields marked "host" are set by the host (example/, tests/) in the engine's place: the mouse,
// the keys, the language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    /// <summary>Holds the Euler angles as they are set; eulerAngles reads them back within 0 to 360.</summary>
    public struct Quaternion
    {
        private Vector3 m_euler;

        public static Quaternion identity { get { return new Quaternion(); } }
        /// <summary>
        /// Unity makes a true rotation from these angles and may read back different angles for the
        /// same turn; here Euler(0, 0, -90) reads back (0, 0, 270).
        /// </summary>
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { m_euler = euler }; }
        public Vector3 eulerAngles { get { return new Vector3(Wrap(m_euler.x), Wrap(m_euler.y), Wrap(m_euler.z)); } }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color yellow { get { return new Color(1, 1, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public enum KeyCode { P, R }

    public static class Input
    {
        public static Vector3 mousePosition; // host
        public static readonly HashSet<int> heldButtons = new HashSet<int>(); // host
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(); // host: pressed this frame
        public static bool GetMouseButton(int button) { return heldButtons.Contains(button); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    /// <summary>An orthographic camera: 100 pixels a unit, the screen's centre at (400, 300), depth kept in z.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first camera on an active object, enabled or not and whatever its tag, unlike
        /// Unity, which takes the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * 100f + 400f, (p.y - c.y) * 100f + 300f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3((s.x - 400f) / 100f + c.x, (s.y - 300f) / 100f + c.y, s.z + c.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) { m_bools[name] = value; }
        public void SetFloat(string name, float value) { m_floats[name] = value; }
        /// <summary>
        /// Any name is accepted, and unset ones read false or 0; Unity's Animator has only the
        /// parameters its controller defines.
        /// </summary>
        public bool GetBool(string name) { return m_bools.TryGetValue(name, out bool value) && value; }
        public float GetFloat(string name) { return m_floats.TryGetValue(name, out float value) ? value : 0f; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Collider : Behaviour { }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<(Color color, Vector3 center, float radius)> drawn = new List<(Color, Vector3, float)>();
        public static void DrawSphere(Vector3 center, float radius) { drawn.Add((color, center, radius)); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, unlike Unity, where it turns false when a clip that does
        /// not loop ends; no sound is played.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }

    public enum SystemLanguage { ChineseSimplified, English, French }

    public static class Application
    {
        public static string identifier = "com.example.puzzle";
        public static SystemLanguage systemLanguage = SystemLanguage.English; // host
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>Loads from the Resources folder that the game ships beside its assembly; null when absent.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            T asset = new T { name = Path.GetFileName(path) };
            if (asset is TextAsset textAsset) textAsset.text = File.ReadAllText(file);
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live in memory only and are lost when the process ends, unlike Unity, which keeps
        /// them between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return s_ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { s_ints[key] = value; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredType;
        public RequireComponent(Type requiredType) { this.requiredType = requiredType; }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class DisallowMultipleComponent : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction m_calls;
        public void AddListener(UnityAction call) { m_calls += call; }
        public void Invoke() { if (m_calls != null) m_calls(); }
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> m_calls;
        public void AddListener(UnityAction<T0> call) { m_calls += call; }
        public void Invoke(T0 arg0) { if (m_calls != null) m_calls(arg0); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>Scenes are not written: the host registers how each is built. A load takes effect at the next frame.</summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
        private static string s_active;
        private static string s_pending;

        public static void Register(string name, Action build) { s_builders[name] = build; } // host

        public static void LoadScene(string name) { s_pending = name; }

        public static Scene GetActiveScene() { return new Scene { name = s_active }; }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        internal static void LoadPending()
        {
            if (s_pending == null) return;
            s_active = s_pending;
            s_pending = null;
            foreach (GameObject root in Host.s_objects.Where(o => o.transform.parent == null && !o.m_keep).ToList()) root.DestroyNow();
            // A name that was never registered throws KeyNotFoundException here, after the old
            // scene's objects are already destroyed. Unity instead logs an error and leaves the
            // scene as it is.
            s_builders[s_active]();
        }

        internal static void Clear()
        {
            s_builders.Clear();
            s_active = s_pending = null;
        }
    }
}
