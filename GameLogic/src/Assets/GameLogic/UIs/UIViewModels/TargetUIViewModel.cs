/*
 * View model with no data, used as the type key for showing and hiding TargetUIView.
 */
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class TargetUIViewModel : BaseUIViewModel
    {
    }
}
