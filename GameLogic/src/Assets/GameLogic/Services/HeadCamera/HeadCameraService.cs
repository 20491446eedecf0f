/*
 * Camera rig for the player's head. Update copies VR head-tracking rotation onto the inner camera
 * transform unless tracking is disabled in the inspector. LateUpdate rolls the separate shake
 * container by a random angle each frame. That angle is scaled by CameraShakeForce, which
 * GamePlayState copies in every frame, and by the global shake setting. The service's own
 * transform is positioned by PlayerController.
 */
using System;
using Assets.VRUtils;
using Assets.VRUtils.PostEffects;
using SimpleGameCore.Runtime.Activation;
using SimpleGameCore.Runtime.Application.Interfaces;
using UnityEngine;
using UnityEngine.VR;

namespace Assets.GameLogic.Services.HeadCamera
{
    [Resource("Services/HeadCameraService")]
    public class HeadCameraService : MonoBehaviour, IService
    {
        private Vector3 _startCameraPosition;

        [SerializeField] private Transform _cameraTransform;
        [SerializeField] private Transform _shakeContainer;

        [SerializeField] private VRPostEffects _postEffects;

        [SerializeField] private bool _disableTracking;

        public bool IsInitialized { get; private set; }
        public bool IsDisposed { get; private set; }

        public float Tilt
        {
            get
            {
                // DeltaAngle wraps the result into -180 to 180 and measures from the roll to zero.
                // A roll of 350 degrees therefore gives 10, and a roll of 10 gives -10.
                return Mathf.DeltaAngle(_cameraTransform.localEulerAngles.z, 0f);
            }
        }

        public float CameraShakeForce { get; set; }

        public VRPostEffects PostEffects
        {
            get { return _postEffects; }
        }

        public float ImpulseForce { get; private set; }

        public Camera Camera
        {
            // Looks the component up on every read instead of caching it.
            get { return _cameraTransform.GetComponent<Camera>(); }
        }

        public Vector3 LookAtVector
        {
            get
            {
                return _cameraTransform.forward;
            }
        }

        public void Initialize()
        {
            IsInitialized = true;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        private void Start()
        {
            _startCameraPosition = _cameraTransform.localPosition;
        }

        private void Update()
        {
            // Rotation is written to the inner camera transform, leaving the shake container and
            // the rig's position to other code.
            if (VRSettings.enabled && !_disableTracking)
                _cameraTransform.localRotation = VRHeadTracking.GetLocalRotation();
        }

        private void LateUpdate()
        {
            // A zero or negative force skips shaking entirely.
            if (CameraShakeForce > 0f)
            {
                _shakeContainer.localEulerAngles = new Vector3(0f, 0f, GetCameraShake());
            }
            else
            {
                // Snaps the roll back to zero so shaking stops on the first frame the force
                // reaches zero.
                _shakeContainer.localEulerAngles = Vector3.zero;
            }
        }

        private float GetCameraShake()
        {
            // A new random angle is drawn every frame. For example, a draw of 0.5 with a force of
            // 1 and the default setting of 1.5 gives 0.75 degrees. At the jump's maximum force of
            // 2, the roll stays within ±3 degrees.
            return UnityEngine.Random.Range(-1f, 1f) * CameraShakeForce * GameSettings.Instance.CameraShakeForce;
        }
    }
}
