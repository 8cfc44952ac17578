// Stand-in for UnityMainThreadDispatcher: actions and coroutines queued from any thread, run in Update on the main thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    static readonly Queue<Action> queue = new Queue<Action>();
    static readonly object gate = new object();
    static UnityMainThreadDispatcher instance;

    /// <summary>
    /// Creates the dispatcher object when none exists, going through the main thread when called
    /// from another thread. The public UnityMainThreadDispatcher instead throws when no instance is
    /// in the scene.
    /// </summary>
    public static UnityMainThreadDispatcher Instance()
    {
        lock (gate)
        {
            if (instance != null || Engine.IsMainThread)
            {
                if (instance == null) Create();
                return instance;
            }
        }
        // 其它线程：交给主线程创建并等它完成（主线程不跑帧时才在这里创建）
        ManualResetEventSlim made = new ManualResetEventSlim();
        Engine.Post(() => { Instance(); made.Set(); });
        made.Wait(TimeSpan.FromSeconds(2));
        lock (gate)
        {
            if (instance == null) Create();
            return instance;
        }
    }

    static void Create()
    {
        GameObject go = new GameObject("UnityMainThreadDispatcher");
        DontDestroyOnLoad(go);
        instance = go.AddComponent<UnityMainThreadDispatcher>();
    }

    public void Enqueue(Action action)
    {
        lock (queue)
        {
            queue.Enqueue(action);
        }
    }

    public void Enqueue(IEnumerator action)
    {
        Enqueue(() => StartCoroutine(action));
    }

    void Update()
    {
        while (true)
        {
            Action action;
            lock (queue)
            {
                if (queue.Count == 0) return;
                action = queue.Dequeue();
            }
            action();
        }
    }
}
