/*
 * Drives the player's visual and audio feedback from its own movement and from the ski-jump phase.
 * Each frame Update derives a per-frame displacement from the previous position, scales the speed
 * particles and wind sound by ParticleForce, which another class sets, and keeps an attached
 * camera on the camera slot. SetPhase turns phase changes into animator triggers and sounds. The
 * camera only follows after AttachCamera has been called.
 */
using Assets.GameLogic.Services.HeadCamera;
using System.Collections;
using SimpleGameCore.Runtime.Activation;
using UnityEngine;

namespace Assets.GameLogic.Controllers
{
    [Resource("Prefabs/Player")]
    public class PlayerController : MonoBehaviour
    {
        [SerializeField] private Transform _cameraSlot;
        [SerializeField] private ParticleSystem _speedParticles;
        [SerializeField] private Transform _speedParticleContainer;
        [SerializeField] private Animator _animator;
        [SerializeField] private Transform _playerModel;

        private HeadCameraService _cameraController;
        /// <summary>
        /// This is displacement over one frame, not per second, because it is never divided by
        /// Time.deltaTime, so its size depends on frame rate.
        /// </summary>
        private Vector3 _velocity;
        private Vector3 _lastPosition;

        public Vector3 Velocity => _velocity;

        [Range(0f, 1f)]
        public float ParticleForce;

        [SerializeField] private AudioSource _speedWind;

        [SerializeField] private AudioSource _jumpAudioSource;
        [SerializeField] private AudioSource _landingAudioSource;

        public void AttachCamera(HeadCameraService cameraController)
        {
            _cameraController = cameraController;
            _cameraController.transform.position = _cameraSlot.position;
            // Sets a yaw of 90 degrees about the up axis, with no pitch or roll.
            _cameraController.transform.eulerAngles = Vector3.up*90f;
        }

        private void Start()
        {
            // Seeds the previous position so that the first frame's Velocity is zero rather than
            // the whole distance from the world origin.
            _lastPosition = transform.position;
        }

        private void Update()
        {
            var curPosition = transform.position;

            _velocity = curPosition - _lastPosition;

            // For example, a ParticleForce of 0.5 with the default ParticleMaxSpeed of 250 gives a
            // start speed of 125, and the colour sits halfway between StartColor and EndColor.
            _speedParticles.startSpeed = ParticleForce * GameSettings.Instance.ParticleMaxSpeed;
            _speedParticles.startColor = Color.Lerp(GameSettings.Instance.StartColor, GameSettings.Instance.EndColor,
                ParticleForce);
            // Aims the container at the point one frame's movement behind the player, so the
            // particles point opposite to the direction of travel.
            _speedParticleContainer.LookAt(transform.position - _velocity);

            _lastPosition = curPosition;

            // Only the position is re-pinned, after this frame's movement has been measured;
            // rotation is left to the camera service.
            if (_cameraController != null)
                _cameraController.transform.position = _cameraSlot.position;

            // The sound starts at volume zero and then takes ParticleForce on the line below. It
            // is never stopped here, so when the force drops to zero it keeps playing silently.
            if (!_speedWind.isPlaying && ParticleForce > 0f)
            {
                _speedWind.volume = 0f;
                _speedWind.Play();
            }
            _speedWind.volume = ParticleForce;
        }

        public void SetPhase(SkiJumpPhase phase)
        {
            // Phases with no case here, such as Wait, fall through to default and change nothing.
            switch (phase)
            {
                case SkiJumpPhase.Acceleration:
                    _animator.SetTrigger("Start");
                    // A coroutine delays the jump sound so that it does not play at the same
                    // moment as the Start trigger.
                    StartCoroutine(StartJumpSound());
                    break;
                case SkiJumpPhase.JumpPlace:
                    _animator.SetTrigger("Jump");
                    break;
                case SkiJumpPhase.Fly:
                    break;
                case SkiJumpPhase.Landing:
                    _animator.SetTrigger("Land");
                    _landingAudioSource.Play();
                    break;
                case SkiJumpPhase.Stop:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Waits one second of scaled game time, so a zero Time.timeScale would hold the sound
        /// back.
        /// </summary>
        private IEnumerator StartJumpSound()
        {
            yield return new WaitForSeconds(1f);
            _jumpAudioSource.Play();
        }
    }
}
