// A plain stand-in for the Unity engine: objects (Instantiate copies an object and its children,
// not their components), components and behaviours, with only what the game's scripts and the
// host's part call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object counts as false.
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once, and anything other than a GameObject is ignored. Unity
            // defers destruction to the end of the frame and also removes destroyed components.
            if (obj is GameObject)
            {
                ((GameObject)obj).Remove();
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here. Unity also calls OnEnable or OnDisable at this point.
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Engine.Frame in this stub, whereas Unity runs Awake inside
            // AddComponent when the object is active.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method, even a private one, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, methodName, value);
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Remove();
            }
            transform.parent = null;
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        /// <summary>This object's components of type T, then those of its active descendants.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform node, List<T> found) where T : Component
        {
            if (!node.gameObject.activeSelf)
            {
                return;
            }
            found.AddRange(node.gameObject.components.OfType<T>());
            foreach (Transform child in node)
            {
                Collect(child, found);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Collider : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
    }
}
