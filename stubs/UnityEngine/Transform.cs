// Stand-in for Unity's engine (UnityEngine): the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> _children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (_parent != null)
                    _parent._children.Remove(this);
                _parent = value;
                if (_parent != null)
                    _parent._children.Add(this);
                // Keeps world position and rotation but leaves localScale as it is, so the world
                // scale changes under a scaled parent, unlike Unity, which also adjusts localScale
                // to keep it.
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return _parent == null ? p : _parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = (_parent == null ? point : _parent.InverseTransformPoint(point)) - localPosition;
            p = Quaternion.Inverse(localRotation) * p;
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        public Transform GetChild(int index) { return _children[index]; }
        public int GetChildCount() { return _children.Count; }

        public void LookAt(Transform target) { LookAt(target, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(target.position - position, worldUp); }
    }
}
