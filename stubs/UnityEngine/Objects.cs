// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): scene objects with components, parents and children, plainly kept in
// memory; the frames that drive them are run by PlayerLoop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // Equals stays by reference, so that lists find destroyed objects
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get => ownName; set => ownName = value; }

        static bool Alive(Object o) => o is not null && !o.IsDestroyed;
        internal virtual bool IsDestroyed => destroyed;

        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool aa = Alive(a), ba = Alive(b);
            return aa && ba ? ReferenceEquals(a, b) : aa == ba;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj is not null) PlayerLoop.ScheduleDestroy(obj, t);
        }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Clone(original, position, rotation);

        internal Object ShallowCopy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponentInternal(typeof(Transform));
            PlayerLoop.Register(this);
        }

        internal GameObject(string name, bool bare) { this.name = name; }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // No OnEnable or OnDisable is sent here when an object or a behaviour is switched,
            // unlike Unity, which sends them; turning an object on only awakens scripts not yet
            // awakened.
            if (value) PlayerLoop.AwakeTree(this);
        }

        public T GetComponent<T>() where T : class => (T)(object)components.FirstOrDefault(c => c is T);
        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(c => need.m_Type0.IsInstanceOfType(c))) AddComponent(need.m_Type0);
            Component c = AddComponentInternal(type);
            if (!PlayerLoop.Building && activeInHierarchy) PlayerLoop.AwakeComponent(c);
            return c;
        }

        internal Component AddComponentInternal(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            PlayerLoop.Register(c);
            return c;
        }

        /// <summary>
        /// Any tag string is accepted and an unknown one gives an empty array in this stub, unlike
        /// Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            PlayerLoop.Objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal override bool IsDestroyed => destroyed || owner is null || owner.destroyed;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }

        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => owner.GetComponentInChildren<T>();

        public Rigidbody rigidbody => owner.rigidbody;
        public AudioSource audio => owner.audio;
        public Camera camera => owner.camera;
        public Collider collider => owner.collider;

        /// <summary>Gives a copy made by Instantiate state of its own where a field holds a collection.</summary>
        internal virtual void OnCopied() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        internal bool awakened, started;
    }

    public class MonoBehaviour : Behaviour { }

    public sealed class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }


        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value.Normalized(); }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentTransform is null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }
        public Quaternion rotation
        {
            get => parentTransform is null ? localRot : parentTransform.rotation * localRot;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value.Normalized();
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
        public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));

        public void Translate(Vector3 d) => position += TransformDirection(d);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 euler) => localRotation = localRot * Quaternion.Euler(euler);
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point)
        {
            Vector3 dir = point - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir);
        }
    }

    /// <summary>Copies a GameObject with its components and children, as Instantiate does.</summary>
    static class Cloner
    {
        public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            foreach (var pair in map)
                if (pair.Value is Component comp && comp is not Transform) Remap(comp, map);
            PlayerLoop.AwakeTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
            map[source] = copy;
            foreach (Component comp in source.components)
            {
                Component clone = comp is Transform ? copy.AddComponentInternal(typeof(Transform)) : Copy(comp, copy);
                map[comp] = clone;
            }
            PlayerLoop.Register(copy);
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.active = source.activeSelf;
            foreach (Transform child in source.transform.children.ToList())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static Component Copy(Component comp, GameObject owner)
        {
            // Every field, private or not, is copied as it stands here; Unity's Instantiate copies
            // only serialized fields, so the others keep the values their initializers give.
            var clone = (Component)comp.ShallowCopy();
            clone.owner = owner;
            clone.destroyed = false;
            if (clone is Behaviour b) { b.awakened = false; b.started = false; }
            clone.OnCopied();
            owner.components.Add(clone);
            PlayerLoop.Register(clone);
            return clone;
        }

        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            for (Type t = comp.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(comp);
                    // Only fields holding an Object or an Object array are pointed at the copies
                    // here; Unity also redirects references inside serialized lists.
                    if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(comp, m);
                    else if (v is Object[] arr)
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is not null && map.TryGetValue(copy[i], out Object e)) copy[i] = e;
                        f.SetValue(comp, copy);
                    }
                }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only the one-type constructor exists in this stub; Unity's RequireComponent also takes
        /// two or three types.
        /// </summary>
        public RequireComponent(Type type) { m_Type0 = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
