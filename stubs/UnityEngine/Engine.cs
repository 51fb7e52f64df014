// Stand-in for the Unity engine: objects, components, coroutines and the frame loop that the host plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.components.Clear();
            // Fields are copied shallowly, so a reference to the original object or its components
            // still points there in the clone, while Unity remaps such references to the clone.
            foreach (var c in original.components)
                clone.components.Add(c.CloneTo(clone));
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Broadcast("Awake");
            return clone;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            float at = Time.time + t;
            if (!Engine.doomed.TryGetValue(obj, out var old) || at < old)
                Engine.doomed[obj] = at;
        }
    }

    public class GameObject : Object
    {
        public string name;
        /// <summary>
        /// Any string is accepted as a tag, where Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Only the flag changes; no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Send("Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal void Broadcast(string message, params object[] args)
        {
            foreach (var script in GetComponents<MonoBehaviour>())
                script.Send(message, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
    }

    /// <summary>
    /// No gravity acts here, while a Unity Rigidbody falls under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, steps = routine };
            if (r.Step())
                Engine.routines.Add(r);
        }

        // Unity calls the messages by name, private or not
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    // The host's side: build settings, the scene's objects and one played frame
    public static class Engine
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static int pending = -1;
        internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;

            public bool Step()
            {
                if (!steps.MoveNext())
                    return false;
                at = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
                return true;
            }
        }

        public static void Load(int index)
        {
            pending = -1;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            scene = scenes[index].name;
            scenes[index].build();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var s in Scripts().Where(s => !s.started))
            {
                s.started = true;
                s.Send("Start");
            }
            Move();
            Touch();
            foreach (var s in Scripts())
                if (s.gameObject.activeSelf)
                    s.Send("Update");
            foreach (var r in routines.ToList())
                if (!objects.Contains(r.owner.gameObject) || (Time.time >= r.at && !r.Step()))
                    routines.Remove(r);
            foreach (var gone in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                doomed.Remove(gone);
                objects.Remove(gone);
            }
            Input.down.Clear();
            if (pending >= 0)
                Load(pending);
        }

        static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();

        static List<MonoBehaviour> Scripts() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Move()
        {
            foreach (var body in Active().Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.position += body.velocity * Time.deltaTime;
                body.transform.rotation = Quaternion.Spin(body.angularVelocity * Time.deltaTime) * body.transform.rotation;
            }
        }

        // every script of both objects hears of two colliders that begin to touch
        static void Touch()
        {
            var colliders = Active().Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Overlap of spheres of the colliders' radii counts as contact, and
                    // OnTriggerEnter is sent without the trigger collider and Rigidbody that Unity
                    // requires; no Stay or Exit messages follow.
                    if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    a.gameObject.Broadcast("OnTriggerEnter", b);
                    b.gameObject.Broadcast("OnTriggerEnter", a);
                }
            touching = now;
        }
    }
}
