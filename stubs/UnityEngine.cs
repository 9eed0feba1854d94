// Stand-in for the Unity engine, so that the scripts build and run under the .NET SDK: no rendering, no
// physics, a scene kept in a list, and a clock that the host steps a frame at a time with Engine.Step (not
// Unity's: each frame sends Start once to each new script of an active object, then FixedUpdate, then runs
// the Invokes and Destroys that have come due). Only the members that the project calls are here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        static List<(float at, MonoBehaviour owner, string name, Action run)> due = new List<(float, MonoBehaviour, string, Action)>();

        public static void NewScene()
        {
            scene.Clear();
            due.Clear();
            Time.time = 0;
        }

        public static void Step(int frames = 1)
        {
            for (; frames > 0; frames--)
            {
                foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
                {
                    script.started = true;
                    script.Call("Start");
                }
                foreach (MonoBehaviour script in Scripts()) script.Call("FixedUpdate");
                Time.time += Time.deltaTime;
                foreach (var d in due.Where(d => d.at <= Time.time + 0.001f).ToList())
                {
                    due.Remove(d);
                    d.run();
                }
            }
        }

        internal static void Later(float delay, Action run, MonoBehaviour owner = null, string name = null) => due.Add((Time.time + delay, owner, name, run));

        internal static void Cancel(MonoBehaviour owner, string name) => due.RemoveAll(d => d.owner == owner && d.name == name);

        /// <summary>
        /// Only each object's own flag counts, so a child of an inactive parent still runs and is
        /// found, unlike Unity, which checks activeInHierarchy.
        /// </summary>
        internal static IEnumerable<Component> ActiveComponents() => scene.Where(g => g.activeSelf).SelectMany(g => g.components);

        static List<MonoBehaviour> Scripts() => ActiveComponents().OfType<MonoBehaviour>().ToList();
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static void Destroy(Object obj, float t) => Engine.Later(t, obj.OnDestroyed);

        internal virtual void OnDestroyed() => destroyed = true;

        public static Object FindObjectOfType(Type type) => Engine.ActiveComponents().FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            // A name no script defines is skipped silently; Unity's SendMessage logs an error by
            // default when nothing receives it.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName);
        }

        internal override void OnDestroyed()
        {
            destroyed = true;
            Engine.scene.Remove(this);
            foreach (Component component in components) component.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.OnDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Later(time, () => { if (this) Call(methodName); }, this, methodName);

        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);

        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform = value;
                // The old parent keeps this child and a null value throws, unlike Unity, which
                // moves the child and accepts null.
                value.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// relativeTo is ignored and angles are summed and wrapped with %, so they can go negative;
        /// Unity turns by quaternion and reports 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
    }

    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors[name];
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// The flag never clears, unlike Unity, where isPlaying turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }
}
