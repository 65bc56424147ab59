// Stand-in for the Unity engine (Transform, RectTransform), not Unity's code: the hierarchy with its local and
// world positions, rotations and scales.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // As in Unity, setting the parent keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 worldPosition = position, scale = lossyScale;
                Quaternion worldRotation = rotation;
                Detach();
                _parent = value;
                if (value != null) value.children.Add(this);
                else if (!gameObject.asset) EngineLoop.roots.Add(this);
                position = worldPosition;
                localRotation = value == null ? worldRotation : Quaternion.Inverse(value.rotation) * worldRotation;
                localScale = value == null ? scale : Vector3.Divide(scale, value.lossyScale);
                EngineLoop.Awaken(gameObject);
            }
        }

        // Joins a parent as it is, as a copied child does.
        internal void Attach(Transform newParent)
        {
            _parent = newParent;
            newParent.children.Add(this);
        }

        internal void Detach()
        {
            if (_parent != null) _parent.children.Remove(this);
            else EngineLoop.roots.Remove(this);
            _parent = null;
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation { get { return _parent == null ? localRotation : _parent.rotation * localRotation; } }
        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return _parent == null ? local : _parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = _parent == null ? point : _parent.InverseTransformPoint(point);
            return Vector3.Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
        }

        // Space.Self, as Unity's default: the move follows the object's own axes.
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Matches only a direct child's exact name, unlike Unity, where the name may also be a
        /// path such as "a/b" to a deeper child.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(child => child.name == name); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public new T GetComponentInChildren<T>()
        {
            if (!gameObject.activeInHierarchy) return default(T);
            T found = gameObject.GetComponent<T>();
            for (int i = 0; found == null && i < children.Count; i++) found = children[i].GetComponentInChildren<T>();
            return found;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
