// Stand-in for the Unity engine's object model: Object, GameObject, Component, MonoBehaviour and
// a Transform hierarchy that turns about z only. Only what the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return o is Object other ? this == other : o == null && this == null;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Player.pendingDestroy.Add(obj);
            }
        }

        // The player runs one scene, so every object already lives as long as the player.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Player.Clone(original, null);
            copy.transform.position = original.transform.position;
            Player.Wake(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = Player.Clone(original, parent);
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            Player.Wake(copy);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            Player.objects.Add(this);
            foreach (Type type in types)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform { get; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Player.Wake(this);
            }
        }

        // Only active objects are found.
        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Player.objects)
            {
                // The name is matched whole. Unity treats a name containing slashes as a path
                // through the hierarchy.
                if (obj.name == name && obj.activeInHierarchy && !obj.destroyed)
                {
                    return obj;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (!Player.cloning && activeInHierarchy)
            {
                Player.Awake(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Player.behaviours.Add(behaviour);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        private readonly Dictionary<string, Action> calls = new Dictionary<string, Action>();

        // Unity finds its callbacks by name, private ones too.
        internal void Call(string method)
        {
            if (!calls.TryGetValue(method, out Action call))
            {
                MethodInfo info = null;
                for (Type type = GetType(); info == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    // Matches only parameterless methods. Unity also calls callbacks that take
                    // arguments, such as OnApplicationPause(bool).
                    info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                call = info == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), this, info);
                calls[method] = call;
            }
            call?.Invoke();
        }
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private float localAngle;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public int childCount { get { return children.Count; } }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(0, 0, localAngle); }
            set { localAngle = value.eulerAngles.z; }
        }

        private float angle { get { return localAngle + (parent == null ? 0 : parent.angle); } }

        private Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        // Read back in 0..360, as Unity does.
        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, Mathf.Repeat(angle, 360)); }
            // Keeps only z and drops x and y, where Unity keeps all three angles.
            set { localAngle = value.z - (parent == null ? 0 : parent.angle); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return Rotate(Vector3.Scale(lossyScale, p), angle) + position;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Rotate(p - position, -angle);
            Vector3 scale = lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        private static Vector3 Rotate(Vector3 p, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad;
            float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
            return new Vector3(p.x * cos - p.y * sin, p.x * sin + p.y * cos, p.z);
        }

        // The world position and angle stay.
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            float worldAngle = angle;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            // localScale is left as it was, so under a scaled parent the world size changes.
            // Unity's SetParent adjusts scale as well to keep the world size.
            position = worldPosition;
            eulerAngles = new Vector3(0, 0, worldAngle);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A direct child, inactive ones too.
        public Transform Find(string n)
        {
            // Unlike Unity's Find, a name with slashes is not followed as a path.
            return children.Find(child => child.gameObject.name == n);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
            {
                child.SetParent(null);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
    }
}
