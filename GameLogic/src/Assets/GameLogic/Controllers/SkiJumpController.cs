/*
 * Holds the ski-jump run: it parents the player under a slot, exposes effect strengths set in the
 * inspector, and relays phase changes to subscribers through OnChangePhase. SetPhase only forwards
 * the phase it is given, so the caller decides when phases change. The run itself is played by the
 * Animation component on this object, and RestartSkiJumping returns both that animation and the
 * spline cursor to their start.
 */
using System;
using BansheeGz.BGSpline.Components;
using SimpleGameCore.Runtime.Extentions;
using UnityEngine;

namespace Assets.GameLogic.Controllers
{
    public class SkiJumpController : MonoBehaviour
    {
        [SerializeField] private BGCcCursor _curveCursor;
        [SerializeField] private Transform _playerSlot;

        [Range(0f, 1f)]
        [SerializeField] private float _particlesForce;
        [Range(0f, 2f)]
        [SerializeField] private float _cameraShakeForce;
        [Range(0f, 1f)]
        [SerializeField] private float _tubeEffectForce;

        public event Action<SkiJumpPhase> OnChangePhase;

        public float ParticlesForce
        {
            get { return _particlesForce; }
        }

        public float CameraShakeForce
        {
            get { return _cameraShakeForce; }
        }

        public float TubeEffectForce
        {
            get { return _tubeEffectForce; }
        }

        public void AttachPlayer(Transform player)
        {
            // Passing false keeps the player's local values instead of its world pose, and the
            // next line zeroes the position so the player sits exactly at the slot.
            player.SetParent(_playerSlot, false);
            player.localPosition = Vector3.zero;
        }

        public void DetachPlayer()
        {
            // Unity's overloaded null check is also true for a destroyed slot, so this does
            // nothing once the slot is gone.
            if (_playerSlot != null)
            {
                _playerSlot.DetachChildren();
            }
        }

        public void SetPhase(SkiJumpPhase phase)
        {
            OnChangePhase.SafeInvoke(phase);
        }

        public void StartSkiJump()
        {
            GetComponent<Animation>().Play();
        }

        public void RestartSkiJumping()
        {
            // Rewind followed by Sample applies the clip's first-frame values. Play followed by
            // Stop then leaves the object posed at that frame without running.
            var animation = GetComponent<Animation>();
            animation.Rewind();
            animation.Sample();
            animation.Play();
            animation.Stop();
            // Puts the cursor back at the start of the curve.
            _curveCursor.DistanceRatio = 0f;
        }
    }
}
