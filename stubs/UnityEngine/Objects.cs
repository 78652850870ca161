// Stand-in for the Unity engine (namespace UnityEngine): objects, game objects, components and
// behaviours, with the members that the scripts call. Plain: no rendering, no sound, no physics.
// The frame loop that drives them is Host.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        internal virtual bool alive { get { return !destroyed; } }

        /// <summary>A null or destroyed object tests false.</summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && o.alive;
        }

        /// <summary>Clones a game object with its children and components (field values copied) at
        /// the root of the scene; the clone wakes like any new object.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a game object can be cloned here: a component passed as the original fails the
            // cast, unlike Unity, which clones that component's object and returns the copy of the
            // component.
            GameObject clone = ((GameObject)(Object)original).CloneTree(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake();
            return clone as T;
        }

        /// <summary>Destroys a game object with its children.</summary>
        public static void Destroy(Object obj)
        {
            // Only game objects can be destroyed here, and at once: a component fails the cast,
            // unlike Unity, which removes a destroyed component and defers all destruction to the
            // end of the frame.
            GameObject g = (GameObject)obj;
            g.transform.parent = null;
            g.DestroyTree();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (Host.loaded && activeInHierarchy) Host.Awake(c);
            return c;
        }

        /// <summary>Activating wakes what has not woken yet, at once once the scene has loaded.</summary>
        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        internal void Wake()
        {
            if (!Host.loaded || !activeInHierarchy) return;
            foreach (Component c in components.ToArray()) Host.Awake(c);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.CopyLocal(transform, parent);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneTree(copy.transform);
            return copy;
        }

        internal void DestroyTree()
        {
            destroyed = true;
            Host.objects.Remove(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name)
        {
            // The name must match whole, so a path with "/" finds nothing here, unlike Unity,
            // which follows such a path down the hierarchy.
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        /// <summary>Calls the named method, private too, on each MonoBehaviour of this object: the
        /// host delivers contacts and triggers with it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                Host.Invoke(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        internal override bool alive { get { return gameObject.alive; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>This object first, then its parents.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine, null);
        }

        /// <summary>Starts the named coroutine method, private too, with the value as its one
        /// argument when it takes one; StopCoroutine stops it by that name.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            IEnumerator routine = Host.Invoke(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Host.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopCoroutines(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal object waitFor;
        internal int yieldFrame;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame
    {
    }
}
