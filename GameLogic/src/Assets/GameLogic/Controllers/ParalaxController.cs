/*
 * Moves each parallax layer by how far a target camera has travelled since it was assigned. Once
 * SetTargetCamera records a starting position, each frame computes the offset from that start and
 * hands the same offset to every layer. Until a camera is set, Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.GameLogic.Controllers
{
    public class ParalaxController : MonoBehaviour
    {
        [Tooltip("0 = near, more than = far")]
        [SerializeField] private List<ParalaxLayer> _layers;

        private Transform _cameraTransform;
        private Vector3 _startCameraPosition;

        public void SetTargetCamera(Transform cameraTransform)
        {
            _cameraTransform = cameraTransform;
            // The baseline is taken at assignment, so the first delta is zero, and calling this
            // again resets the baseline.
            _startCameraPosition = _cameraTransform.position;
        }

        private void Update()
        {
            if (_cameraTransform == null) return;

            var posDelta = _cameraTransform.position - _startCameraPosition;

            for (int i = 0; i < _layers.Count; i++)
                _layers[i].SetDelta(posDelta);
        }
    }
}
