// A stand-in for the Unity engine: the scene, the frame loop and a plain physics step. Unity has no
// such class; it holds what the host needs to build a scene and run its frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene's objects and runs their frames: Start, FixedUpdate, the physics step, then
    /// Update.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();

        static bool running;
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        /// <summary>
        /// Empties the scene, for a new one.
        /// </summary>
        public static void Clear()
        {
            scene.Clear();
            started.Clear();
            overlaps.Clear();
            running = false;
        }

        /// <summary>
        /// A template outside the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Runs Awake, then Start, on every component of the scene the host has built and wired.
        /// </summary>
        public static void Start()
        {
            running = true;
            foreach (GameObject gameObject in Active())
            {
                Awake(gameObject);
            }
            StartPending();
        }

        /// <summary>
        /// Runs one frame in which the given key or mouse button goes down.
        /// </summary>
        public static void Frame(float deltaTime, KeyCode keyDown = KeyCode.None, int mouseButtonDown = -1)
        {
            Time.deltaTime = deltaTime;
            Input.keyDown = keyDown;
            Input.mouseButtonDown = mouseButtonDown;

            StartPending();
            Send("FixedUpdate");
            Simulate(deltaTime);
            Send("Update");

            Input.keyDown = KeyCode.None;
            Input.mouseButtonDown = -1;
        }

        internal static IEnumerable<GameObject> Active()
        {
            return scene.Where(go => go.activeSelf).ToList();
        }

        internal static void Awake(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
            {
                Awake(behaviour);
            }
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (running)
            {
                Call(behaviour, "Awake");
            }
        }

        static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => started.Add(b)))
            {
                Call(behaviour, "Start");
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Calls the message on each behaviour whose object is still in the scene.
        /// </summary>
        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (scene.Contains(behaviour.gameObject))
                {
                    Call(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Bodies fall under gravity; a trigger whose box begins to overlap another collider's box
        /// gets OnTriggerEnter(that collider).
        /// </summary>
        static void Simulate(float deltaTime)
        {
            foreach (Rigidbody body in Active().Select(go => go.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.velocity += gravity * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }

            List<Collider> colliders = Active().Select(go => go.GetComponent<Collider>()).Where(c => c != null).ToList();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider other in colliders.Where(c => c != trigger && c.bounds.Intersects(trigger.bounds)))
                {
                    touching.Add((trigger, other));
                    if (!overlaps.Contains((trigger, other)))
                    {
                        foreach (MonoBehaviour behaviour in trigger.gameObject.components.OfType<MonoBehaviour>())
                        {
                            Call(behaviour, "OnTriggerEnter", other);
                        }
                    }
                }
            }
            overlaps = touching;
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, flags);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }
}
