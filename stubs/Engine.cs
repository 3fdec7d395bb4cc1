// Stand-in for the Unity engine's scene: objects, components, transforms and the messages that
// Unity sends to scripts (Awake, OnEnable, OnDisable, Start, Update, SendMessage). It plays no
// physics and draws nothing: Engine, the stand-in's own entry, starts a scene and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The stand-in's own entry: new scenes, prefabs and frames.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool started;

        /// <summary>Starts a new, empty scene. Its objects get their messages at its first frame.</summary>
        public static void NewScene()
        {
            objects = new List<GameObject>();
            started = false;
        }

        /// <summary>An active object that stays out of the scene: no messages, no frames, not found by tag.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.prefab = true;
            return prefab;
        }

        /// <summary>
        /// Runs one frame with the given time step. The first frame starts the scene: every active
        /// object gets Awake and OnEnable before any Start.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            if (!started)
            {
                started = true;
                foreach (GameObject go in objects.ToArray())
                    if (go.InScene && go.activeInHierarchy) go.Activated();
            }
            MonoBehaviour[] scripts = objects.Where(go => go.InScene && go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started || !script.gameObject.activeInHierarchy) continue;
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in scripts)
                if (script.started && script.gameObject.activeInHierarchy) script.Send("Update");
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its children into the scene. References that lead into the
        /// copied hierarchy point at the copies. The copy gets Awake and OnEnable at once.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, because a component given as the original
            // fails at this cast. Unity, by contrast, copies the component's whole object and
            // returns the copied component.
            GameObject copy = ((GameObject)(Object)original).Copy(null, copies);
            foreach (Component component in copies.Values.OfType<Component>())
                for (Type type = component.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object target && copies.TryGetValue(target, out Object found))
                            field.SetValue(component, found);
                        else if (value is Object[] array)
                        {
                            Array remapped = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array[i] != null && copies.TryGetValue(array[i], out found)) remapped.SetValue(found, i);
                            field.SetValue(component, remapped);
                        }
                    }
            if (Engine.started && copy.activeInHierarchy) copy.Activated();
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        internal bool InScene => !Root.prefab;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Before the first frame, this stub holds Awake and OnEnable back until Engine.Frame.
            // Unity calls them as soon as a script is added to an active object.
            if (Engine.started && InScene && activeInHierarchy && component is MonoBehaviour script) script.Activated();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!Engine.started || !InScene || wasActive == activeInHierarchy) return;
            if (value) Activated();
            else Deactivated();
        }

        /// <summary>Calls the named method on every script of this object, as Unity does.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A message name that no script has is skipped silently here. Unity's default
            // SendMessage logs an error when nothing receives the message.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Send(methodName, value);
        }

        /// <summary>The first active scene object with the tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// An undefined tag just gives an empty array in this stub, unlike Unity, which throws for
        /// a tag missing from its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(go => go.tag == tag && go.InScene && go.activeInHierarchy).ToArray();

        internal void Activated()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.Activated();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Activated();
        }

        void Deactivated()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.Send("OnDisable");
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Deactivated();
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => c != transform))
            {
                Component clone = component.Clone(copy);
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform, copies);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        bool awoken;
        internal bool started;

        internal override Component Clone(GameObject owner)
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone(owner);
            clone.awoken = clone.started = false;
            return clone;
        }

        internal void Activated()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        /// <summary>Calls the method of that name, private or public, where the script has one.</summary>
        internal void Send(string methodName, params object[] arguments)
        {
            var key = (GetType(), methodName);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>Position, rotation and scale. Children follow their parent's moves.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // The world position here is only the parent's position plus the local offset. Unity
            // also applies the parents' rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
    }
}
