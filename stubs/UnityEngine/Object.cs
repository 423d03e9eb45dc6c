// Stand-in for Unity's engine: Object (null semantics of destroyed objects, Instantiate, Destroy) and GameObject
// (hierarchy, activation, components, lookups, SendMessage), plus the attributes the game uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        string mName;
        internal bool destroyed;

        public virtual string name { get => mName; set => mName = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => id;
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        /// <summary>As in Unity: a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        /// <summary>A live copy at the scene's root, keeping the original's world placement (see Cloner).</summary>
        public static Object Instantiate(Object original) => Cloner.Clone(original);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original);

        /// <summary>Destroyed at the end of the current (or next) frame.</summary>
        public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) EngineHost.destroyQueue.Add(obj); }
        public static void DestroyImmediate(Object obj) => Lifecycle.DestroyNow(obj);
        /// <summary>
        /// This stub flags any object, including a child, unlike Unity, which only keeps root
        /// objects across loads and warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.dontDestroyOnLoad = true;
        }

        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform mTransform;
        bool mActive = true;
        internal bool asset;              // part of a loaded prefab template: outside the scene, never awoken
        internal bool dontDestroyOnLoad;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            mTransform = new Transform();
            mTransform.go = this;
            components.Add(mTransform);
            EngineHost.objects.Add(this);
        }

        public Transform transform => mTransform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
        /// is not defined in the project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer in this stub, unlike Unity, which only accepts layers 0
        /// to 31 and reports an error otherwise.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => mActive;
        public bool activeInHierarchy => mActive && (mTransform.parentT == null || mTransform.parentT.go.activeInHierarchy);
        internal bool IsLive => !destroyed && !asset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (mActive == value) return;
            mActive = value;
            Lifecycle.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return mTransform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            c.go = this;
            components.Add(c);
            Lifecycle.Sync(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { var r = new List<T>(); foreach (var c in components) if (c is T t && !c.destroyed) r.Add(t); return r.ToArray(); }

        /// <summary>This object and its descendants in depth-first order; inactive subtrees left out unless asked for.</summary>
        internal void Collect(List<GameObject> into, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            into.Add(this);
            foreach (var c in mTransform.children) c.go.Collect(into, includeInactive);
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default; }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var gos = new List<GameObject>(); Collect(gos, includeInactive);
            var r = new List<T>();
            foreach (var g in gos) foreach (var c in g.components) if (c is T t && !c.destroyed) r.Add(t);
            return r.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = mTransform; t != null; t = t.parentT)
                if (t.go.activeInHierarchy) { var c = t.go.GetComponent<T>(); if (c != null) return c; }
            return default;
        }
        /// <summary>Calls the method of that name on each MonoBehaviour of this object (nothing when it is inactive).</summary>
        public void SendMessage(string methodName) => Messages.SendTo(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Messages.SendTo(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Messages.SendTo(this, methodName, value, true, options);

        /// <summary>An active object of the scene by name, or by a path from a root object ("/Root/Child" or "Root/Child").</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            foreach (var go in EngineHost.objects.ToArray())
            {
                if (!go.IsLive) continue;
                if (slash < 0) { if (go.name == path && (name[0] != '/' || go.mTransform.parentT == null)) return go; continue; }
                if (go.mTransform.parentT != null || go.name != path.Substring(0, slash)) continue;
                var t = go.mTransform.Find(path.Substring(slash + 1));
                if (t != null && t.go.IsLive) return t.go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// An undefined tag just gives null in this stub, unlike Unity, which throws for a tag that
        /// is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in EngineHost.objects.ToArray()) if (go.IsLive && go.tag == tag) return go;
            return null;
        }
    }

    /// <summary>Awake/OnEnable/OnDisable bookkeeping and destruction.</summary>
    static class Lifecycle
    {
        /// <summary>Brings one component's lifecycle in line with its object's state: Awake once when first live,
        /// then OnEnable/OnDisable as it becomes live-and-enabled or stops being so.</summary>
        internal static void Sync(Component c)
        {
            if (c.destroyed) return;
            if (c.go.IsLive && !c.awoken)
            {
                c.awoken = true;
                Messages.Send(c, "Awake");
            }
            if (c is Behaviour b && !c.destroyed)
            {
                bool want = b.awoken && b.go.IsLive && b.enabledFlag;
                if (want != b.onEnableSent)
                {
                    b.onEnableSent = want;
                    Messages.Send(b, want ? "OnEnable" : "OnDisable");
                }
            }
            if (c is MonoBehaviour mb && !c.go.IsLive) mb.DropCoroutines();
        }

        internal static void SyncTree(GameObject root)
        {
            var gos = new List<GameObject>(); root.Collect(gos, true);
            foreach (var g in gos) foreach (var c in g.components.ToArray()) Sync(c);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                var gos = new List<GameObject>(); go.Collect(gos, true);
                foreach (var g in gos) foreach (var c in g.components.ToArray()) Disable(c);
                foreach (var g in gos) foreach (var c in g.components.ToArray()) if (c.awoken && c is MonoBehaviour) Messages.Send(c, "OnDestroy");
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (var g in gos)
                {
                    foreach (var c in g.components) Kill(c);
                    g.destroyed = true;
                    EngineHost.objects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the Transform component is not allowed: destroy the GameObject."); return; }
                Disable(c);
                if (c.awoken && c is MonoBehaviour) Messages.Send(c, "OnDestroy");
                c.go.components.Remove(c);
                Kill(c);
            }
            else obj.destroyed = true;
        }

        static void Disable(Component c)
        {
            if (c is Behaviour b && b.onEnableSent) { b.onEnableSent = false; Messages.Send(b, "OnDisable"); }
        }

        static void Kill(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) { mb.DropCoroutines(); mb.invokes.Clear(); }
        }
    }

    /// <summary>Instantiate: deep copy of a hierarchy with its components, as Unity's serialisation does it.</summary>
    static class Cloner
    {
        internal static Object Clone(Object original)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) { var o = original.ShallowCopy(); o.name = original.name + "(Clone)"; return o; }

            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject root = CopyTree(srcGo, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (var (s, d) in pairs) CopyFields(s, d, map, 0);
            Transform rt = root.transform, st = srcGo.transform;
            rt.position = st.position; rt.rotation = st.rotation; rt.localScale = st.lossyScale;
            Lifecycle.SyncTree(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            Transform st = src.transform, dt = go.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go;
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                go.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var child in st.children)
            {
                var cg = CopyTree(child.go, map, pairs);
                cg.transform.parentT = dt;
                dt.children.Add(cg.transform);
            }
            return go;
        }

        static bool EngineBase(Type t) => t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);

        /// <summary>Copies the instance fields (public and private) that Unity would serialise: values, strings,
        /// engine objects (remapped into the copy), arrays, lists and [Serializable] classes. Delegates, readonly,
        /// [NonSerialized] and other reference fields keep what the constructor gave the copy.</summary>
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            // Private fields without [SerializeField] are copied here too, unlike Unity's
            // Instantiate, which leaves them at their constructor values in the clone.
            for (Type t = src.GetType(); !EngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (CopyValue(f.GetValue(src), map, depth, out object v)) f.SetValue(dst, v);
                }
        }

        static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object r)
        {
            r = v;
            if (v == null) return true;
            Type vt = v.GetType();
            if (v is Object o) { if (map.TryGetValue(o, out var m)) r = m; return true; }
            if (vt.IsValueType || v is string) return true;
            if (depth > 7 || v is Delegate) return false;
            if (v is Array a && a.Rank == 1)
            {
                var na = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (CopyValue(a.GetValue(i), map, depth + 1, out var e)) na.SetValue(e, i);
                r = na; return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth + 1, out var ce) ? ce : null);
                r = nl; return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
            {
                object n = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
                CopyFields(v, n, map, depth + 1);
                r = n; return true;
            }
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>AddComponent adds the required components first, as Unity does.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
}
