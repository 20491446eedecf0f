/*
 * View model for the loading overlay, whose Alpha fades over time in a coroutine started through
 * GameApplication rather than on a view. FadeIn goes from 0 to 0.99 and FadeOut goes back. Each
 * calls onComplete after the final alpha is set.
 */
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Extentions;
using SimpleGameCore.Runtime.Services.UI.UIViewModels;
using System;
using System.Collections;
using UnityEngine;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class LoadingUIViewModel : BaseUIViewModel
    {
        private float _alpha;

        public float Alpha
        {
            get { return _alpha; }

            set
            {
                _alpha = value;
                RiseUpdateViewModel();
            }
        }

        public void FadeOut(float time, Action onComplete)
        {
            GameApplication.StartGlobalCoroutine(Fade(0.99f, 0f, time, onComplete));
        }

        public void FadeIn(float time, Action onComplete)
        {
            GameApplication.StartGlobalCoroutine(Fade(0f, 0.99f, time, onComplete));
        }

        private IEnumerator Fade(float alphaFrom, float alphaTo, float time, Action onComplete)
        {
            float currentTime = time;

            while (currentTime > 0f)
            {
                currentTime -= Time.deltaTime;
                // Progress runs from 0 to 1 and is eased by SmoothStep. With a time of 1 and 0.5 s
                // elapsed, FadeIn gives 0.495.
                Alpha = Mathf.SmoothStep(alphaFrom, alphaTo, 1f - Mathf.Clamp01(currentTime / time));
                yield return 0;
            }

            // Reached directly when time is zero or negative, because the loop then never runs.
            Alpha = alphaTo;

            onComplete.SafeInvoke();
        }
    }
}
