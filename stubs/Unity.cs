// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Analytics): not Unity, only the members that the game's scripts and the start call,
// done plainly so that the scripts run. The start builds the scenes, sets the input and calls
// Engine.Frame once a frame. Flat ground at y = 0, bodies touch within 1 unit; no renderer, no
// sound device, no browser, no network: sounds and pages are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
        }
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    /// <summary>A rotation; the default value turns nothing, as identity does.</summary>
    public struct Quaternion
    {
        internal float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };

        /// <summary>Degrees about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float h = MathF.PI / 360;
            float sx = MathF.Sin(x * h), cx = MathF.Cos(x * h), sy = MathF.Sin(y * h), cy = MathF.Cos(y * h);
            float sz = MathF.Sin(z * h), cz = MathF.Cos(z * h);
            return new Quaternion
            {
                x = cy * sx * cz + cx * sy * sz, y = cx * sy * cz - cy * sx * sz,
                z = cx * cy * sz - sx * sy * cz, w = cx * cy * cz + sx * sy * sz
            };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only A and F exist here, unlike Unity's KeyCode, which names every key; any other name fails
    /// to parse in a command.
    /// </summary>
    public enum KeyCode { A, F }
    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public struct Touch { public Vector2 position; public TouchPhase phase; }

    /// <summary>What the player does, set by the start; mouse and touches last one frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool mouseButtonDown;
        public static Touch[] touches = { };
        public static bool multiTouchEnabled;
        public static int touchCount => touches.Length;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only the left button (0) can be down here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080, sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName => SceneManager.GetActiveScene().name;
        public static void OpenURL(string url) => Console.WriteLine("page opened: " + url);
    }

    /// <summary>Ints by key, kept for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        /// <summary>
        /// Save writes nothing, and the values are gone when the process ends, unlike Unity, which
        /// stores them on disk.
        /// </summary>
        public static void Save() { }
    }

    public class Object
    {
        public string name;

        /// <summary>Copies the original's object and components, field values and all, into the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject from = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            foreach (Component c in from.components.Skip(1)) copy.Add(c.Copy());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)(original is GameObject ? copy : copy.components[from.components.IndexOf((Component)(Object)original)]);
        }

        /// <summary>
        /// Only a GameObject can be destroyed here: a component fails the cast, where Unity removes
        /// just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            if (inScene) Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>For the start: an object kept out of the scene, to be instantiated.</summary>
        public static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, false) { tag = tag };

        /// <summary>
        /// Only the flag changes; no OnEnable or OnDisable is sent, as Unity would send.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeSelf && !Engine.building) Engine.Call(c, "Awake");
            return c;
        }

        /// <summary>The behaviours that get messages: enabled ones, on an active object.</summary>
        internal IEnumerable<MonoBehaviour> Listening => components.OfType<MonoBehaviour>().Where(b => activeSelf && b.enabled);

        internal void Send(string message, params object[] args)
        {
            foreach (var b in Listening.ToList()) Engine.Call(b, message, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        /// <summary>
        /// The object's own rotation, not combined with its parent's as Unity's world rotation is;
        /// position uses it to place children.
        /// </summary>
        public Quaternion rotation;
        /// <summary>Set only on an object without a parent.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = value;
        }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
        /// <summary>Runs the routine to its first yield now, then once a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.routines.Add((this, routine));
        }
        public static void print(object message) => Console.WriteLine(message);
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No gravity here: a body keeps its velocity until another impulse, unlike a Unity
        /// rigidbody, which falls by default.
        /// </summary>
        internal Vector3 velocity;
        /// <summary>Mass 1: an impulse adds to the velocity, in the body's own axes.</summary>
        public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity = velocity + transform.rotation * force;
    }

    public class CharacterController : Component
    {
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// Only the ground at y = 0 stops a move; Unity's controller also collides with other
        /// colliders.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position, to = from + motion;
            isGrounded = to.y <= 0;
            if (isGrounded) to.y = 0;
            transform.position = to;
            velocity = (to - from) * (1 / Time.deltaTime);
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) => gameObject = other;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() => Console.WriteLine($"sound: {clip?.name} at volume {volume:0.00}");
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    /// <summary>The frame loop that Unity runs; the start calls Frame once a frame, 60 a second.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour b, string method, float due, float rate)> invokes = new();
        internal static readonly List<(MonoBehaviour b, IEnumerator routine)> routines = new();
        internal static readonly List<(GameObject o, float due)> destroys = new();
        internal static bool building;
        static HashSet<(GameObject, GameObject)> contacts = new();
        static float fixedTime;

        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Each frame is 1/60 s of game time scaled by timeScale, not the measured real time
            // Unity uses.
            float frame = Time.timeScale / 60;
            Time.time += frame;
            while (fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics();
            }
            Time.deltaTime = frame;
            Broadcast("Update");
            foreach (var c in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(c);
                if (c.rate > 0) invokes.Add((c.b, c.method, c.due + c.rate, c.rate));
                Call(c.b, c.method);
            }
            foreach (var r in routines.ToList())
                if (!(r.routine.Current is AsyncOperation op && !op.isDone) && !r.routine.MoveNext()) routines.Remove(r);
            Broadcast("LateUpdate");
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.o);
            }
            Input.mouseButtonDown = false;
            Input.touches = new Touch[0];
            SceneManager.Advance();
        }

        internal static void Build(Action build)
        {
            objects.ToList().ForEach(Remove);
            building = true;
            build();
            building = false;
            foreach (var o in objects.Where(o => o.activeSelf).ToList())
                foreach (var c in o.components.ToList()) Call(c, "Awake");
        }

        internal static void Call(Component c, string message, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.Listening).ToList();

        static void Broadcast(string message)
        {
            foreach (var b in Behaviours()) Call(b, message);
        }

        static void Remove(GameObject o)
        {
            if (!objects.Remove(o)) return;
            foreach (var b in o.components.OfType<MonoBehaviour>())
            {
                if (b.enabled && o.activeSelf) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            invokes.RemoveAll(c => c.b.gameObject == o);
            routines.RemoveAll(r => r.b.gameObject == o);
            destroys.RemoveAll(d => d.o == o);
        }

        /// <summary>Bodies move by their velocity; those within 1 unit of each other touch.</summary>
        static void Physics()
        {
            var bodies = objects.Where(o => o.activeSelf && (o.GetComponent<Rigidbody>() != null || o.GetComponent<CharacterController>() != null)).ToList();
            foreach (var o in bodies)
                if (o.GetComponent<Rigidbody>() is Rigidbody body) o.transform.position += body.velocity * Time.fixedDeltaTime;
            var touching = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    if (Vector3.Distance(bodies[i].transform.position, bodies[j].transform.position) <= 1) touching.Add((bodies[i], bodies[j]));
            foreach (var (a, b) in touching)
            {
                // Pairs that come apart get no OnCollisionExit, which Unity would send.
                string message = contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
                a.Send(message, new Collision(b));
                b.Send(message, new Collision(a));
            }
            contacts = touching;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The build's scenes in build order, each with what builds it; given by the start.</summary>
        public static (string name, Action build)[] build = { };
        static int active = -1, next = -1;
        static AsyncOperation loading;

        public static Scene GetActiveScene() => new Scene { name = active < 0 ? null : build[active].name, buildIndex = active };
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
        /// <summary>
        /// A name not in build gives index -1 and nothing loads, where Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => next = Index(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation { scene = Index(sceneName) };
        static int Index(string sceneName) => Array.FindIndex(build, s => s.name == sceneName);

        /// <summary>At the end of a frame: a load goes on, and a scene that is due replaces the active one.</summary>
        internal static void Advance()
        {
            // Progress steps by 0.3 at each frame end (0.3, 0.6, 0.9) rather than following real
            // loading as in Unity; at 0.9 it waits for allowSceneActivation, as Unity does, and
            // activates at the next frame end.
            if (loading != null && loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            else if (loading != null && loading.allowSceneActivation)
            {
                loading.progress = 1;
                loading.isDone = true;
                next = loading.scene;
                loading = null;
            }
            if (next < 0) return;
            active = next;
            next = -1;
            Engine.Build(build[active].build);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Analytics
{
    class Analytics { }
}
