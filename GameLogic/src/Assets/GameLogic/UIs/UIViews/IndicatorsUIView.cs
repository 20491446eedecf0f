/*
 * Shows the speed as text with two decimals using the n2 format. Hiding resets the text to 0.00
 * rather than deactivating the GameObject.
 */
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GameLogic.UIs.UIViews
{
    public class IndicatorsUIView : BaseUIView<IndicatorsUIViewModel>
    {
        [SerializeField] private Text _speedText;

        protected override void OnShow(IndicatorsUIViewModel viewModel)
        {
            // The n2 format adds culture-specific group separators. For example, 1234.5 becomes
            // 1,234.50 under an English culture.
            _speedText.text = viewModel.Speed.ToString("n2");
        }

        protected override void OnHide()
        {
            _speedText.text = "0.00";
        }

        protected override void OnViewModelUpdate(IndicatorsUIViewModel viewModel)
        {
            _speedText.text = viewModel.Speed.ToString("n2");
        }
    }
}
