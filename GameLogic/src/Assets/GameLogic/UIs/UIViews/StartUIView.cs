/*
 * Displays the start prompt text. Showing activates the object and copies StartText, each update
 * copies it again, and hiding deactivates the object. The text is not cleared on hide, so the last
 * value stays until the next show.
 */
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GameLogic.UIs.UIViews
{
    public class StartUIView : BaseUIView<StartUIViewModel>
    {
        [SerializeField] private Text _startTimeText;

        protected override void OnShow(StartUIViewModel viewModel)
        {
            gameObject.SetActive(true);
            _startTimeText.text = viewModel.StartText;
        }

        protected override void OnHide()
        {
            gameObject.SetActive(false);
        }

        protected override void OnViewModelUpdate(StartUIViewModel viewModel)
        {
            _startTimeText.text = viewModel.StartText;
        }
    }
}
