/*
 * Holds a scene-wide wind value in [-1, 1], read through the singleton, and keeps easing it toward
 * new random targets by chaining coroutines.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Assets.GameLogic.Controllers
{
    public class WindController : MonoBehaviour
    {
        //SINGLETON PATTERN
        private static WindController _instance = null;
        public static WindController Instance
        {
            get
            {
                if (_instance == null)
                {
                    // If none exists, this stays null and the search repeats on the next access.
                    _instance = FindObjectOfType<WindController>();
                }
                return _instance;
            }
        }
        //SINGLETON PATTERN

        //DESIGN PARAMETERS
        [SerializeField]
        float _windDirection;
        public float WindDirection{get{return _windDirection;}}
        
        // Use this for initialization
        void OnEnable()
        {
            _windDirection = Random.Range(-1f, 1f);
            StartCoroutine(ChangeWindDirection());
        }

        IEnumerator ChangeWindDirection()
        {
            // The duration is read from GameSettings at the start of each transition.
            float transitionTime = Random.Range(GameSettings.Instance.WindMinTime, GameSettings.Instance.WindMaxTime);
            float time = transitionTime;
            float oldDirection = _windDirection;
            float newDirection = Random.Range(-1f, 1f);
            while (time > 0)
            {
                time -= Time.deltaTime;
                // At half the time left, SmoothStep(0,1,0.5) gives 0.5, the midpoint; change is
                // slower near both ends.
                _windDirection = Mathf.Lerp(oldDirection, newDirection, Mathf.SmoothStep(0, 1, 1 - time / transitionTime));
                yield return 0;
            }
            // The final frame can push time below zero, so this snaps to the target.
            _windDirection = newDirection;
            // The next transition starts from the direction just reached.
            StartCoroutine(ChangeWindDirection());
        }
    }
}
