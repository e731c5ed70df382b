// A stand-in for the Unity engine: only the members that the game's scripts and the example use.
// No rendering, physics or sound; the host (example/) builds the scenes, runs frames and sends collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Object
    {
        // Clones the original's game object with each of its components into the active scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            var clone = new GameObject(original.gameObject.name);
            foreach (var component in original.gameObject.components)
                clone.Add((Component)component.MemberwiseClone());
            clone.transform.position = position;
            SceneManager.GetActiveScene().objects.Add(clone);
            return clone.GetComponent<T>();
        }

        /// <summary>
        /// Only a GameObject is removed, and at once; Unity also destroys components, and only
        /// after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => SceneManager.GetActiveScene().objects.Remove(obj as GameObject);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool started;

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name, private ones too, on each component.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToList())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A missing method is skipped silently; Unity's SendMessage logs an error by
                // default when no component has it.
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        // Calls the method of that name after time seconds, unless its object has left the active scene by then.
        public void Invoke(string methodName, float time) => Time.invokes.Add((this, methodName, Time.time + time));
    }

    public class Rigidbody2D : Component
    {
        public Vector3 velocity;
    }

    public class AudioClip : Object
    {
        public string name;
        public float length { get; }

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Component
    {
        // There is no sound device: the clip's name is printed.
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum KeyCode { Space, Escape }

    public static class Input
    {
        internal static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        internal static float time;
        internal static List<(MonoBehaviour target, string methodName, float due)> invokes = new List<(MonoBehaviour, string, float)>();

        // One frame of the active scene: Start once to each new object, Update to every live one, then the due invokes.
        public static void RunFrame(float deltaTime, KeyCode? keyDown = null)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Input.keyDown = keyDown;
            var objects = SceneManager.GetActiveScene().objects;
            foreach (var obj in objects.Where(o => !o.started).ToList())
            {
                obj.started = true;
                obj.SendMessage("Start");
            }
            foreach (var obj in objects.ToList())
                if (objects.Contains(obj))
                    obj.SendMessage("Update");
            foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(invoke);
                if (SceneManager.GetActiveScene().objects.Contains(invoke.target.gameObject))
                    invoke.target.gameObject.SendMessage(invoke.methodName);
            }
            Input.keyDown = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Set by the host when play starts; Quit ends it.
        public static bool isPlaying;

        public static void Quit() => isPlaying = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal List<GameObject> objects = new List<GameObject>();

        public GameObject[] GetRootGameObjects() => objects.ToArray();
    }

    public static class SceneManager
    {
        // Set by the host: the objects of the scene of that name.
        public static Func<string, IEnumerable<GameObject>> build = name => new GameObject[0];
        static Scene active = new Scene();

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            // The scene changes at once here, while Unity's LoadScene completes in the next frame.
            active = new Scene { name = sceneName };
            active.objects.AddRange(build(sceneName));
        }
    }
}

namespace UnityEngine.UI
{
    // The clickable: the host sets onClick to a script's public method and calls it.
    public class Button : MonoBehaviour
    {
        public Action onClick;
    }
}
