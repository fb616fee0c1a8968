// Stand-in for the Unity engine: Transform and RectTransform. World position is the parent's world
// position plus the local one; world rotation composes the parents' rotations; scale stays local.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a parent, an ordered child list and local position, rotation and scale, and derives
    /// world values by walking up the parents. World position adds the parent's world position to
    /// the local one and ignores the parents' rotation and scale, unlike Unity, which applies both.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return parentT; } set { SetParent(value); } }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentT != null) t = t.parentT;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 wp = position;
            Quaternion wr = rotation;
            bool wasActive = go.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this);
            parentT = parent;
            if (parent != null) parent.children.Add(this);
            // Only position and rotation are restored here, while Unity also adjusts the local
            // scale so that the world scale stays the same.
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
            }
            Engine.Reparented(go, wasActive);
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + localPos; }
            set { localPos = parentT == null ? value : value - parentT.position; }
        }

        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        /// <summary>Child by name or by a path such as "A/B", inactive children included.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.go.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public void DetachChildren()
        {
            foreach (Transform c in children.ToArray()) c.SetParent(null);
        }

        public void SetAsLastSibling()
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 size = new Vector2(100f, 100f);

        internal RectTransform() { }

        public Vector2 sizeDelta { get { return size; } set { size = value; } }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }
    }
}
