// Stand-in for DOTween (DG.Tweening): the tweens the game calls, run by a hidden updater on the frame loop, real time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal double startTime = -1;
        internal float duration;

        // 推进到 t 秒；返回 true 表示结束
        internal abstract bool Step(double t);
        // 目标已销毁：直接移除，不回调
        internal virtual bool Dead { get { return false; } }
    }

    public class Tweener : Tween
    {
        internal Transform target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 from, to;

        internal override bool Dead { get { return target == null; } }

        internal override bool Step(double t)
        {
            if (startTime < 0) from = getter();
            float k = duration <= 0 ? 1f : Math.Min(1f, (float)(t / duration));
            setter(from + (to - from) * k);
            return k >= 1f;
        }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        int next;

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback));
            return this;
        }

        internal override bool Step(double t)
        {
            while (next < callbacks.Count && callbacks[next].Key <= t)
            {
                callbacks[next++].Value?.Invoke();
            }
            return t >= duration && next >= callbacks.Count;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static DOTweenUpdater updater;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (updater == null)
            {
                // 更新器被销毁（引擎重置）时，旧的补间一并作废
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            tweens.Add(t);
            return t;
        }

        internal static void Update()
        {
            double now = clock.Elapsed.TotalSeconds;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.Dead)
                {
                    tweens.Remove(t);
                    continue;
                }
                try
                {
                    double started = t.startTime < 0 ? now : t.startTime;
                    bool done = t.Step(now - started);
                    t.startTime = started;
                    if (done)
                    {
                        tweens.Remove(t);
                        t.onComplete?.Invoke();
                    }
                }
                catch (Exception e)
                {
                    tweens.Remove(t);
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }

    public class DOTweenUpdater : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update();
        }
    }

    public static class TweenExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        static Tweener To(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener { target = target, getter = getter, setter = setter, to = endValue, duration = duration });
        }
    }
}
