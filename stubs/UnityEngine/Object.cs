// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        string objName;
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value; }
        public int GetInstanceID() => instanceId;
        /// <summary>
        /// Unity also appends the type in parentheses; here only the name is returned.
        /// </summary>
        public override string ToString() => name;
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => instanceId;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object obj, float t = 0f) { if (obj != null) PlayerLoop.Schedule(t, null, () => DestroyImmediate(obj)); }
        public static void DestroyObject(Object obj, float t = 0f) => Destroy(obj, t);
        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            // A Transform passed here is silently ignored, where Unity refuses with a logged
            // error.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !(c is Transform)) c.gameObject.RemoveComponent(c);
            else if (!(obj is Component)) obj.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is GameObject g ? g : ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(map);
            // Every instance field declared below Behaviour or Component is copied, private and
            // non-serialized ones included, and generic lists and dictionaries are deep-copied;
            // Unity copies only what it serializes.
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            PlayerLoop.Activate(copy);
            return (T)map[original];
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case Array a when !a.GetType().GetElementType().IsPrimitive:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case Array a: return a.Clone();
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                case IDictionary d when v.GetType().IsGenericType:
                    var dict = (IDictionary)Activator.CreateInstance(v.GetType());
                    foreach (DictionaryEntry e in d) dict[Remap(e.Key, map)] = Remap(e.Value, map);
                    return dict;
                case Events.UnityEventBase e: return e.CloneRemapped(map);
                default: return v;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, isAsset;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in its
        /// tag list.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // Every GameObject gets a RectTransform here, while in Unity only UI objects do.
            transform = new RectTransform();
            Attach(transform);
            PlayerLoop.allObjects.Add(this);
            foreach (var t in types) AddComponent(t);
        }

        /// <summary>
        /// Not part of Unity: it makes a root flagged as an asset, which with its children never
        /// counts as active in the hierarchy.
        /// </summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name) { isAsset = true };

        internal bool IsAsset => transform.parent == null ? isAsset : transform.parent.gameObject.IsAsset;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && !destroyed && (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (activeInHierarchy) PlayerLoop.Activate(this);
            else if (was) PlayerLoop.Deactivate(this);
        }

        void Attach(Component c) { c.go = this; components.Add(c); }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            // Only the first type of each RequireComponent is added; Unity adds all three.
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) PlayerLoop.Wake(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b) PlayerLoop.Kill(b, activeInHierarchy);
            c.destroyed = true;
            components.Remove(c);
        }

        public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }
        static void Collect<T>(GameObject g, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            result.AddRange(g.GetComponents<T>());
            foreach (var child in g.transform.children.ToList()) Collect(child.gameObject, includeInactive, result);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var m in GetComponents<MonoBehaviour>()) PlayerLoop.Call(m, methodName, value);
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeSelfField = activeSelfField, tag = tag };
            map[this] = copy;
            map[transform] = copy.transform;
            var st = (RectTransform)transform; var dt = (RectTransform)copy.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            dt.sizeDelta = st.sizeDelta; dt.offsetMin = st.offsetMin; dt.offsetMax = st.offsetMax;
            foreach (var c in components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                if (cc is Behaviour cb) cb.enabledField = ((Behaviour)c).enabledField;
                map[c] = cc;
            }
            foreach (var child in transform.children)
            {
                var cc = child.gameObject.CloneTree(map);
                cc.transform.parent_ = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            if (activeInHierarchy) PlayerLoop.Deactivate(this);
            transform.parent?.children.Remove(transform);
            Destroyed();
        }

        void Destroyed()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.Destroyed();
            foreach (var c in components.ToList())
            {
                if (c is Behaviour b) PlayerLoop.Kill(b, false);
                c.destroyed = true;
            }
            destroyed = true;
            PlayerLoop.allObjects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
        public bool CompareTag(string t) => go.tag == t;
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true, awoken, started;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (!awoken || !go.activeInHierarchy) return;
                PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledField && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => PlayerLoop.Schedule(time, this, () => PlayerLoop.Call(this, methodName));
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.Schedule(time, this, () => { PlayerLoop.Call(this, methodName); InvokeRepeating(methodName, repeatRate, repeatRate); });
        }
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get => parent_; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = go.activeInHierarchy;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            // Only the world position is kept; Unity also keeps world rotation and scale.
            if (worldPositionStays) position = world;
            if (go.activeInHierarchy && !wasActive) PlayerLoop.Activate(go);
            else if (!go.activeInHierarchy && wasActive) PlayerLoop.Deactivate(go);
        }

        public bool IsChildOf(Transform p) => this == p || parent_ != null && parent_.IsChildOf(p);
        public Vector3 lossyScale => parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);
        public Vector3 position
        {
            // Parent rotation is ignored: a child at local (1,0,0) under a parent at (5,0,0) with
            // scale 2 sits at (7,0,0) however the parent is turned, unlike in Unity.
            get => parent_ == null ? localPosition : parent_.position + Vector3.Scale(localPosition, parent_.lossyScale);
            set
            {
                if (parent_ == null) { localPosition = value; return; }
                Vector3 s = parent_.lossyScale, d = value - parent_.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => parent_ == null ? localRotation : parent_.rotation * localRotation;
            // Unlike Unity, this sets the local rotation directly, so under a rotated parent the
            // world rotation read back differs from the value set.
            set => localRotation = value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>
        /// These are stored apart from sizeDelta, whereas in Unity offsets and sizeDelta are
        /// derived from each other.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
        /// <summary>
        /// Always centred on the object and sized by sizeDelta alone; Unity's rect also depends on
        /// pivot and anchors.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
