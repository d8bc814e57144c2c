// Stand-in for Unity's Transform and RectTransform: a real hierarchy whose world pose is
// composed through the parents.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();

        internal void TakeOver(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_LocalRotation = old.m_LocalRotation;
            m_LocalScale = old.m_LocalScale;
            m_Parent = old.m_Parent;
            m_Children = old.m_Children;
            if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(old)] = this;
            foreach (Transform c in m_Children) c.m_Parent = this;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            Vector3 s = lossyScale;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = newParent;
            if (newParent != null) newParent.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                m_LocalScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }

        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(v.x / m_LocalScale.x, v.y / m_LocalScale.y, v.z / m_LocalScale.z);
        }
    }

    /// <summary>
    /// This class adds nothing to Transform here. It has none of Unity's anchors, pivot or size
    /// members and behaves as a plain Transform.
    /// </summary>
    public sealed class RectTransform : Transform { }
}
