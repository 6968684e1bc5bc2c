// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the other
// stand-ins and the start use. The engine's own loop is EngineHost, in EngineHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of what the engine holds. As a bool it is false when null or destroyed.
    /// </summary>
    public class Object
    {
        internal bool Destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object value)
        {
            return !ReferenceEquals(value, null) && !value.Destroyed;
        }

        /// <summary>
        /// Takes effect at the end of the current frame, children with it.
        /// </summary>
        public static void Destroy(Object value)
        {
            EngineHost.Destroy(value);
        }

        /// <summary>
        /// A copy of a GameObject with its children and components, active in the running scene; its
        /// scripts wake at once and start before their first Update.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, because the argument is cast to one. Unity's
            // Instantiate also takes a component and returns the copy of that component.
            GameObject copy = EngineHost.Copy((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            EngineHost.Wake();
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject gameObject in EngineHost.Objects)
            {
                foreach (Component component in gameObject.Components)
                {
                    if (type.IsInstanceOfType(component) && gameObject.activeInHierarchy)
                    {
                        return component;
                    }
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private bool _active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            EngineHost.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return _active; }
        }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
            // object's scripts.
            _active = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component is attached but not woken, whereas in Unity a MonoBehaviour added
            // this way has its Awake called at once.
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
        }

        /// <summary>
        /// Calls that method, public or not, on each of this object's scripts, as a UI button does,
        /// and returns what the last one returned.
        /// </summary>
        public object SendMessage(string methodName, object value = null)
        {
            // Unity's SendMessage returns nothing, but this stub returns the last receiver's
            // result. With no receiver it writes a plain log line, where Unity's default reports
            // an error.
            object result = null;
            bool received = false;
            foreach (Component component in Components.ToArray())
            {
                foreach (var method in component.GetType().GetMethods(EngineHost.Methods))
                {
                    if (method.Name == methodName && method.GetParameters().Length == (value == null ? 0 : 1))
                    {
                        result = EngineHost.Call(component, method, value == null ? null : new[] { value });
                        received = true;
                        break;
                    }
                }
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
            return result;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject gameObject in EngineHost.Objects)
            {
                if (gameObject.tag == tag && gameObject.activeInHierarchy)
                {
                    found.Add(gameObject);
                }
            }
            return found.ToArray();
        }

        internal void Collect<T>(List<T> found)
        {
            foreach (Component component in Components)
            {
                if (component is T item)
                {
                    found.Add(item);
                }
            }
            foreach (Transform child in transform.Children)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Collect(found);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's and its active descendants'.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.Collect(found);
            return found.ToArray();
        }

        internal Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        /// <summary>
        /// Runs to its first yield at once; it ends with its object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                _parent?.Children.Remove(this);
                _parent = value;
                _parent?.Children.Add(this);
            }
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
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

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            // All four parts are zero here, unlike Unity's identity, whose w is 1.
            get { return new Quaternion(); }
        }
    }

    /// <summary>
    /// Art is a blank placeholder: a texture is just its name.
    /// </summary>
    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>
    /// A key is held down for one frame at a time, so it is down on that frame too.
    /// </summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return EngineHost.HeldKeys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKey(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return EngineHost.LoadedLevel; }
        }

        /// <summary>
        /// The running scene is unloaded and this one loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            EngineHost.PendingLevel = index;
        }

        public static void LoadLevelAsync(int index)
        {
            // This loads at the end of the frame exactly as LoadLevel does, rather than in the
            // background over several frames as in Unity.
            LoadLevel(index);
        }

        public static void Quit()
        {
            // This only logs, whereas in Unity the player closes.
            Debug.Log("Application quit");
        }

        public static void OpenURL(string url)
        {
            // This only logs, whereas Unity opens the address in the system's browser.
            Debug.Log("Opened URL " + url);
        }
    }

    /// <summary>
    /// Resumes a coroutine after that many seconds of game time.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
