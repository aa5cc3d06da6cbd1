// Stand-in for the Unity engine (UnityEngine), which can't be had here: a plain scene of game objects
// with only the members that the scripts and their host (example/) call. Host effects that have
// nowhere to go here (a level loaded, a URL opened, an animation played) print one line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        bool destroyed;

        public string name { get; set; }

        Object Alive => destroyed ? null : this;

        // as in Unity, a destroyed object equals null
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a?.Alive, b?.Alive);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            // Here Destroy acts at once and ignores a component passed in. Unity defers
            // destruction to the end of the frame and does remove a component.
            if (!(obj is GameObject gameObject)) return;
            GameObject.scene.Remove(gameObject);
            gameObject.components.Clear();
            obj.destroyed = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.SelectMany(go => go.components.Prepend<Object>(go)).OfType<T>().ToArray();
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();

        public static GameObject Find(string name) => scene.FirstOrDefault(go => go.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // calls the method, private or public, on each of the object's scripts that has it
        public void SendMessage(string methodName)
        {
            // In this stub a method that no script has is silently skipped, while Unity's
            // SendMessage logs an error when nothing receives it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public bool loop;
    }

    public class Animator : Component
    {
        public void Play(string stateName) => Console.WriteLine("Play " + stateName);
    }

    public class GUIText : Component { }

    public class GUISkin : Object { }

    public static class GUI
    {
        public static GUISkin skin;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float this[int index] => index == 0 ? x : index == 1 ? y : z;

        /// <summary>
        /// This prints each component in full, while Unity's Vector3.ToString rounds it.
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit { }

    public class Camera : Component
    {
        /// <summary>
        /// This gives the first camera in the scene, while Unity gives the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        // orthographic, one world unit per screen pixel, looking along +z
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
    }

    public class Collider : Component
    {
        // the ray against a box the size of the transform's localScale about its position
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float half = Math.Abs(transform.localScale[i]) / 2;
                float low = transform.position[i] - half - ray.origin[i], high = low + 2 * half;
                if (ray.direction[i] == 0)
                {
                    if (low > 0 || high < 0) return false;
                    continue;
                }
                float t1 = low / ray.direction[i], t2 = high / ray.direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Input
    {
        // set by the host for each frame
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        public static KeyCode keyDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public class WWW
    {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }
}
