// 代替 Unity 引擎的对象模型：Object、GameObject、Component、Behaviour、MonoBehaviour（消息、协程）
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = System.Threading.Interlocked.Increment(ref nextId);
        internal bool destroyed;
        internal bool isPlaceholder;
        string objName = "";

        public virtual string name
        {
            get { return objName; }
            set { objName = value; }
        }

        // 已销毁的对象等于 null，和引擎一样
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return id;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, Vector3.zero);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, Vector3.zero);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T copy = (T)Cloner.Clone(original, parent, true, position);
            GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
            // The rotation is set as local rotation, while Unity's overload takes it as world
            // rotation, so the two differ when a parent is given.
            if (go != null) go.transform.localRotation = rotation;
            return copy;
        }

        // 延迟销毁：本帧结束（或 t 秒后）才真正销毁
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) return;
            Engine.DestroyLater(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Engine.Objects)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) list.Add(g);
                foreach (Component c in go.components)
                {
                    if (c is T x) list.Add(x);
                }
            }
            return list.ToArray();
        }

        internal Object ShallowCopy()
        {
            Object o = (Object)MemberwiseClone();
            o.id = System.Threading.Interlocked.Increment(ref nextId);
            o.destroyed = false;
            return o;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keepOnLoad;
        internal bool isAsset;
        RectTransform rt;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a plain Transform, so a
            // check such as transform is RectTransform always succeeds in this stub.
            rt = new RectTransform();
            Attach(rt);
            Engine.AddObject(this);
        }

        public Transform transform
        {
            get { return rt; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is accepted, while Unity throws when a tag that is not defined in its tag
        /// list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || isAsset || destroyed) return false;
                Transform p = rt.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        // 预制体（资源）：不在场景里，不收消息，也找不到
        internal bool InAsset
        {
            get { return isAsset || (rt.parent != null && rt.parent.gameObject.InAsset); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return rt;
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb) mb.Refresh();
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            c.isPlaceholder = isPlaceholder;
            components.Add(c);
            Engine.AddComponent(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            // 占位对象：缺什么组件就补一个空白的
            if (isPlaceholder && !destroyed && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                return (T)(object)AddComponent(typeof(T));
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.Objects)
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.FindReal(name.Trim('/').Substring(parts[0].Length + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        // UnitySendMessage 那样：对象上每个脚本有这个方法就调用
        internal void SendMessage(string method, object arg)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb) Messages.Send(mb, method, arg);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return go.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb) mb.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledSent;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Engine.AddCoroutine(co);
            co.Step();
            return co;
        }

        // Awake（第一次激活时）、OnEnable / OnDisable（启用状态变化时）
        internal void Refresh()
        {
            if (destroyed || Engine.hold > 0) return;
            bool act = gameObject.activeInHierarchy;
            if (!awoken)
            {
                if (!act) return;
                awoken = true;
                Messages.Send(this, "Awake");
                if (destroyed) return;
                act = gameObject.activeInHierarchy;
            }
            bool want = act && enabled;
            if (want == enabledSent) return;
            enabledSent = want;
            Messages.Send(this, want ? "OnEnable" : "OnDisable");
        }
    }

    // 按名字用反射找消息方法（任何访问级别、整条继承链）
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (cache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (mi.Name == name && mi.GetParameters().Length == argc)
                    {
                        m = mi;
                        break;
                    }
                }
            }
            cache[key] = m;
            return m;
        }

        internal static object Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null && args.Length == 1) m = Find(mb.GetType(), name, 0);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }

    // Instantiate：深拷贝整个层级和组件，层级内部的引用改指向拷贝
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool setPosition, Vector3 position)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // Unity copies an asset's serialized data, while this member-wise copy leaves
                // reference-type fields such as arrays and lists shared with the original.
                Object asset = original.ShallowCopy();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<Object, Object>();
            Engine.hold++;
            GameObject copy;
            try
            {
                copy = CopyTree(src, map);
                copy.name = src.name + "(Clone)";
                foreach (var kv in map)
                {
                    if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
                }
                copy.transform.SetParent(parent, false);
                if (setPosition) copy.transform.position = position;
            }
            finally
            {
                Engine.hold--;
            }
            Engine.Refresh(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.tag = src.tag;
            go.active = src.active;
            go.isPlaceholder = src.isPlaceholder;
            go.transform.isPlaceholder = src.transform.isPlaceholder;
            go.transform.CopyLocal(src.transform);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(cc);
                cc.isPlaceholder = c.isPlaceholder;
                map[c] = cc;
            }
            foreach (Transform child in src.transform)
            {
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Unity's Instantiate copies only fields its serializer handles, whereas this
                    // copies every writable instance field, including private ones without
                    // SerializeField and ones marked NonSerialized, so such state carries over
                    // here but is reset to its initial value in Unity.
                    if (f.IsInitOnly) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
        }

        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object c) ? c : o;
                case Events.UnityEventBase e:
                    return e.CopyFor(x => Remap(x, map));
                case Array a:
                    {
                        Array na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                        return na;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object x in l) nl.Add(Remap(x, map));
                        return nl;
                    }
                default:
                    // Instances of plain classes fall through here and end up shared by the
                    // original and the copy, whereas Unity gives the copy its own instance of a
                    // Serializable class field.
                    return v;
            }
        }
    }
}
