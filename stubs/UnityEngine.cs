// Stand-in for the Unity engine, which can't run here: only the members the scripts in src/ call,
// plus Engine, the frame loop that the example program drives. A plain replacement, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public class GameObject
    {
        public string name;
        public string tag;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; }

        public GameObject(string name, bool active = true, string tag = "Untagged")
        {
            this.name = name;
            this.tag = tag;
            activeSelf = active;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
                component.Call("OnEnable");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            SendMessage(value ? "OnEnable" : "OnDisable");
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                component.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Calls this component's method of that name, public or private, if it has one, as the engine does.
        /// </summary>
        internal void Call(string methodName, object value = null) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, value == null ? null : new[] { value });
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>
        /// Runs the routine up to its first yield now; the frame loop steps it on from there.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.routines.Add(routine);
        }
    }

    /// <summary>
    /// Keeps the Euler angles, each in [0, 360).
    /// </summary>
    public class Transform
    {
        public float x, y, z;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            x = (x + xAngle) % 360;
            y = (y + yAngle) % 360;
            z = (z + zAngle) % 360;
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine(gameObject.name + ": AudioSource plays");
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal double left;

        public WaitForSeconds(float seconds) => left = seconds;
    }

    public static class Input
    {
        internal static KeyCode? down, up;

        public static bool GetKeyDown(KeyCode key) => down == key;
        public static bool GetKeyUp(KeyCode key) => up == key;
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.nextLevel = index;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept as key=value lines in a file in the working directory, so they last from one run to the next.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>
    /// The frame loop: frames of one fixed length, over the objects of the loaded level.
    /// </summary>
    public static class Engine
    {
        public const double frameTime = 0.02;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<IEnumerator> routines = new List<IEnumerator>();
        internal static int? nextLevel;
        public static int level;
        public static bool quit;
        public static Action<int> buildLevel;

        /// <summary>
        /// Drops the level's objects and routines and has buildLevel make level n's; timeScale and the listener carry over.
        /// </summary>
        public static void Load(int n)
        {
            nextLevel = null;
            level = n;
            objects.Clear();
            routines.Clear();
            buildLevel(n);
        }

        /// <summary>
        /// Start for scripts not yet started, then the frame's events (input, collisions), Update, the routines
        /// on scaled time, and last a level that LoadLevel asked for.
        /// </summary>
        public static void Frame(Action events = null)
        {
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            events?.Invoke();
            foreach (var script in scripts.Where(s => s.gameObject.activeSelf))
                script.Call("Update");
            foreach (var routine in routines.ToList())
                if (!(routine.Current is WaitForSeconds wait && (wait.left -= frameTime * Time.timeScale) > 1e-6) && !routine.MoveNext())
                    routines.Remove(routine);
            if (nextLevel is int n)
                Load(n);
        }
    }
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1f;

        /// <summary>
        /// Like Unity's, the value stays within [minValue, maxValue].
        /// </summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}
