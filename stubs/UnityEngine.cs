// Stand-in for UnityEngine, the Unity 4 engine that hosts the game's scripts. Unity is not rebuilt
// here: this is a plain replacement that holds the members the scripts call, plus the engine's own
// loop (Engine below: Start once, Update each frame, coroutines, delayed destroys, level loads and
// messages found by name), so that a host program can run the scripts outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// As in Unity, an object counts as false once it has been destroyed.
        /// </summary>
        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            if (!x || !y)
            {
                return !x && !y;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// The object goes at the end of the frame in which t seconds have passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.DestroyLater(obj, t);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Copy((GameObject)original, position, rotation);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal bool keptOnLoad;

        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (Engine.activeSet != null)
            {
                Engine.activeSet(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        public Component AddComponent(Type componentType)
        {
            Component added = (Component)Activator.CreateInstance(componentType);
            added.gameObject = this;
            components.Add(added);
            return added;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Unity 4's shortcut to the object's Animation. Unity gives null where it has none; this
        /// stand-in adds one, so that a scene object needs no setup for it.
        /// </summary>
        public Animation animation
        {
            get { return Own<Animation>(); }
        }

        internal T Own<T>() where T : Component
        {
            return GetComponent<T>() ?? AddComponent<T>();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        // Unity 4's shortcuts to the object's component of each kind. Unity gives null where it has
        // none; this stand-in adds one, so that a scene object needs no setup for them.
        public Rigidbody rigidbody
        {
            get { return gameObject.Own<Rigidbody>(); }
        }

        public Renderer renderer
        {
            get { return gameObject.Own<Renderer>(); }
        }

        public Camera camera
        {
            get { return gameObject.Own<Camera>(); }
        }

        internal Component CopyTo(GameObject copy)
        {
            Component twin = (Component)MemberwiseClone();
            twin.gameObject = copy;
            copy.components.Add(twin);
            return twin;
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// Unity's console line, told as "print TEXT".
        /// </summary>
        public static void print(object message)
        {
            Engine.said.Add("print " + Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Runs the routine up to its first yield at once; the engine's frames resume it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, new object[0]));
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;
    }

    public class Animation : Component
    {
        /// <summary>
        /// The clip that the last CrossFade blended to.
        /// </summary>
        public string playing { get; private set; }

        public void CrossFade(string animation, float fadeLength)
        {
            playing = animation;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePositionZ = 4,
        FreezeRotationX = 8,
        FreezeRotationY = 16,
        FreezeRotationZ = 32
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>
        /// This renderer's own material, made on first use as in Unity.
        /// </summary>
        public Material material
        {
            get { return own ?? (own = new Material()); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public bool mute { get; set; }

        /// <summary>
        /// Like Unity, a source whose object is inactive does not play.
        /// </summary>
        public void Play()
        {
            if (gameObject.activeSelf)
            {
                Engine.said.Add(name + " plays" + (clip ? " " + clip.name : "") + (mute ? " (muted)" : ""));
            }
        }

        public void Stop()
        {
            Engine.said.Add(name + " stops");
        }
    }

    /// <summary>
    /// A box collider: center is its offset from the object's position, size its extent.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 center;

        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// An orthographic camera that looks along +z, one screen pixel to one world unit.
    /// </summary>
    public class Camera : Component
    {
        /// <summary>
        /// The camera of the active object named "Main Camera", Unity's default main camera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject found = Engine.objects.Find(o => o.activeSelf && o.name == "Main Camera");
                return found ? found.GetComponent<Camera>() : null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    public struct Ray
    {
        internal Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        internal Vector3 origin { get; }

        internal Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest collider on an active object that the ray crosses within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject o in Engine.objects)
            {
                if (!o.activeSelf)
                {
                    continue;
                }
                foreach (Collider box in o.components.FindAll(c => c is Collider))
                {
                    float entry;
                    if (Crosses(ray, o.transform.position + box.center, box.size, out entry) && (hitInfo.collider ? entry < nearest : entry <= nearest))
                    {
                        nearest = entry;
                        hitInfo.collider = box;
                    }
                }
            }
            return hitInfo.collider;
        }

        // The slab test: where the ray enters the box, if it does at all.
        static bool Crosses(Ray ray, Vector3 middle, Vector3 size, out float entry)
        {
            float[] from = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] way = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] low = { middle.x - size.x / 2, middle.y - size.y / 2, middle.z - size.z / 2 };
            float[] high = { middle.x + size.x / 2, middle.y + size.y / 2, middle.z + size.z / 2 };
            float enter = 0, leave = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                if (way[axis] == 0)
                {
                    if (from[axis] < low[axis] || from[axis] > high[axis])
                    {
                        entry = 0;
                        return false;
                    }
                    continue;
                }
                float a = (low[axis] - from[axis]) / way[axis], b = (high[axis] - from[axis]) / way[axis];
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }
            entry = enter;
            return enter <= leave;
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation, kept as the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { angles = euler };
        }

        public override string ToString()
        {
            return angles.ToString();
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        Android
    }

    public enum KeyCode
    {
        Escape,
        Home,
        Menu
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return Engine.platform; }
        }

        /// <summary>
        /// The frames a second that the engine's loop runs; 60 until a script sets it.
        /// </summary>
        public static int targetFrameRate { get; set; } = 60;

        /// <summary>
        /// The level replaces the scene at the end of the current frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void OpenURL(string url)
        {
            Engine.said.Add("opens " + url);
        }

        public static void Quit()
        {
            Engine.said.Add("quits");
            Engine.quit = true;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Engine.mousePosition; }
        }

        public static int touchCount
        {
            get { return Engine.touchCount; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Engine.mouseDown;
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    /// <summary>
    /// Saved values, kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            if (!saved.ContainsKey(key) || saved[key] != value)
            {
                Engine.said.Add("PlayerPrefs " + key + " = " + value);
            }
            saved[key] = value;
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    internal sealed class Coroutine
    {
        internal MonoBehaviour owner;

        internal IEnumerator routine;

        internal double due;
    }

    /// <summary>
    /// The engine's own loop, which Unity runs and a host drives here: each Frame starts new
    /// behaviours, updates the active ones, resumes due coroutines, destroys what is due and then
    /// loads a level that was asked for. Exceptions in the scripts are reported and play goes on,
    /// as in Unity.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The time that one frame takes, as Application.targetFrameRate asks.
        /// </summary>
        public static double frameTime
        {
            get { return 1.0 / Application.targetFrameRate; }
        }

        /// <summary>
        /// Every live object, in the order it was made.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// What a player saw or heard happen, in order, for the host to read and clear.
        /// </summary>
        public static readonly List<string> said = new List<string>();

        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool mouseDown;

        public static Vector3 mousePosition;

        public static int touchCount;

        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

        public static bool quit;

        public static string loadedLevel;

        /// <summary>
        /// Builds the named level's scene once the old one is gone; the host's part.
        /// </summary>
        public static Action<string> levelBuilder;

        /// <summary>
        /// Hears each SetActive on an object, after it took effect; the host's part.
        /// </summary>
        public static Action<GameObject> activeSet;

        internal static string pendingLevel;

        internal static double time;

        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        static readonly List<Coroutine> routines = new List<Coroutine>();

        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();

        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

        public static void Reset()
        {
            objects.Clear();
            said.Clear();
            keys.Clear();
            started.Clear();
            routines.Clear();
            doomed.Clear();
            PlayerPrefs.saved.Clear();
            mouseDown = false;
            mousePosition = new Vector3();
            touchCount = 0;
            platform = RuntimePlatform.WindowsEditor;
            quit = false;
            loadedLevel = pendingLevel = null;
            Application.targetFrameRate = 60;
            time = 0;
        }

        public static void Frame()
        {
            time += frameTime;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!started.Contains(script) && Runs(script))
                {
                    started.Add(script);
                    Send(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (started.Contains(script) && Runs(script))
                {
                    Send(script, "Update");
                }
            }
            foreach (Coroutine routine in routines.ToArray())
            {
                if (!routine.owner || !routine.owner.gameObject.activeSelf)
                {
                    routines.Remove(routine);
                }
                else if (time >= routine.due - 1e-9)
                {
                    Step(routine);
                }
            }
            foreach (KeyValuePair<Object, double> due in doomed.ToArray())
            {
                if (time >= due.Value - 1e-9)
                {
                    doomed.Remove(due);
                    Remove(due.Key);
                }
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, then has the host build the level.
        /// </summary>
        public static void LoadLevel(string level)
        {
            foreach (GameObject o in objects.ToArray())
            {
                if (!o.keptOnLoad)
                {
                    objects.Remove(o);
                    Ruin(o);
                }
            }
            loadedLevel = level;
            levelBuilder(level);
        }

        /// <summary>
        /// Whether the target has a method of that name, private ones too, as Unity finds them.
        /// </summary>
        public static bool Handles(Component target, string message)
        {
            return Find(target.GetType(), message).Length > 0;
        }

        /// <summary>
        /// Unity's message: the method of that name runs, and one that returns IEnumerator runs as
        /// a coroutine. A method with no parameters takes the message whatever it carries.
        /// </summary>
        public static void Send(Component target, string message, params object[] args)
        {
            object result = Call(target, message, args);
            if (result is IEnumerator)
            {
                Run((MonoBehaviour)target, (IEnumerator)result);
            }
        }

        internal static object Call(Component target, string message, object[] args)
        {
            MethodInfo[] found = Find(target.GetType(), message);
            MethodInfo method = Array.Find(found, m => m.GetParameters().Length == args.Length)
                ?? Array.Find(found, m => m.GetParameters().Length == 0);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Fault(target, message, e.InnerException);
                return null;
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine running = new Coroutine { owner = owner, routine = routine };
            routines.Add(running);
            Step(running);
            return running;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (obj)
            {
                doomed.Add(new KeyValuePair<Object, double>(obj, time + Math.Round(t, 4)));
            }
        }

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            foreach (Component part in original.components.GetRange(1, original.components.Count - 1))
            {
                part.CopyTo(copy);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            said.Add(copy.name + " made at " + position);
            return copy;
        }

        static void Step(Coroutine routine)
        {
            try
            {
                if (!routine.routine.MoveNext())
                {
                    routines.Remove(routine);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(routine);
                Fault(routine.owner, "coroutine", e);
                return;
            }
            WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
            routine.due = time + (wait != null ? Math.Round(wait.seconds, 4) : frameTime / 2);
        }

        static void Remove(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject whole = obj as GameObject;
            if (whole)
            {
                objects.Remove(whole);
                Ruin(whole);
                said.Add(whole.name + " destroyed");
                return;
            }
            Component part = (Component)obj;
            part.gameObject.components.Remove(part);
            part.destroyed = true;
        }

        static void Ruin(GameObject o)
        {
            o.destroyed = true;
            foreach (Component part in o.components)
            {
                part.destroyed = true;
            }
        }

        static bool Runs(MonoBehaviour script)
        {
            return script && script.gameObject.activeSelf && script.enabled;
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component part in o.components)
                {
                    if (part is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)part);
                    }
                }
            }
            return scripts;
        }

        static MethodInfo[] Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                List<MethodInfo> all = new List<MethodInfo>();
                for (Type t = type; t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && !all.Exists(n => n.GetBaseDefinition() == m.GetBaseDefinition()))
                        {
                            all.Add(m);
                        }
                    }
                }
                methods[key] = found = all.ToArray();
            }
            return found;
        }

        static void Fault(Component target, string message, Exception e)
        {
            said.Add("error in " + target.GetType().Name + "." + message + ": " + e.GetType().Name + ": " + e.Message);
        }
    }
}
