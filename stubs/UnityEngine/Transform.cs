// Stand-in for the Unity engine (Transform): a plain replacement that runs the game here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position, rotation and scale relative to the parent.
    /// </summary>
    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        /// <summary>
        /// localPosition, localRotation and localScale are plain fields in this stub, where Unity
        /// has properties, so a single part such as transform.localPosition.x can be assigned
        /// directly here, while Unity's compiler rejects that assignment.
        /// </summary>
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => _parent;

        public int childCount => _children.Count;

        public Transform GetChild(int index) => _children[index];

        private Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Vector3.Scale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), Inverse(_parent.lossyScale));
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 position = this.position, scale = lossyScale;
            Quaternion rotation = this.rotation;
            gameObject._scene = gameObject.scene;
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
            if (worldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
                localScale = parent == null ? scale : Vector3.Scale(scale, Inverse(parent.lossyScale));
            }
            gameObject.Refresh();
        }

        public void DetachChildren()
        {
            foreach (var child in _children.ToArray())
                child.SetParent(null, true);
        }

        /// <summary>
        /// Turns forward toward the point with no roll; a point at the position changes nothing.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.x == 0f && d.y == 0f && d.z == 0f)
                return;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180f / MathF.PI,
                MathF.Atan2(d.x, d.z) * 180f / MathF.PI, 0f);
        }

        private static Vector3 Inverse(Vector3 scale) => new Vector3(1f / scale.x, 1f / scale.y, 1f / scale.z);
    }
}
