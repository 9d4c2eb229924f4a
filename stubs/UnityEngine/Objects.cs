// Stand-in for the Unity engine: objects, components and the transform tree, only with the
// members that the game's scripts, play/ and the tests call. Not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Instantiate(original, position, rotation, null);

        // Copies the whole hierarchy; Awake runs on the copy at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>();
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = source.Copy(map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        field.SetValue(pair.Value, Remap(field.GetValue(from), map));
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.scene.AddRange(copy.Tree());
            if (!Engine.building) Engine.Awake(copy);
            return (T)map[original];
        }

        // References into the copied hierarchy point at the copy; lists are copied, not shared.
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
        }

        public static void Destroy(Object obj, float t)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            Engine.Schedule(t, go, () =>
            {
                if (go.activeInHierarchy) Engine.Disable(go);
                foreach (GameObject g in go.Tree()) { g.destroyed = true; Engine.scene.Remove(g); }
                go.transform.parent = null;
            });
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, destroyed;

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.scene.Add(this);
        }

        public Transform transform { get; }
        internal bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && !destroyed && !prefab
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        Component Add(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(need.type.IsInstanceOfType)) Add(need.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
            => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was && !value) Engine.Disable(this);
            else if (!was && activeInHierarchy && !Engine.building) Engine.Awake(this);
        }

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        internal GameObject Copy(Dictionary<object, object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Copy(map).transform.parent = copy.transform;
            return copy;
        }

    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // A child keeps its local position and turn, so it moves and turns with its parent.
    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; up?.children.Add(this); }
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : up.rotation.Inverse() * value;
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up == null ? value : up.rotation.Inverse() * (value - up.position);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 angles) => localRotation = localRotation * Quaternion.Euler(angles.x, angles.y, angles.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(time, gameObject, () => Engine.Send(this, methodName));

        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);

        public static void print(object message) => Engine.Log("print: " + message);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
