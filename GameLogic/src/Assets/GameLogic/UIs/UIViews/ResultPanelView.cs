/*
 * Shows the final distance with two decimals and a metre suffix, and wires the restart and menu
 * buttons to the view model's callbacks. Listeners are added on show and cleared on hide. On each
 * update they are cleared and then added again, so an update leaves each button with a single
 * listener.
 */
using Assets.GameLogic.UIs.UIViewModels;
using Assets.VRUtils.VRUI;
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GameLogic.UIs.UIViews
{
    public class ResultPanelView : BaseUIView<ResultPanelViewModel>
    {
        [SerializeField] private Text _distanceText;
        [SerializeField] private VRButton _restartButton;
        [SerializeField] private VRButton _gotoMenuButton;

        protected override void OnShow(ResultPanelViewModel viewModel)
        {
            _distanceText.text = viewModel.Distance.ToString("n2") + "m";
            // The lambda reads viewModel.OnRestartClick when the button is clicked, not when the
            // listener is added. A callback reassigned later therefore still takes effect.
            _restartButton.OnVrClick.AddListener(() => { viewModel.OnRestartClick.Invoke(); });
            _gotoMenuButton.OnVrClick.AddListener(() => { viewModel.OnGoToMenu.Invoke(); });
        }

        protected override void OnHide()
        {
            _distanceText.text = "0.00m";
            _restartButton.OnVrClick.RemoveAllListeners();
            _gotoMenuButton.OnVrClick.RemoveAllListeners();
        }

        protected override void OnViewModelUpdate(ResultPanelViewModel viewModel)
        {
            _distanceText.text = viewModel.Distance.ToString("n2") + "m";
            _restartButton.OnVrClick.RemoveAllListeners();
            _gotoMenuButton.OnVrClick.RemoveAllListeners();
            _restartButton.OnVrClick.AddListener(() => { viewModel.OnRestartClick.Invoke(); });
            _gotoMenuButton.OnVrClick.AddListener(() => { viewModel.OnGoToMenu.Invoke(); });
        }
    }
}
