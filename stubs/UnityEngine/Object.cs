// Stand-in for the Unity engine's object model, not Unity: a scene of GameObjects with components,
// the lifecycle messages the game scripts rely on, coroutines, and a frame loop the host advances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2 }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        // A dropped object compares equal to null and tests false, as in Unity.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies the object and its components field by field, placed at position and rotation.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = original.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // Unity copies only serialized fields, remaps references to the original's own
                // objects onto the copy, and copies child objects; this copies every declared
                // field, private ones too, keeps references to the original, and copies no
                // children.
                var clone = (Component)Activator.CreateInstance(component.GetType());
                for (var type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                copy.Attach(clone);
            }
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            // Awake is sent at once, even on an inactive object, whereas Unity holds Awake back
            // until the object first becomes active in the hierarchy.
            component.Send("Awake");
            if (activeInHierarchy)
                component.Send("OnEnable");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Sends OnEnable or OnDisable to every component whose object this change turns on or off.</summary>
        public void SetActive(bool value)
        {
            var below = Host.objects.Where(o => o.IsUnder(this) && o.activeInHierarchy != value).ToList();
            activeSelf = value;
            foreach (var o in below.Where(o => o.activeInHierarchy == value))
                foreach (var c in o.components.ToList())
                    c.Send(value ? "OnEnable" : "OnDisable");
        }

        internal bool IsUnder(GameObject ancestor) =>
            this == ancestor || (transform.parent != null && transform.parent.gameObject.IsUnder(ancestor));

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        /// <summary>Calls the named message method, public or private, as Unity does; a script's exception is logged.</summary>
        internal void Send(string message)
        {
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
    }

    public class Behaviour : Component
    {
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal object waitingFor;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield now; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Host.Step(this, coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine) => coroutines.Remove(coroutine);
    }

    /// <summary>The stand-in's own calls, for the host program's part only.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitCalled;

        /// <summary>One frame: Start for components not yet started, then FixedUpdate, then coroutines whose yield is done.</summary>
        public static void Frame()
        {
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            // FixedUpdate runs once per frame here, whereas Unity runs it on its fixed timestep,
            // zero or several times a frame. Unity also sends Update and LateUpdate, which this
            // loop never sends.
            foreach (var b in live)
                b.Send("FixedUpdate");
            foreach (var b in live)
                foreach (var c in b.coroutines.ToList())
                    if (Done(c.waitingFor))
                        Step(b, c);
        }

        /// <summary>Drops every object not passed to DontDestroyOnLoad, with its children.</summary>
        public static void NewScene()
        {
            foreach (var o in objects.Where(o => !Root(o).keptOnLoad))
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.RemoveAll(o => o.destroyed);
        }

        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

        static bool Done(object waitingFor) => waitingFor switch
        {
            WWW www => www.isDone,
            WaitUntil wait => wait.predicate(),
            _ => true,
        };

        internal static void Step(MonoBehaviour owner, Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (more)
                coroutine.waitingFor = coroutine.routine.Current;
            else
                owner.coroutines.Remove(coroutine);
        }
    }
}
