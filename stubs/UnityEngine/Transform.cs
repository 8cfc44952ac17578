// 代替 Unity 引擎的 Transform / RectTransform（层级、局部坐标、缩放；不做旋转运算）
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Vector3 localScl = Vector3.one;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector2 size = new Vector2(100f, 100f);
        internal Vector2 pivotV = new Vector2(0.5f, 0.5f);

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            Vector3 pos = position, scl = lossyScale;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            // Unity also keeps the world rotation when worldPositionStays is true; here localRot
            // is left unchanged, so only position and scale are kept.
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
            }
            Engine.Refresh(gameObject);
        }

        static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Vector3 position
        {
            // World position applies only the parents' translation and scale, with no rotation,
            // whereas Unity's also rotates by each parent's rotation.
            get { return parentT == null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos); }
            set
            {
                if (parentT == null)
                {
                    localPos = value;
                    return;
                }
                Vector3 d = value - parentT.position, s = parentT.lossyScale;
                localPos = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        public Vector3 lossyScale
        {
            // Scales are multiplied component by component with rotation ignored, unlike Unity,
            // where a rotated parent can skew lossyScale.
            get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetAsLastSibling()
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        // 直接子物体按名字找，"a/b" 按路径；占位对象找不到时补一个空白占位子物体
        public Transform Find(string n)
        {
            Transform t = FindReal(n);
            if (t != null || !isPlaceholder || destroyed) return t;
            t = this;
            foreach (string part in n.Split('/'))
            {
                Transform c = t.FindReal(part);
                if (c == null)
                {
                    c = Placeholders.NewObject(part).transform;
                    c.SetParent(t, false);
                }
                t = c;
            }
            return t;
        }

        internal Transform FindReal(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part)
                    {
                        found = c;
                        break;
                    }
                }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        internal void CopyLocal(Transform src)
        {
            localPos = src.localPos;
            localScl = src.localScl;
            localRot = src.localRot;
            size = src.size;
            pivotV = src.pivotV;
        }
    }

    // 锚点当作在父物体中心：anchoredPosition 就是 localPosition 的 x、y
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }

        public Vector2 sizeDelta
        {
            get { return size; }
            set { size = value; }
        }

        public Vector2 pivot
        {
            get { return pivotV; }
            set { pivotV = value; }
        }

        public Rect rect
        {
            get { return new Rect(-pivotV.x * size.x, -pivotV.y * size.y, size.x, size.y); }
        }
    }
}
