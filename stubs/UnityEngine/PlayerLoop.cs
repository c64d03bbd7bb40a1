// Stand-in for the Unity engine's player loop, which the host drives: Awake, OnEnable and
// OnDisable with activation, Start before the first update, FixedUpdate in 0.02 s steps of scaled
// time, Update, LateUpdate, OnGUI for mouse events, Invoke by method name, Instantiate and Destroy.
// The scripts' lifecycle methods are private, so they are called by name, as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float fixedDeltaTime = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static double time;
        static double fixedTime;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>The objects at the top of the scene.</summary>
        public static IEnumerable<GameObject> roots
        {
            get { return objects.Where(obj => obj.transform.parent == null).ToList(); }
        }

        static List<Behaviour> Running()
        {
            List<Behaviour> running = new List<Behaviour>();
            foreach (GameObject obj in objects.ToArray())
                if (obj.activeInHierarchy)
                    foreach (Component component in obj.components.ToArray())
                        if (component is Behaviour && ((Behaviour)component).enabled && ((Behaviour)component).awoken)
                            running.Add((Behaviour)component);
            return running;
        }

        /// <summary>One frame of unscaledDelta seconds.</summary>
        public static void Step(float unscaledDelta)
        {
            Time.unscaledDeltaTime = unscaledDelta;
            float delta = unscaledDelta * Time.timeScale;
            foreach (Behaviour behaviour in Running())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            fixedTime += delta;
            // Fixed steps are not capped: a 0.05 s frame runs two FixedUpdates and carries 0.01 s,
            // and a long frame runs all its steps, whereas Unity limits the time per frame by
            // Time.maximumDeltaTime.
            while (fixedTime >= fixedDeltaTime - 1e-6)
            {
                fixedTime -= fixedDeltaTime;
                Time.deltaTime = fixedDeltaTime;
                foreach (Behaviour behaviour in Running())
                    Call(behaviour, "FixedUpdate");
            }
            Time.deltaTime = delta;
            time += delta;
            foreach (MonoBehaviour behaviour in objects.ToArray().SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToArray())
                foreach (MonoBehaviour.Pending pending in behaviour.invokes.ToArray())
                    if (pending.due <= time + 1e-6 && behaviour.invokes.Contains(pending))
                    {
                        if (pending.rate > 0)
                            pending.due += pending.rate;
                        else
                            behaviour.invokes.Remove(pending);
                        Call(behaviour, pending.method);
                    }
            foreach (Behaviour behaviour in Running())
                Call(behaviour, "Update");
            foreach (Behaviour behaviour in Running())
                Call(behaviour, "LateUpdate");
        }

        /// <summary>Lets that many seconds of real time pass, a frame every 0.02 s.</summary>
        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / fixedDeltaTime); frame++)
                Step(fixedDeltaTime);
        }

        /// <summary>Hands a mouse event to every running OnGUI.</summary>
        public static void Gui(EventType type, Vector2 mousePosition)
        {
            // OnGUI runs once per mouse event only, whereas Unity also calls it for layout and
            // repaint events every frame.
            Event.current = new Event { type = type, mousePosition = mousePosition };
            foreach (Behaviour behaviour in Running())
                Call(behaviour, "OnGUI");
            Event.current = null;
        }

        internal static void Call(Component component, string name)
        {
            Type type = component.GetType();
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type declaring = type; method == null && declaring != typeof(Behaviour); declaring = declaring.BaseType)
                    method = declaring.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            if (method != null)
            {
                try
                {
                    // The return value is dropped, so a Start written as an IEnumerator never runs
                    // its body, unlike Unity, which starts it as a coroutine.
                    method.Invoke(component, null);
                }
                catch (TargetInvocationException e)
                {
                    // The script's exception is rethrown and ends the step, whereas Unity logs it
                    // and goes on with the other scripts.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        internal static void Wake(Behaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled)
                Call(behaviour, "OnEnable");
        }

        internal static void Activation(GameObject obj, bool active)
        {
            foreach (Component component in obj.components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour == null)
                    continue;
                if (active)
                    Wake(behaviour);
                else if (behaviour.awoken && behaviour.enabled)
                    Call(behaviour, "OnDisable");
            }
            foreach (Transform child in obj.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Activation(child.gameObject, active);
        }

        /// <summary>Copies an object with its children and its components' fields into the scene;
        /// references inside the copied tree point at the copies.</summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(original, null, map);
            foreach (KeyValuePair<object, object> pair in map.ToArray())
            {
                if (!(pair.Key is Behaviour))
                    continue;
                ((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
                for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every field is copied, private ones included, and lists are shared with
                        // the original, whereas Unity's Instantiate copies only serialized fields
                        // and gives the copy its own lists.
                        object value = field.GetValue(pair.Key);
                        object mapped;
                        if (value is Object && map.TryGetValue(value, out mapped))
                            value = mapped;
                        field.SetValue(pair.Value, value);
                    }
            }
            if (copy.activeInHierarchy)
                Activation(copy, true);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name);
            if (!original.activeSelf)
                copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                Component made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                map[component] = made;
            }
            foreach (Transform child in original.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void Destroy(GameObject obj)
        {
            if (obj.activeInHierarchy)
                Activation(obj, false);
            Remove(obj);
        }

        static void Remove(GameObject obj)
        {
            foreach (Transform child in obj.transform.children.ToArray())
                Remove(child.gameObject);
            foreach (Behaviour behaviour in obj.components.OfType<Behaviour>())
                if (behaviour.awoken)
                    Call(behaviour, "OnDestroy");
            obj.transform.parent = null;
            objects.Remove(obj);
            // The destroyed object is still a reference that is not null, unlike Unity, where a
            // destroyed object compares equal to null.
            obj.inScene = false;
        }
    }
}
