// 代替 Unity 引擎的主循环：宿主 API（Engine）、Time、协程、场景加载、主线程同步上下文、场景占位对象
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// 宿主用的引擎入口（不是 Unity 的 API）：登记场景、跑帧、重置。
    /// </summary>
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static readonly MainThreadContext context = new MainThreadContext();
        static int mainThread = -1;
        static double lastFrame;
        static string pendingScene;
        static AsyncOperation pendingOp;
        static List<Component> built;
        internal static int hold;

        // 正在跑场景构建
        internal static bool Building
        {
            get { return built != null; }
        }

        /// <summary>Application.Quit() 被调用过。</summary>
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void Start(string firstScene)
        {
            Install();
            lastFrame = Time.Now;
            pendingScene = null;
            pendingOp = null;
            Load(firstScene);
        }

        /// <summary>当前场景里所有活着的 GameObject（不含预制体）。</summary>
        public static List<GameObject> Objects
        {
            get
            {
                objects.RemoveAll(o => o.destroyed);
                return objects.FindAll(o => !o.InAsset);
            }
        }

        /// <summary>把 go 当作预制体（资源）：不在场景里、不收消息、换场景不销毁，Instantiate 它得到场景对象。</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isAsset = true;
            Refresh(go);
            return go;
        }

        public static void Frame()
        {
            Install();
            double now = Time.Now;
            // time is the stopwatch reading at the start of the frame. deltaTime is the real gap
            // since the previous Frame, or since Start on the first one. Neither has a timeScale
            // or a maximumDeltaTime cap, both of which Unity applies.
            Time.deltaTime = (float)(now - lastFrame);
            Time.time = (float)now;
            Time.frameCount++;
            lastFrame = now;

            if (pendingScene != null) LoadPending();

            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour mb in list)
            {
                if (mb.destroyed || !mb.awoken || mb.started || !mb.enabledSent) continue;
                mb.started = true;
                if (Messages.Send(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
            }
            foreach (MonoBehaviour mb in list)
            {
                // Only Update is sent each frame. Unity's loop also sends FixedUpdate, LateUpdate
                // and the rendering callbacks, and nothing here calls those.
                if (!mb.destroyed && mb.started && mb.enabledSent) Messages.Send(mb, "Update");
            }

            coroutines.RemoveAll(c => c.done);
            foreach (Coroutine co in coroutines.ToArray()) co.Step();

            double t = Time.Now;
            var due = doomed.FindAll(d => d.Value <= t);
            doomed.RemoveAll(d => d.Value <= t);
            foreach (var d in due) DestroyNow(d.Key);

            // 只跑本帧开始时已排队的，续体再排的留到下一帧
            int n = queue.Count;
            while (n-- > 0 && queue.TryDequeue(out Action a))
            {
                try
                {
                    a();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
        }

        public static void Run(double seconds)
        {
            RunUntil(() => false, seconds);
        }

        public static bool RunUntil(Func<bool> done, double timeoutSeconds)
        {
            double end = Time.Now + timeoutSeconds;
            while (!done())
            {
                double now = Time.Now;
                if (now >= end) return false;
                Frame();
                double wait = Math.Min(now + 0.01, end) - Time.Now;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            return true;
        }

        /// <summary>销毁所有对象（包括 DontDestroyOnLoad 的和预制体），清掉待加载场景和帧队列。</summary>
        public static void Reset()
        {
            hold = 0;
            for (int pass = 0; pass < 3; pass++)
            {
                foreach (GameObject go in objects.ToArray())
                {
                    if (!go.destroyed && go.transform.parent == null) Kill(go);
                }
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            doomed.Clear();
            while (queue.TryDequeue(out _))
            {
            }
            pendingScene = null;
            pendingOp = null;
            built = null;
            QuitRequested = false;
        }

        public static void Quit()
        {
            SendAll("OnApplicationQuit");
        }

        static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.awoken) Messages.Send(mb, message, args);
            }
        }

        static void Install()
        {
            mainThread = Environment.CurrentManagedThreadId;
            // Unity installs its own context on the main thread at startup. Here the context is
            // installed on whichever thread calls Start or Frame, and that thread also becomes the
            // one IsMainThread reports.
            if (SynchronizationContext.Current != context) SynchronizationContext.SetSynchronizationContext(context);
        }

        internal static bool IsMainThread
        {
            get { return Environment.CurrentManagedThreadId == mainThread; }
        }

        internal static void Post(Action a)
        {
            queue.Enqueue(a);
        }

        internal static void AddObject(GameObject go)
        {
            objects.Add(go);
        }

        internal static void AddComponent(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (built != null) built.Add(c);
        }

        internal static void AddCoroutine(Coroutine co)
        {
            coroutines.Add(co);
        }

        // 按对象当前的激活状态补发 Awake / OnEnable / OnDisable（整棵子树）
        internal static void Refresh(GameObject go)
        {
            if (hold > 0 || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb) mb.Refresh();
            }
            foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject);
        }

        internal static void DestroyLater(Object obj, float delay)
        {
            doomed.Add(new KeyValuePair<Object, double>(obj, Time.Now + delay));
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                Kill(go);
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
            }
            else if (o is Component c)
            {
                KillComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        static void Kill(GameObject go)
        {
            Transform p = go.transform.parent;
            KillTree(go);
            if (p != null) p.children.Remove(go.transform);
        }

        static void KillTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) KillTree(child.gameObject);
            foreach (Component c in go.components.ToArray()) KillComponent(c);
            go.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.enabledSent)
                {
                    mb.enabledSent = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb.awoken) Messages.Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void RequestLoad(string name, AsyncOperation op)
        {
            pendingScene = name;
            pendingOp = op;
        }

        static void LoadPending()
        {
            // The whole scene load runs inside one Frame call, so progress jumps to 1, or rests at
            // 0.9 while activation is off. Unity loads in the background over several frames.
            AsyncOperation op = pendingOp;
            if (op != null && !op.allowSceneActivation)
            {
                op.progress = 0.9f;
                return;
            }
            string name = pendingScene;
            pendingScene = null;
            pendingOp = null;
            Load(name);
            if (op != null)
            {
                op.progress = 1f;
                op.isDone = true;
            }
        }

        // 换场景：销毁旧场景（DontDestroyOnLoad 的除外），跑场景构建，补占位对象，再发 Awake / OnEnable
        static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder is registered for it.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad && !go.isAsset) Kill(go);
            }
            objects.RemoveAll(o => o.destroyed);
            var list = built = new List<Component>();
            hold++;
            try
            {
                build();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
            finally
            {
                built = null;
            }
            try
            {
                // Unity leaves an unassigned serialized reference null. Here each such field, or
                // null array slot, on components the scene builder created gets a blank
                // placeholder object instead.
                Placeholders.Fill(list);
            }
            finally
            {
                hold--;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) Refresh(go);
            }
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        internal static double Now
        {
            get { return clock.Elapsed.TotalSeconds; }
        }

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup
        {
            // Counts from the first use of this Time class rather than from application start, as
            // Unity does.
            get { return (float)Now; }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    // 协程：yield null 等下一帧，WaitForSeconds 等真实秒数，嵌套 IEnumerator / AsyncOperation / Coroutine 等它完成
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        bool waiting;
        double until;
        int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        bool Ready()
        {
            if (!waiting) return true;
            switch (wait)
            {
                case WaitForSeconds _:
                    return Time.Now >= until;
                case CustomYieldInstruction c:
                    return !c.keepWaiting;
                case AsyncOperation op:
                    return op.isDone;
                case Coroutine co:
                    return co.done;
                default:
                    return Time.frameCount > frame;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                // 对象被销毁或停用，协程就停了
                if (owner.destroyed || !owner.gameObject.activeInHierarchy)
                {
                    done = true;
                    return;
                }
                if (!Ready()) return;
                waiting = false;
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator e && !(y is CustomYieldInstruction))
                {
                    stack.Push(e);
                    continue;
                }
                wait = y;
                waiting = true;
                frame = Time.frameCount;
                // The wait is measured in real seconds because there is no timeScale. Unity's
                // WaitForSeconds counts scaled game time.
                if (y is WaitForSeconds w) until = Time.Now + w.seconds;
                return;
            }
        }
    }

    sealed class MainThreadContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            Engine.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Engine.IsMainThread) d(state);
            else Engine.Post(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }

    // 场景没写出来：场景里还空着的序列化引用字段，补一个按字段命名的空白占位对象
    internal static class Placeholders
    {
        internal static GameObject NewObject(string name)
        {
            var go = new GameObject(name);
            go.isPlaceholder = true;
            go.transform.isPlaceholder = true;
            return go;
        }

        internal static void Fill(List<Component> list)
        {
            foreach (Component c in list)
            {
                if (c.destroyed || c is Transform) continue;
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                        Type ft = f.FieldType;
                        if (typeof(Object).IsAssignableFrom(ft))
                        {
                            if ((Object)f.GetValue(c) == null)
                            {
                                Object v = Make(ft, f.Name, c);
                                if (v != null) f.SetValue(c, v);
                            }
                        }
                        else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()) && f.GetValue(c) is Array a)
                        {
                            for (int i = 0; i < a.Length; i++)
                            {
                                if ((Object)a.GetValue(i) == null) a.SetValue(Make(ft.GetElementType(), f.Name + "[" + i + "]", c), i);
                            }
                        }
                    }
                }
            }
        }

        // 名字里有 prefab（或 perfab）的字段是预制体：做成不在场景里的资源，不挂在持有者下面
        static Object Make(Type type, string name, Component owner)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                bool isTransform = type == typeof(Component) || typeof(Transform).IsAssignableFrom(type);
                if (type.IsAbstract && !isTransform) return null;
                GameObject go = NewObject(name);
                string low = name.ToLowerInvariant();
                if (low.Contains("prefab") || low.Contains("perfab")) go.isAsset = true;
                else go.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return go;
                if (isTransform) return go.transform;
                return go.AddComponent(type);
            }
            if (type.IsAbstract) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            asset.isPlaceholder = true;
            return asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName, null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(sceneName, op);
            return op;
        }
    }
}
