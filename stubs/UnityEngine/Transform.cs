// Stand-in for UnityEngine.Transform (hierarchy and local/world space): the Unity engine can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds local position, rotation and scale plus parent and child links, and works out every
    /// world value on each read by walking up the parent chain; no matrix is cached. Reparenting
    /// takes the transform out of the old parent's child list before adding it to the new one. With
    /// worldPositionStays, the locals are rebuilt from the world pose read before the move.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_parent is null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent is null ? value : m_parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_parent is null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_parent is null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value, Vector3.up); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(m_localPosition, m_localRotation, m_localScale);
                return m_parent is null ? m : m_parent.localToWorldMatrix * m;
            }
        }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            for (var t = this; !(t is null); t = t.m_parent) p = t.m_localPosition + t.m_localRotation * Vector3.Scale(t.m_localScale, p);
            return p;
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (!(m_parent is null)) p = m_parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
            return new Vector3(Div(p.x, m_localScale.x), Div(p.y, m_localScale.y), Div(p.z, m_localScale.z));
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return TransformPoint(v) - TransformPoint(Vector3.zero); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
        public void Translate(Vector3 translation, Transform relativeTo)
        {
            position += relativeTo is null ? translation : relativeTo.TransformDirection(translation);
        }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
        public void Rotate(Vector3 eulerAngles, Space relativeTo) { ApplyRotation(Quaternion.Euler(eulerAngles), relativeTo); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo) { ApplyRotation(Quaternion.AngleAxis(angle, axis), relativeTo); }
        void ApplyRotation(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) m_localRotation = m_localRotation * q;
            else rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // ---- hierarchy
        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (m_destroyed) return;
            for (var t = parent; !(t is null); t = t.m_parent) if (ReferenceEquals(t, this)) return;
            Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
            SetParentRaw(parent);
            if (worldPositionStays)
            {
                position = p; rotation = r;
                var ps = parent is null ? Vector3.one : parent.lossyScale;
                m_localScale = new Vector3(Div1(s.x, ps.x), Div1(s.y, ps.y), Div1(s.z, ps.z));
            }
            EngineLoop.RefreshActive(gameObject);
        }
        static float Div1(float a, float b) { return b == 0f ? a : a / b; }
        internal void SetParentRaw(Transform parent)
        {
            if (!(m_parent is null)) m_parent.m_children.Remove(this);
            m_parent = parent is null || parent.m_destroyed ? null : parent;
            if (!(m_parent is null)) m_parent.m_children.Add(this);
        }
        public Transform root { get { var t = this; while (!(t.m_parent is null)) t = t.m_parent; return t; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }
        public void DetachChildren() { foreach (var c in m_children.ToArray()) c.SetParent(null, true); }
        public bool IsChildOf(Transform parent)
        {
            for (var t = this; !(t is null); t = t.m_parent) if (ReferenceEquals(t, parent)) return true;
            return false;
        }
        public int GetSiblingIndex() { return m_parent is null ? 0 : m_parent.m_children.IndexOf(this); }
        public void SetAsFirstSibling() { if (!(m_parent is null)) { m_parent.m_children.Remove(this); m_parent.m_children.Insert(0, this); } }
        public void SetAsLastSibling() { if (!(m_parent is null)) { m_parent.m_children.Remove(this); m_parent.m_children.Add(this); } }
        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

        public Transform FindChild(string name) { return Find(name); }
        public Transform Find(string name)
        {
            var t = FindRaw(name);
            // Unity's Transform.Find gives null when no child matches the path. This stub gives
            // null only outside placeholder trees or for an empty name; otherwise it creates each
            // missing path segment as a new placeholder child on its parent's layer.
            if (t is null && !(m_gameObject is null) && m_gameObject.IsPlaceholderTree && !string.IsNullOrEmpty(name))
            {
                // Placeholder prefabs grow the child a caller expects, so screens built from missing prefabs still open.
                t = this;
                foreach (var part in name.Split('/'))
                {
                    if (part.Length == 0) continue;
                    var next = t.FindRaw(part);
                    if (next is null)
                    {
                        var go = new GameObject(part, false) { m_placeholder = true, m_layer = t.gameObject.m_layer };
                        go.transform.SetParentRaw(t);
                        EngineLoop.RefreshActive(go);
                        next = go.transform;
                    }
                    t = next;
                }
            }
            return t;
        }
        internal Transform FindRaw(string name)
        {
            if (name == null) return null;
            var t = this;
            foreach (var part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform found = null;
                if (part == "..") found = t.m_parent;
                else foreach (var c in t.m_children) if (c.gameObject.name == part && !c.m_destroyed) { found = c; break; }
                if (found is null) return null;
                t = found;
            }
            return t;
        }
    }
}
