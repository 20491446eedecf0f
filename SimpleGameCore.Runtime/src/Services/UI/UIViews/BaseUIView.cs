using SimpleGameCore.Runtime.Services.UI.UIViewModels;
using UnityEngine;

namespace SimpleGameCore.Runtime.Services.UI.UIViews
{
    /// <summary>
    /// A view bound to one view model at a time: Show binds it and calls OnShow, each update of
    /// the bound model calls OnViewModelUpdate, and Hide unbinds it and calls OnHide.
    /// </summary>
    public abstract class BaseUIView<TViewModel> : MonoBehaviour where TViewModel : BaseUIViewModel
    {
        private TViewModel _viewModel;

        public void Show(TViewModel viewModel)
        {
            Unbind();
            _viewModel = viewModel;
            _viewModel.ViewModelUpdated += OnViewModelUpdated;
            OnShow(viewModel);
        }

        public void Hide()
        {
            Unbind();
            OnHide();
        }

        protected abstract void OnShow(TViewModel viewModel);

        protected abstract void OnHide();

        protected abstract void OnViewModelUpdate(TViewModel viewModel);

        private void OnViewModelUpdated()
        {
            OnViewModelUpdate(_viewModel);
        }

        private void Unbind()
        {
            if (_viewModel != null)
            {
                _viewModel.ViewModelUpdated -= OnViewModelUpdated;
                _viewModel = null;
            }
        }
    }
}
