// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events), not Unity itself: a plain model of the
// scene, the life cycle, Invoke, trigger physics, PlayerPrefs, Resources and the other members the game
// calls, so that its scripts run on .NET. Effects that leave the game (sounds, URLs) print one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal readonly int id = ++Runtime.lastId;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDead { get { return destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDead; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return id; }

        public override string ToString() { return name; }

        /// <summary>
        /// Destroys at once in this stub and runs OnDestroy before returning. Unity waits until
        /// after the current Update loop, so there the object still seems alive for the rest of
        /// that frame.
        /// </summary>
        public static void Destroy(Object obj) { Runtime.Destroy(obj); }

        /// <summary>
        /// Does nothing in this stub. Unity keeps the target when a new scene loads, but
        /// PlayerLoop.Reset here destroys it along with every other object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Runtime.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public static GameObject Instantiate(GameObject original) { return Runtime.Copy(original, null); }

        public static GameObject Instantiate(GameObject original, Transform parent) { return Runtime.Copy(original, parent); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] readonly Transform ownTransform;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform { owner = this };
            components.Add(ownTransform);
            Runtime.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (ReferenceEquals(ownTransform.parent, null) || ownTransform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag and, on true, runs Awake where it has not yet run. Unlike Unity,
        /// OnEnable and OnDisable are never called.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Runtime.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponents<Component>().All(c => !required.type.IsInstanceOfType(c))) AddComponent(required.type);
            Component component = Runtime.Attach(this, type);
            if (activeInHierarchy) Runtime.Awake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public void SendMessage(string methodName) { Send(methodName, false, null); }

        public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

        void Send(string methodName, bool hasValue, object value)
        {
            if (!Runtime.Send(this, methodName, hasValue, value, true))
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>The first active object of that name, or of that path ("Parent/Child").</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Runtime.objects.FirstOrDefault(g => g.activeInHierarchy && Runtime.IsAt(g.transform, path));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Matches any tag string by plain comparison here. Unity throws for a tag that is not
            // defined in the project.
            return Runtime.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        internal override bool IsDead { get { return destroyed || owner.destroyed; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
    }

    public sealed class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
                Runtime.AwakeTree(gameObject);
            }
        }

        /// <summary>
        /// Adds local positions up the parent chain and ignores the parents' rotation and scale,
        /// unlike Unity. A child at (1, 0, 0) under a parent at (2, 3, 0) is at (3, 3, 0) however
        /// the parent is turned or scaled.
        /// </summary>
        public Vector3 position
        {
            get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        /// <summary>
        /// Setting it only stores the flag, and the loop skips Start and Update while it is false.
        /// Unity would also call OnEnable or OnDisable on a change.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public sealed class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public void Invoke(string methodName, float time)
        {
            Runtime.invokes.Add(new Runtime.PendingInvoke { target = this, method = methodName, due = Runtime.time + time, order = ++Runtime.lastId });
        }

        /// <summary>
        /// Runs the routine to its first yield at once, then advances it one step each frame
        /// whatever it yielded. Unlike Unity, yield instructions such as a wait for seconds are not
        /// honoured.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Runtime.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
            return new Coroutine();
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class EllipsoidParticleEmitter : ParticleEmitter { }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// Keeps only the name and ignores length, channels, frequency and stream, so the clip
        /// holds no samples, unlike Unity.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        [NonSerialized] bool playing;

        /// <summary>
        /// Stays true after Play until Stop is called. In Unity it turns false once the clip has
        /// finished.
        /// </summary>
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = clip != null;
            if (playing) PlayOneShot(clip);
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("sound: " + oneShot.name + (mute || AudioListener.volume == 0 ? " (silent)" : ""));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub, whatever machine runs it. Unity reports the platform the
        /// player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>
        /// Prints the URL and opens nothing, unlike Unity, which hands it to the system.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }

        public static void LogError(object message) { Console.WriteLine("error: " + message); }

        public static void LogException(Exception exception)
        {
            PlayerLoop.Errors.Add(exception);
            Console.WriteLine("exception: " + exception.GetType().Name + ": " + exception.Message);
        }
    }

    public sealed class WWW
    {
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1); } }

        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

        public static Color grey { get { return gray; } }

        public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
    }

    /// <summary>PlayerPrefs kept in a JSON file in the folder named by PLAYERPREFS_DIR.</summary>
    public static class PlayerPrefs
    {
        sealed class Stored
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Stored stored;

        static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "egg-game");
                return Path.Combine(folder, "playerprefs.json");
            }
        }

        static Stored Data
        {
            get
            {
                if (stored == null)
                    stored = File.Exists(FilePath) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(FilePath)) : new Stored();
                return stored;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { Data.ints[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetString(string key, string value) { Data.strings[key] = value; }

        /// <summary>
        /// Only this call writes the file. Unity also saves on a normal quit, but PlayerLoop.Reset
        /// here drops unsaved values through Forget.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        internal static void Forget() { stored = null; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.png beside the program: its name, width and height.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file)) return null;
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(header, 0, header.Length);
            int width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
            int height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
            // Reads only the width and height from the PNG header (big-endian, bytes 16 to 23),
            // not the pixels. Any T that Texture2D cannot be cast to gives null here, where Unity
            // loads any asset type.
            return new Texture2D(width, height) { name = Path.GetFileNameWithoutExtension(file) } as T;
        }
    }

    /// <summary>The loop entry for the host: the frames, and a fresh start for a new run of the game.</summary>
    public static class PlayerLoop
    {
        public const float frameTime = 0.02f;

        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>One frame: Start, the physics steps due, Update, the Invokes due, the coroutines.</summary>
        public static void RunFrame()
        {
            foreach (MonoBehaviour b in Runtime.Behaviours().Where(b => b.enabled && b.awoken && !b.started))
            {
                b.started = true;
                Runtime.Call(b, "Start");
            }
            // Every frame lasts exactly frameTime of unscaled time here, where Unity measures real
            // frame time. At a timeScale of 0.5 each frame adds 0.01, so a physics step runs every
            // second frame.
            float step = frameTime * Time.timeScale;
            Runtime.time += step;
            for (Runtime.physicsTime += step; Runtime.physicsTime >= frameTime - 1e-6; Runtime.physicsTime -= frameTime)
                Runtime.PhysicsStep();
            foreach (MonoBehaviour b in Runtime.Behaviours().Where(b => b.enabled && b.started))
                Runtime.Call(b, "Update");
            Runtime.FireInvokes();
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in Runtime.coroutines.ToList())
                if (routine.Key == null || !Runtime.Catch(() => routine.Value.MoveNext())) Runtime.coroutines.Remove(routine);
        }

        /// <summary>Runs frames for that many seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) RunFrame();
        }

        /// <summary>Ends the running game as a closed app does (no callbacks, nothing saved) so another can start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Runtime.objects) go.destroyed = true;
            Runtime.objects.Clear();
            Runtime.invokes.Clear();
            Runtime.coroutines.Clear();
            Runtime.touching.Clear();
            Runtime.time = Runtime.physicsTime = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.Forget();
            Advertisements.Advertisement.Reset();
            Purchasing.UnityPurchasing.Reset();
            Errors.Clear();
        }
    }

    internal static class Runtime
    {
        internal sealed class PendingInvoke
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public int order;
        }

        internal static int lastId;
        internal static double time, physicsTime;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList().Where(b => b);
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.owner = go;
            go.components.Add(component);
            return component;
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.GetComponents<Component>()) Awake(c);
            foreach (Transform child in go.transform) AwakeTree(child.gameObject);
        }

        internal static bool IsAt(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                if (ReferenceEquals(t, null) || t.name != path[i]) return false;
            return true;
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) return m;
            return null;
        }

        /// <summary>Calls a method of the life cycle; an exception is logged and the loop goes on.</summary>
        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), name, args.Length);
            if (m != null) Catch(() => Invoke(m, b, args));
        }

        internal static bool Catch(Func<bool> action)
        {
            try { return action(); }
            catch (Exception e) { Debug.LogException(e); return false; }
        }

        static bool Invoke(MethodInfo m, object target, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        /// <summary>SendMessage: the method of that name on every MonoBehaviour of the object.</summary>
        internal static bool Send(GameObject go, string name, bool hasValue, object value, bool rethrow)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = hasValue ? Find(b.GetType(), name, 1) : null;
                object[] args = m != null ? new[] { value } : new object[0];
                m = m ?? Find(b.GetType(), name, 0);
                if (m == null) continue;
                received = true;
                if (rethrow) Invoke(m, b, args);
                else Catch(() => Invoke(m, b, args));
            }
            return received;
        }

        internal static void FireInvokes()
        {
            while (true)
            {
                PendingInvoke next = invokes.Where(p => p.due <= time + 1e-6).OrderBy(p => p.due).ThenBy(p => p.order).FirstOrDefault();
                if (next == null) return;
                invokes.Remove(next);
                if (next.target) Call(next.target, next.method);
            }
        }

        /// <summary>One fixed step: trigger enter, stay and exit for overlapping boxes, one of them a trigger.</summary>
        internal static void PhysicsStep()
        {
            // Only enabled BoxColliders take part, with no rotation or scale applied and no
            // Rigidbody needed. Unity sends trigger messages only when one of the pair has a
            // Rigidbody.
            List<BoxCollider> boxes = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j]))
                        now.Add(boxes[i].id < boxes[j].id ? (boxes[i], boxes[j]) : (boxes[j], boxes[i]));
            foreach ((BoxCollider, BoxCollider) pair in now)
            {
                if (!touching.Contains(pair)) SendTrigger(pair, "OnTriggerEnter");
                SendTrigger(pair, "OnTriggerStay");
            }
            foreach ((BoxCollider, BoxCollider) pair in touching.Where(p => !now.Contains(p)))
                if (boxes.Contains(pair.Item1) && boxes.Contains(pair.Item2)) SendTrigger(pair, "OnTriggerExit");
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = (a.transform.position + a.center) - (b.transform.position + b.center);
            return Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2 && Math.Abs(d.z) < (a.size.z + b.size.z) / 2;
        }

        static void SendTrigger((BoxCollider, BoxCollider) pair, string message)
        {
            foreach (MonoBehaviour b in pair.Item1.GetComponents<MonoBehaviour>()) Call(b, message, pair.Item2);
            foreach (MonoBehaviour b in pair.Item2.GetComponents<MonoBehaviour>()) Call(b, message, pair.Item1);
        }

        internal static void Destroy(Object obj)
        {
            List<Component> ended = new List<Component>();
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree) g.destroyed = true;
                if (!ReferenceEquals(go.transform.parent, null)) go.transform.parent.children.Remove(go.transform);
                objects.RemoveAll(g => g.destroyed);
                ended.AddRange(tree.SelectMany(g => g.components));
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.owner.components.Remove(component);
                ended.Add(component);
            }
            foreach (MonoBehaviour b in ended.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, tree);
        }

        /// <summary>Instantiate: copies the hierarchy and the serialized fields, pointing references inside the original at the copy.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, parent, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                                f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            AwakeTree(copy);
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = Attach(go, c.GetType());
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList()) call();
        }
    }
}
