/*
 * Flashes the keep-balance prompt. Showing activates the object and runs a coroutine that fades
 * the canvas group in over 0.5 s, holds it for 1.5 s, then fades it out over 0.75 s, about 2.75 s
 * in all. The view model carries no data, so updates do nothing.
 */
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using System.Collections;
using UnityEngine;

namespace Assets.GameLogic.UIs.UIViews
{
    public class KeepBalanceUIView : BaseUIView<KeepBalanceUIViewModel>
    {
        [SerializeField] private CanvasGroup _canvasGroup;        
        
        protected override void OnShow(KeepBalanceUIViewModel viewModel)
        {
            // Unity cannot start a coroutine on an inactive GameObject, so activation comes first.
            // Deactivating the object in OnHide stops the coroutine.
            gameObject.SetActive(true);
            StartCoroutine(AsyncShow());
        }

        protected override void OnHide()
        {
            gameObject.SetActive(false);
        }

        private IEnumerator AsyncShow()
        {
            var showTime = 0.5f;
            var waitTime = 1.5f;
            var hideTime = 0.75f;
            var time = showTime;

            while (time > 0f)
            {
                time -= Time.deltaTime;
                _canvasGroup.alpha = 1f - time / showTime;
                yield return 0;
            }

            yield return new WaitForSeconds(waitTime);

            time = hideTime;

            while (time > 0f)
            {
                time -= Time.deltaTime;
                _canvasGroup.alpha = time / hideTime;
                yield return 0;
            }
        }

        protected override void OnViewModelUpdate(KeepBalanceUIViewModel viewModel)
        {
            
        }
    }
}
