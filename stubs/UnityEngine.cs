// Stand-in for the Unity engine: only what the scripts and the example call. No physics or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3();
    }

    public struct Quaternion { }

    public enum KeyCode { None, Escape }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation;
        List<Transform> children = new List<Transform>();
        public void SetParent(Transform parent) => parent.children.Add(this);
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Collider : Component { }
    public class Rigidbody : Component { public Vector3 velocity, angularVelocity; }
    public class AudioSource : Component { public int plays; public void Play() => plays++; }

    public class Animator : Component
    {
        public string state;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // By name, public or not; the value goes only to a method that takes one.
        internal object Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void StartCoroutine(string method) => Engine.Run((IEnumerator)Call(method));
    }

    public class GameObject
    {
        public string name, tag;
        public Transform transform;
        public bool active { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public void SendMessage(string method, object value = null)
        {
            // A method that no behaviour has is silently skipped, unlike Unity's default
            // SendMessage, which logs an error when nothing receives it.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method, value);
        }
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)>();

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
        }

        public static void Frame()
        {
            foreach (var b in objects.ToList().Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (!b.started) { b.started = true; b.Call("Start"); }
                b.Call("Update");
            }
            foreach (var r in routines.ToList().Where(r => Time.time >= r.wake))
            {
                routines.Remove(r);
                Run(r.routine);
            }
            Input.key = KeyCode.None;
            Time.time += Time.deltaTime;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Every frame advances the clock by this fixed amount, unlike Unity, where deltaTime is
        /// measured per frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        internal static KeyCode key;
        public static void Press(KeyCode pressed) => key = pressed;
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit;
        public static string loadedLevelName;
        public static void Quit() => quit = true;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
