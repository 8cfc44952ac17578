// 代替 Unity 引擎的 UI 组件（UnityEngine.UI）和事件（UnityEngine.Events）
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        Sprite overrideS;

        public Sprite sprite { get; set; }

        public Sprite overrideSprite
        {
            get { return overrideS != null ? overrideS : sprite; }
            set { overrideS = value; }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        bool on = true;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        // 改变时发 onValueChanged，和引擎一样
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        float v;

        public float minValue { get; set; } = 0f;
        public float maxValue { get; set; } = 1f;

        public float value
        {
            get { return v; }
            // Setting value only clamps: there is no onValueChanged or wholeNumbers, whereas
            // Unity's Slider also rounds when wholeNumbers is set and invokes onValueChanged on a
            // change.
            set { v = Mathf.Clamp(value, minValue, maxValue); }
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // 场景构建时加的监听算作场景里配好的（持久的）：Instantiate 带到拷贝上，RemoveAllListeners 不删
        readonly List<Delegate> persistent = new List<Delegate>();
        readonly List<Delegate> runtime = new List<Delegate>();

        protected void Add(Delegate d)
        {
            // Unity's AddListener always adds a runtime listener that Instantiate does not copy;
            // here the Engine.Building flag decides the list instead.
            if (Engine.Building) persistent.Add(d);
            else runtime.Add(d);
        }

        public void RemoveAllListeners()
        {
            runtime.Clear();
        }

        protected Delegate[] Listeners()
        {
            var all = new List<Delegate>(persistent);
            all.AddRange(runtime);
            return all.ToArray();
        }

        // 拷贝持久监听，目标是层级里的对象时改指向它的拷贝
        internal UnityEventBase CopyFor(Func<object, object> remap)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (Delegate d in persistent)
            {
                object target = d.Target == null ? null : remap(d.Target);
                e.persistent.Add(target != null && target != d.Target ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d);
            }
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void Invoke()
        {
            foreach (Delegate d in Listeners()) ((UnityAction)d)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Listeners()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
