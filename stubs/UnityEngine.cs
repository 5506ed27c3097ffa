// A stand-in for the Unity engine, the game's host, which is not rebuilt here: only the members
// that the scripts call, what a scene needs to create its objects, and the engine's frame loop.
// It has no physics beyond moving bodies by their velocity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public static readonly Vector3 zero;
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public enum ForceMode
    {
        Force,
        VelocityChange
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow
    }

    public class Object
    {
        // The live GameObjects; a component is live while its GameObject is.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal bool kept;

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live<T>().FirstOrDefault();
        }

        public static void Destroy(Object obj)
        {
            scene.Remove(obj as GameObject);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            obj.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.fresh.Add(behaviour);
            }
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;

        // A body of mass 1: a force acts for one frame.
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            float scale = mode == ForceMode.Force ? Time.deltaTime : 1;
            velocity = new Vector3(velocity.x + x * scale, velocity.y + y * scale, velocity.z + z * scale);
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((Engine.time + time, this, methodName));
        }
    }

    public static class Input
    {
        // The keys held, KeyCodes or key names, set by whoever drives the game.
        public static readonly HashSet<object> held = new HashSet<object>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quitAsked;

        public static void Quit()
        {
            quitAsked = true;
        }
    }

    // The engine's part that runs the scripts, one frame a call.
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
        internal static readonly List<(double due, MonoBehaviour target, string method)> invokes = new();
        internal static double time;

        public static void RunFrame()
        {
            List<MonoBehaviour> started = fresh.ToList();
            fresh.Clear();
            SendToLive(started, "Awake");
            SendToLive(started, "Start");
            SendToLive(Live<MonoBehaviour>(), "FixedUpdate");
            foreach (Rigidbody body in Live<Rigidbody>())
            {
                Vector3 p = body.transform.position;
                Vector3 v = body.velocity;
                body.transform.position = new Vector3(p.x + v.x * Time.deltaTime, p.y + v.y * Time.deltaTime, p.z + v.z * Time.deltaTime);
            }
            SendToLive(Live<MonoBehaviour>(), "Update");
            time += Time.deltaTime;
            // The frames' float lengths do not add up to whole seconds exactly.
            foreach (var call in invokes.Where(c => c.due <= time + 1e-6).ToList())
            {
                invokes.Remove(call);
                SendToLive(new[] { call.target }, call.method);
            }
            if (SceneManager.loading is int index)
            {
                SceneManager.loading = null;
                SceneManager.active = index;
                Object.scene.RemoveAll(o => !o.kept);
                SceneManager.scenes[index]();
            }
        }

        // Sends a message as the engine does: calls the behaviour's method of that name, if it has one.
        public static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }

        internal static List<T> Live<T>()
        {
            return Object.scene.SelectMany(o => o.components).OfType<T>().ToList();
        }

        // A behaviour whose object was destroyed or unloaded gets no more messages, nor its Invoke calls.
        static void SendToLive(IEnumerable<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Object.scene.Contains(behaviour.gameObject))
                {
                    Send(behaviour, message);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The host's builder of each scene, by build index.
        public static Action[] scenes;
        internal static int? loading;
        internal static int active = -1;

        // Unity loads the scene at the end of the current frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            loading = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
