// Stand-in for Unity's engine: Component, Transform (hierarchy and local/world placement), Behaviour and
// MonoBehaviour (coroutines, Invoke), and the reflective dispatch of message methods (Awake, Update, OnClick, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    /// <summary>Position, rotation and scale relative to the parent; world values compose the parent chain.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        internal Transform() { }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lp + lr * Vector3.Scale(ls, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT != null) p = parentT.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make " + name + " a child of its own descendant " + p.name); return; }
            SetParentQuiet(p, worldPositionStays);
            Lifecycle.SyncTree(go);
        }
        internal void SetParentQuiet(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (!worldPositionStays) return;
            position = wp; rotation = wr;
            if (p != null) { Vector3 s = p.lossyScale; ws = new Vector3(s.x == 0 ? ls.x : ws.x / s.x, s.y == 0 ? ls.y : ws.y / s.y, s.z == 0 ? ls.z : ws.z / s.z); }
            ls = ws;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (ReferenceEquals(t, p)) return true; return false; }

        /// <summary>A descendant by a slash path relative to this transform, e.g. "Center/Btn_Back".</summary>
        public Transform Find(string path)
        {
            if (path == null) return null;
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform f = null;
                foreach (var c in t.children) if (c.go.name == part) { f = c; break; }
                if (f == null) return null;
                t = f;
            }
            return t;
        }
        public Transform FindChild(string path) => Find(path);
        /// <summary>
        /// The loop walks a copy of the child list taken when it starts, so it still visits every
        /// original child even if children are reparented during a foreach. Unity's enumerator
        /// instead reads the live list by index through GetChild, so there detaching the current
        /// child shifts the rest down and the next one is skipped.
        /// </summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true, onEnableSent;
        public bool enabled
        {
            get => enabledFlag;
            set { if (enabledFlag == value) return; enabledFlag = value; Lifecycle.Sync(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal sealed class InvokeEntry { public string name; public float due, repeat; }

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Messages.Find(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(this, null); }
            catch (TargetInvocationException x) { EngineHost.Report(x.InnerException); return null; }
            return StartCoroutine(e, methodName);
        }
        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!go.IsLive) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
            var co = new Coroutine { methodName = methodName };
            co.stack.Push(routine);
            co.Step();
            if (!co.done) { coroutines.Add(co); EngineHost.Schedule(this); }
            return co;
        }
        public void StopCoroutine(string methodName) { foreach (var c in coroutines.FindAll(c => c.methodName == methodName)) Stop(c); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.FindAll(c => c.stack.Count > 0 && c.stack.ToArray()[c.stack.Count - 1] == routine)) Stop(c); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Stop(routine); }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToArray()) Stop(c); }
        void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }

        public void Invoke(string methodName, float time) { invokes.Add(new InvokeEntry { name = methodName, due = Time.time + time, repeat = -1 }); EngineHost.Schedule(this); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new InvokeEntry { name = methodName, due = Time.time + time, repeat = repeatRate }); EngineHost.Schedule(this); }
        public void CancelInvoke() => invokes.Clear();
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.name == methodName);

        /// <summary>One frame's share of the due invokes, and of the coroutines ready in this phase.</summary>
        internal void Tick(bool endOfFrame)
        {
            if (!endOfFrame)
                foreach (var e in invokes.ToArray())
                {
                    if (destroyed || !invokes.Contains(e) || Time.time < e.due) continue;
                    if (e.repeat < 0) invokes.Remove(e); else { e.due += e.repeat; if (e.due <= Time.time) e.due = Time.time + e.repeat; }
                    if (!Messages.Send(this, e.name)) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + e.name + " couldn't be called.");
                }
            foreach (var c in coroutines.ToArray())
            {
                if (destroyed || c.done || !coroutines.Contains(c) || !c.Ready(endOfFrame)) continue;
                c.Step();
                if (c.done) coroutines.Remove(c);
            }
        }
        internal void DropCoroutines() { foreach (var c in coroutines) c.done = true; coroutines.Clear(); }
        internal bool HasWork => invokes.Count > 0 || coroutines.Count > 0;
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of nested enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int readyFrame;
        internal float wakeAt;
        internal Coroutine waitFor;

        internal bool Ready(bool eofPhase)
        {
            if (waitFor != null) return !eofPhase && waitFor.done;
            if (endOfFrame != eofPhase) return false;
            return Time.frameCount >= readyFrame && Time.time >= wakeAt;
        }

        internal void Step()
        {
            waitFor = null; endOfFrame = false; wakeAt = 0;
            while (stack.Count > 0 && !done)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { EngineHost.Report(x); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator inner) { stack.Push(inner); continue; }
                if (y is Coroutine c) { if (c.done) continue; waitFor = c; return; }
                if (y is WaitForEndOfFrame) { endOfFrame = true; readyFrame = EngineHost.phase == 1 ? Time.frameCount : Time.frameCount + 1; return; }
                readyFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w) wakeAt = Time.time + w.seconds;
                return;
            }
            done = true;
        }
    }

    /// <summary>Finds message methods by name on the most derived type first (private ones included, MonoBehaviour's own left out), as Unity does.</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            lock (cache)
            {
                if (cache.TryGetValue(key, out var m)) return m;
                for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == argc) { m = mi; break; }
                cache[key] = m;
                return m;
            }
        }

        /// <summary>Calls the message on one MonoBehaviour; an exception it throws is logged and recorded. False if it has no such method.</summary>
        internal static bool Send(Component c, string name, object arg = null, bool hasArg = false)
        {
            if (!(c is MonoBehaviour)) return false;
            Type t = c.GetType();
            MethodInfo m = Find(t, name, hasArg ? 1 : 0) ?? Find(t, name, hasArg ? 0 : 1);
            if (m == null) return false;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                // A one-parameter method found without an argument is still called here, with null
                // or the parameter type's default value (0 for an int). Unity instead logs that
                // the function requires a parameter and does not call it.
                args = new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try { m.Invoke(c, args); }
            catch (TargetInvocationException x) { EngineHost.Report(x.InnerException); }
            catch (Exception x) { EngineHost.Report(x); }
            return true;
        }

        internal static void SendTo(GameObject g, string name, object arg, bool hasArg, SendMessageOptions options)
        {
            if (!g.IsLive) return;
            bool received = false;
            foreach (var c in g.components.ToArray()) if (!c.destroyed && Send(c, name, arg, hasArg)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }
    }
}
