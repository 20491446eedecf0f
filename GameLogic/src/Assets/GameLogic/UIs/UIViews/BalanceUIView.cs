/*
 * Draws the wind balance as a centred slider with left and right fill images. The images shift
 * from green to red as the imbalance grows. Showing and hiding toggle the GameObject.
 */
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GameLogic.UIs.UIViews
{
    public class BalanceUIView : BaseUIView<BalanceUIViewModel>
    {
        [SerializeField] private Slider _balanceSlider;
        [SerializeField] private Image _left;
        [SerializeField] private Image _right;

        protected override void OnShow(BalanceUIViewModel viewModel)
        {
            gameObject.SetActive(true);
        }

        protected override void OnHide()
        {
            gameObject.SetActive(false);
        }

        protected override void OnViewModelUpdate(BalanceUIViewModel viewModel)
        {
            // Half the signed gap, negated. For example, wind 0.6 and compensation 0.2 give -0.2,
            // so the left image fills to 0.2 and the right stays at 0.
            _balanceSlider.value = -(viewModel.WindDirection - viewModel.WindCompensation) / 2f;
            _left.fillAmount = Mathf.Abs(Mathf.Min(_balanceSlider.value, 0f));
            _left.color = Color.Lerp(Color.green, Color.red, _left.fillAmount);
            _right.fillAmount = Mathf.Abs(Mathf.Max(_balanceSlider.value, 0f));
            _right.color = Color.Lerp(Color.green, Color.red, _right.fillAmount);
        }
    }
}
