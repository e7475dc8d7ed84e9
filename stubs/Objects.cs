// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour and
// Transform): a tree of named, tagged objects with components. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public virtual string name { get { return ownName; } set { ownName = value; } }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned here; a component passed in fails this cast, unlike
            // Unity, which clones the component's whole object.
            var source = (GameObject)(Object)original;
            var copy = source.Clone(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        /// <summary>
        /// Removal is immediate here, unlike Unity, which destroys the object at the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else
                ((GameObject)obj).Detach(true);
        }

        /// <summary>Keeps the object's root (a component's object) when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var transform = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (transform.parent != null) transform = transform.parent;
            transform.gameObject.kept = true;
        }

        /// <summary>The components of type T on live objects, in tree order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.Live().SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            roots.Add(this);
        }

        public string tag { get; set; }
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        /// <summary>Live: active, not destroyed, and every parent live too.</summary>
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string tag) { return this.tag == tag; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>The components of live objects in this tree, this object's own first.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(type.IsInstanceOfType)).ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.Attach(this);
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Matches the whole name only, unlike Unity, which also accepts a slash-separated
        /// hierarchy path.
        /// </summary>
        public static GameObject Find(string name) { return Live().FirstOrDefault(g => g.name == name); }

        /// <summary>
        /// A tag no object carries gives null and tags are never checked against a defined list,
        /// unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Live().FirstOrDefault(g => g.tag == tag); }

        /// <summary>Calls the method on every behaviour of a live object that has it, private or not.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A message no behaviour handles passes silently, unlike Unity's default, which logs a
            // no-receiver error.
            if (!activeInHierarchy) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }

        internal static IEnumerable<GameObject> Live()
        {
            return roots.ToList().SelectMany(r => r.Tree()).Where(g => g.activeInHierarchy);
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Tree()) yield return g;
        }

        internal void Detach(bool destroy)
        {
            if (transform.parent != null) transform.parent.children.Remove(transform);
            else roots.Remove(this);
            destroyed |= destroy;
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            if (parent != null) copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var twin = component.Copy();
                twin.Attach(copy);
                copy.components.Add(twin);
            }
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal void Attach(GameObject owner) { gameObject = owner; }
        /// <summary>
        /// A shallow copy: reference fields still point at the original's objects, unlike Unity's
        /// Instantiate, which remaps references inside the copied hierarchy to the copies.
        /// </summary>
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Call(methodName));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            return new Coroutine();
        }

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Calls a method of this behaviour by name, as the engine does for Start and the rest.</summary>
        internal object Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return null;
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;

        public Transform parent { get; private set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public int childCount { get { return children.Count; } }

        /// <summary>A world position: the parent's position plus the local one.</summary>
        public Vector3 position
        {
            // The parent's rotation is not applied to the local offset, and rotation stays a world
            // value not composed with the parent's, unlike Unity.
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 localEulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

        /// <summary>Moves this object under another, keeping its world position.</summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            gameObject.Detach(false);
            parent = newParent;
            if (parent == null) GameObject.roots.Add(gameObject);
            else parent.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) { return children[index]; }
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }

        /// <summary>Turns the forward direction (z) to the target, keeping up as near y as it can.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float yaw = MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class RectTransform : Component
    {
        public Vector2 offsetMin { get; set; }
    }
}
