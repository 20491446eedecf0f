using System;
using SimpleGameCore.Runtime.Extentions;

namespace SimpleGameCore.Runtime.Services.UI.UIViewModels
{
    /// <summary>
    /// The data of a view; RiseUpdateViewModel tells the view that shows it to refresh.
    /// </summary>
    public abstract class BaseUIViewModel
    {
        internal event Action ViewModelUpdated;

        protected void RiseUpdateViewModel()
        {
            ViewModelUpdated.SafeInvoke();
        }
    }
}
