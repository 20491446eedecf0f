/*
 * Applies the view model's Alpha to a background canvas group. OnShow activates the object and
 * pushes the current alpha at once, so the first visible frame matches any fade already in
 * progress.
 */
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;

namespace Assets.GameLogic.UIs.UIViews
{
    public class LoadingUIView : BaseUIView<LoadingUIViewModel>
    {
        [SerializeField] private CanvasGroup _backCanvasGroup;
        
        protected override void OnShow(LoadingUIViewModel viewModel)
        {
            gameObject.SetActive(true);
            OnViewModelUpdate(viewModel);
        }

        protected override void OnHide()
        {
            gameObject.SetActive(false);
        }

        protected override void OnViewModelUpdate(LoadingUIViewModel viewModel)
        {
            _backCanvasGroup.alpha = viewModel.Alpha;
        }
    }
}
