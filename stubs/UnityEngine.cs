// Stand-in for the Unity engine (the Android player): objects, components and their lifecycle,
// frame time, input, PlayerPrefs and the few value types the game's scripts call. The renderer is
// not rebuilt: what the screen would show is printed, a line each time it changes. Engine is the
// host's side: the program that plays the part of the player starts it, runs frames and presses keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool kept;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The destroy takes effect at once here, taking the object out of Find and marking its
        /// components; Unity's Destroy waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                GameObject.all.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void DontDestroyOnLoad(Object target) => target.kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        /// <summary>
        /// This is a writable field here, while Unity's activeSelf is a read-only property changed
        /// only through SetActive.
        /// </summary>
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf) Console.WriteLine((value ? "show " : "hide ") + name);
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.Methods);
                if (method == null) continue;
                received = true;
                Engine.Call(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
        internal bool started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    public static class Engine
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float time;

        /// <summary>A new session: nothing of the last one is left, then the scene loads.</summary>
        public static void Start(Action scene)
        {
            GameObject.all.ForEach(g => g.kept = false);
            PlayerPrefs.values.Clear();
            invokes.Clear();
            time = 0;
            LoadScene(scene);
        }

        /// <summary>Destroys every object not handed to DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(Action scene)
        {
            GameObject.all.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
            scene();
        }

        public static void Press(KeyCode key) => Input.down.Add(key);

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Live()) Call(b, "Update");
            time += deltaTime;
            foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.target, invoke.method);
            }
            Input.down.Clear();
        }

        private static List<MonoBehaviour> Live() =>
            GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();

        internal static void Call(MonoBehaviour target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, Methods, Type.EmptyTypes);
            if (method != null) Call(target, method, null);
        }

        // Like Unity, an exception in a script is logged and the player goes on.
        internal static void Call(MonoBehaviour target, MethodInfo method, object[] args)
        {
            if (target.destroyed) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// The host's Frame sets this field here; in Unity, scripts can only read it.
        /// </summary>
        public static float deltaTime;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// Fixed to Android in this stub, whereas Unity reports the platform the player actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
    }

    /// <summary>Kept in memory for the session.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        /// <summary>
        /// A settable field here; Unity's Sprite.texture is read-only.
        /// </summary>
        public Texture2D texture;
    }

    public class Material : Object
    {
        private Texture2D texture;

        /// <summary>
        /// Write-only in this stub; Unity's Material.mainTexture can also be read.
        /// </summary>
        public Texture2D mainTexture
        {
            set
            {
                if (value != texture) Console.WriteLine("texture " + name + " " + value.name);
                texture = value;
            }
        }
    }
}
