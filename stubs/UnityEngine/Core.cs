// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): the world of objects, their lifecycle messages, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || !o.Alive; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Returns the name alone; Unity's ToString adds the object's type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = World.CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map)
            {
                // Copies every instance field, private and non-serialized ones included, and
                // shares referenced lists and arrays, where Unity copies only serialized fields
                // and builds new lists for the clone.
                if (pair.Key is Component from) World.CopyFields(from, (Component)pair.Value, map);
            }
            // The clone always ends up active here, even when the original is inactive; Unity
            // gives the clone the original's active state.
            clone.SetActive(true);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = original is Component c ? c.transform : ((GameObject)(Object)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            World.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // Marks the root of the hierarchy, where Unity keeps only root objects and, for a
            // child, warns and does nothing.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        /// <summary>
        /// Both finds search components only, so asking for GameObject yields null or an empty
        /// array here, while Unity also finds GameObjects.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in World.components)
            {
                if (c is T t && World.Runs(c)) return t;
            }
            return null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (Component c in World.ActiveComponents())
            {
                if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        Transform ownTransform;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            World.objects.Add(this);
            ownTransform = (Transform)Attach(Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            foreach (Type type in types)
            {
                if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
            }
        }

        public Transform transform { get { return ownTransform; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was == activeInHierarchy) return;
            if (value) World.Activate(this);
            else World.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && c.Alive) return t;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (activeInHierarchy) World.Wake(c);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            World.components.Add(c);
            return c;
        }

        public void SendMessage(string methodName)
        {
            // A message no component answers is dropped silently here; Unity's SendMessage by
            // default logs an error when there is no receiver.
            foreach (Component c in components.ToArray()) World.Call(c, methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray()) World.Call(c, methodName, value);
        }

        /// <summary>
        /// Compares the whole name only; Unity's Find also accepts a slash-separated path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in World.objects)
            {
                if (go.Alive && go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// Unity throws for a tag not defined in its tag settings; this stub just returns an empty
        /// array.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.objects.FindAll(go => go.Alive && go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;
        internal bool started;

        internal override bool Alive { get { return !destroyed && !ReferenceEquals(owner, null) && !owner.destroyed; } }

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) World.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            World.invokes.Add(new World.Repeat { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }
    }

    // The bookkeeping shared by the loop, the physics and the scene loads.
    internal static class World
    {
        internal class Repeat
        {
            public MonoBehaviour target;
            public string method;
            public float next;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static bool Runs(Component c)
        {
            return c.Alive && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        internal static List<Component> ActiveComponents()
        {
            return components.FindAll(Runs);
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
                }
            }
            methods[key] = found;
            return found;
        }

        internal static bool Has(Component c, string name, int args)
        {
            return Method(c.GetType(), name, args) != null;
        }

        internal static void Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(c.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c.Alive && (!(c is Behaviour b) || b.enabled)) Call(c, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.Alive && go.activeInHierarchy) Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            if (parent == null) clone.SetActive(false);
            else
            {
                clone.transform.SetParent(parent);
                clone.SetActive(source.activeSelf);
            }
            clone.tag = source.tag;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rect) ((RectTransform)clone.transform).sizeDelta = rect.sizeDelta;
            foreach (Component c in source.components)
            {
                if (c is Transform || !c.Alive) continue;
                map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, clone.transform, map);
            }
            return clone;
        }

        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
        }

        /// <summary>
        /// Never sends OnDestroy, which Unity sends to destroyed scripts whose object had been
        /// active, and silently ignores a Transform, which Unity refuses to destroy with an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c.awoken && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        internal static void FlushDestroyed()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            objects.RemoveAll(go => go.destroyed);
            components.RemoveAll(c => !c.Alive);
            invokes.RemoveAll(r => !r.target.Alive);
        }

        internal static void Clear(bool all)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && (all || !go.keep)) DestroyNow(go);
            }
            pendingDestroy.Clear();
            FlushDestroyed();
            Physics2D.Forget();
        }
    }
}
