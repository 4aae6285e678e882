// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool alive { get { return !destroyed; } }

        // A destroyed object equals null and is false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || !a.alive, bNull = ReferenceEquals(b, null) || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.alive; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !alive; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) { return Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

        /// <summary>Copies the GameObject and its components field by field; references to the
        /// original's own object and components point to the clone's.</summary>
        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(src.name + "(Clone)") { tag = src.tag, layer = src.layer };
            clone.SetActiveQuietly(src.activeSelf);
            var map = new Dictionary<Object, Object> { [src] = clone, [src.transform] = clone.transform };
            foreach (Component c in src.components.Skip(1))
                map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true), false);
            foreach (Component c in src.components)
                CopyFields(c, (Component)map[c], map);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            Engine.Awaken(clone);
            return map[original];
        }

        /// <summary>
        /// Every instance field is copied here, private and non-serialized ones included, while
        /// Unity's Instantiate carries over only serialized fields. References to the original
        /// object or its components are swapped through the map, and the clone's awoken and started
        /// flags are reset so it goes through its start-up again.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            if (to is MonoBehaviour m) m.awoken = m.started = false;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal readonly bool isAsset;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            Attach(new Transform(), false);
            if (!asset) Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        internal bool live { get { return active && alive && !isAsset; } }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Awaken(this);
        }
        internal void SetActiveQuietly(bool value) { active = value; }

        internal Component Attach(Component c, bool awaken)
        {
            c.go = this;
            components.Add(c);
            if (awaken) Engine.Awaken(this);
            return c;
        }

        /// <summary>Adds a component; public fields of serializable class types (GUIStyle) are
        /// created, as Unity's serializer does.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !f.FieldType.IsArray && f.FieldType != typeof(string)
                    && !typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            return Attach(c, true);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.live && o.name == name);
        }
        /// <summary>
        /// Any tag string is accepted here, and an unknown one gives an empty array, whereas Unity
        /// throws for a tag not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.live && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        internal override bool alive { get { return !destroyed && go.alive; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        // Unity's old shorthand properties.
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method, private ones too, once scaled game time has advanced
        /// that far.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, order = Engine.invokeOrder++ });
        }

        public static void print(object message) { Engine.Log("log: " + message); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

        /// <summary>Turns to face the target, keeping world up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.magnitude < 1e-5f) return;
            float yaw = (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored in this stub, so AddComponent adds no required components, unlike
        /// Unity, which adds them automatically.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
