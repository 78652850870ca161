// Stand-in for the Unity engine's Transform (namespace UnityEngine): position, rotation and scale,
// local and in the world, following the parent's position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores local position and rotation and works out world values up the parent chain on each
    /// read. Setting parent keeps world position and rotation but leaves localScale as it was,
    /// where Unity also adjusts it to keep the world scale.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0f) rotation = Quaternion.LookRotation(direction);
        }

        Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPos + localRot * Vector3.Scale(localScale, point);
            return parentT == null ? local : parentT.TransformPoint(local);
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = parentT == null ? point : parentT.InverseTransformPoint(point);
            Vector3 q = Quaternion.Inverse(localRot) * (local - localPos);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        internal void CopyLocal(Transform source, Transform newParent)
        {
            localPos = source.localPos;
            localRot = source.localRot;
            localScale = source.localScale;
            parentT = newParent;
            if (newParent != null) newParent.children.Add(this);
        }
    }
}
