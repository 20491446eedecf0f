using System;
using System.Collections.Generic;
using SimpleGameCore.Runtime.Activation;
using SimpleGameCore.Runtime.Application.Interfaces;
using SimpleGameCore.Runtime.Services.UI.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;

namespace SimpleGameCore.Runtime.Services.UI
{
    /// <summary>
    /// Shows and hides the views that its prefab holds, one view model per view type.
    /// </summary>
    [Resource("Services/UIService")]
    public class UIService : MonoBehaviour, IService
    {
        private readonly Dictionary<Type, BaseUIViewModel> _viewModels = new Dictionary<Type, BaseUIViewModel>();

        public bool IsInitialized { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Initialize()
        {
            IsInitialized = true;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>
        /// Shows T's view with a new view model and returns the model.
        /// </summary>
        public T ShowUI<T>() where T : BaseUIViewModel, new()
        {
            var viewModel = new T();
            _viewModels[typeof(T)] = viewModel;
            GetView<T>().Show(viewModel);
            return viewModel;
        }

        /// <summary>
        /// The view model that T's view shows, or null while it is hidden.
        /// </summary>
        public T GetUI<T>() where T : BaseUIViewModel
        {
            BaseUIViewModel viewModel;
            return _viewModels.TryGetValue(typeof(T), out viewModel) ? (T)viewModel : null;
        }

        public void HideUI<T>() where T : BaseUIViewModel
        {
            if (_viewModels.Remove(typeof(T)))
            {
                GetView<T>().Hide();
            }
        }

        private BaseUIView<T> GetView<T>() where T : BaseUIViewModel
        {
            return GetComponentsInChildren<BaseUIView<T>>(true)[0];
        }
    }
}
