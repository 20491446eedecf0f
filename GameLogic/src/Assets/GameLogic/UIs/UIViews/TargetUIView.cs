/*
 * Target overlay with nothing to display. Showing and hiding only toggle the GameObject, and view
 * model updates are ignored. LevelSelectionState shows it on entry and hides it on exit.
 */
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;

namespace Assets.GameLogic.UIs.UIViews
{
    public class TargetUIView : BaseUIView<TargetUIViewModel>
    {
        protected override void OnShow(TargetUIViewModel viewModel)
        {
            gameObject.SetActive(true);
        }

        protected override void OnHide()
        {
            gameObject.SetActive(false);
        }

        protected override void OnViewModelUpdate(TargetUIViewModel viewModel)
        {
        }
    }
}
