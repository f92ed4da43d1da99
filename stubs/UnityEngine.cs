// Stand-in for the Unity engine (Unity 4 API): only the members that src/ calls, not Unity itself.
// Nothing is drawn: a renderer is its enabled flag. EnginePlayer at the bottom is Unity's own part for a
// scene (Start once, Update each frame, Time.time moving on, a tap reaching a collider), for the start and the tests.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Unlike Unity, which copies the whole hierarchy, this copies only the object's own
        /// components, shallowly, and no children.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            foreach (Component part in source.components.Skip(1))
            {
                Component clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = source.transform.position;
            return copy;
        }

        /// <summary>
        /// This destroys at once; Unity delays the destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go == null) return;
            GameObject.scene.Remove(go);
            go.transform.parent = null;
            foreach (Component part in go.components) part.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag no object uses just gives null here; Unity throws for a tag that is not
            // defined.
            return scene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        // Calls the method of that name on each script of the object, private ones too.
        public void SendMessage(string methodName, object value)
        {
            // With no script having the method nothing happens, where Unity by default logs an
            // error that the message had no receiver.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                if (script) script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.collider; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    // A position is kept relative to the parent, so children move with it.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string methodName, params object[] args)
        {
            for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method == null) continue;
                try
                {
                    method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("sound: " + clip.name);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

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

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    // A player's values, kept on disk between starts in a plain key=value file.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf('=');
                if (equals > 0) values[line.Substring(0, equals).Trim()] = int.Parse(line.Substring(equals + 1));
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            int old;
            if (values.TryGetValue(key, out old) && old == value) return;
            values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (values.Remove(key)) Save();
        }

        static void Save()
        {
            // The whole file is rewritten on each change; Unity writes its values on quit or
            // PlayerPrefs.Save.
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public enum SystemLanguage { Chinese = 6, English = 10 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    // The device's settings, which the host sets.
    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    // Unity's Java bridge: a static call reaches the class of that name.
    public class AndroidJavaClass
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            // Resolves a C# type by that name through reflection rather than calling into Java.
            System.Type.GetType(className).GetMethod(methodName).Invoke(null, args);
        }
    }

    // Unity's own part for a scene, done by the start and the tests.
    public static class EnginePlayer
    {
        public const float FrameTime = 0.02f;

        public static IEnumerable<GameObject> Objects { get { return GameObject.scene; } }

        // A new scene with the player's values from that file.
        public static void Open(string prefsFile)
        {
            GameObject.scene.Clear();
            Time.time = 0f;
            PlayerPrefs.Load(prefsFile);
        }

        // A prefab: kept out of the scene, only copied by Instantiate.
        public static void Asset(GameObject prefab)
        {
            GameObject.scene.Remove(prefab);
        }

        public static void Frame()
        {
            List<MonoBehaviour> scripts = GameObject.scene.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
                if (script && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (MonoBehaviour script in scripts)
                if (script) script.Call("Update");
            Time.time += FrameTime;
        }

        public static void Wait(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end) Frame();
        }

        // A finger pressed on the object and lifted: it reaches the object while its collider is enabled.
        public static void Tap(GameObject target)
        {
            bool reached = target.activeInHierarchy && target.collider && target.collider.enabled;
            if (reached) target.SendMessage("OnMouseDown", null);
            Frame();
            if (reached) target.SendMessage("OnMouseUp", null);
            Frame();
        }
    }
}
