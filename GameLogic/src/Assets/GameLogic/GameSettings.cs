/*
 * Holds tunable game values in a ScriptableObject asset with one lazily loaded shared instance. On
 * first access, Instance loads the asset at SettingsPath from a Resources folder and caches it. If
 * no asset exists, it creates an in-memory instance, so the field defaults below apply and nothing
 * is saved to disk.
 */
using UnityEngine;

namespace Assets.GameLogic
{
    public class GameSettings : ScriptableObject
    {
        public const string SettingsPath = "Settings";

        /// <summary>
        /// Cached after the first Instance read, loaded or created.
        /// </summary>
        private static GameSettings _instance;

        [Header("Developers")]
        [Header("Infos")]
        public bool ShowFPS;
        public bool ShowAccelerometer;

        [Header("Particles")]
        [Header("SpeedParticle")]
        public Color StartColor = Color.clear;
        /// <summary>
        /// Dividing every channel by two gives a half-transparent grey of 0.5 in each channel,
        /// alpha included.
        /// </summary>
        public Color EndColor = Color.white/2;
        public float ParticleMaxSpeed = 250f;

        [Header("Game Play")]
        [Header("Wind")]
        public float WindForce = 30f;
        public float WindMinTime = 1f;
        public float WindMaxTime = 3f;

        [Header("Player")]
        public float PlayerMaxSpeed = 50f;
        public float MaxAngleForTube = 25f;

        [Header("Jumping")]
        public float JumpSense = 0.1f;
        public float JumpForce = 5f;
        public float MinDistance = 90f;

        [Header("Camera")]
        public float CameraShakeForce = 1.5f;
        public float CameraImpulseSense = 0.2f;
        public float TiltMaxValue = 90f;

        [Header("Perfomance")]
        public float ReferenceScreenHeight = 720f;
        public float MaxRenderScale = 0.75f;

        public static GameSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<GameSettings>(SettingsPath);
                    if (_instance == null)
                    {
                        // The fallback means callers never receive null from Instance. Because it
                        // is cached, the Resources load is not tried again.
                        _instance = CreateInstance<GameSettings>();
                    }
                }
                return _instance;
            }
        }
    }
}
