// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the example host use. The player
// loop that drives them is in PlayerLoop.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original)
        {
            return PlayerLoop.Clone(original);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = PlayerLoop.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destruction happens at once, with OnDisable and OnDestroy called inside this call,
        /// whereas Unity defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            PlayerLoop.Destroy(obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;

        public GameObject(string name) : this(name, true) { }

        /// <summary>A prefab is made with inScene false: it never runs, only its copies do.</summary>
        public GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            transform.gameObject = this;
            if (inScene)
                PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                PlayerLoop.Activation(this, !was);
        }

        public T GetComponent<T>() where T : class
        {
            if (transform is T)
                return transform as T;
            foreach (Component component in components)
                if (component is T)
                    return component as T;
            return null;
        }

        public IEnumerable<Component> GetComponents()
        {
            return components;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is Behaviour)
                PlayerLoop.Wake((Behaviour)component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Pending
        {
            public string method;
            public double due;
            public float rate;
        }

        internal readonly List<Pending> invokes = new List<Pending>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Pending { method = methodName, due = PlayerLoop.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(pending => pending.method == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            // localPosition is kept, so the world position moves with the new parent, unlike
            // Unity, whose parent setter keeps the world position.
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public IEnumerable<Transform> GetChildren()
        {
            return children;
        }

        /// <summary>World position: the parents' positions added up (the stand-in ignores their rotation and scale).</summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// This is the local rotation even under a parent, unlike Unity, where rotation combines
        /// the parents' rotations.
        /// </summary>
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        /// <summary>A child by name, or by a path of names joined with '/'.</summary>
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }
    }
}
