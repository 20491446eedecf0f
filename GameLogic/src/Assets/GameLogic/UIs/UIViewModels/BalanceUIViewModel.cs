/*
 * View model for the balance bar, holding the wind direction and the player's compensation. Each
 * setter stores the value and then calls RiseUpdateViewModel even if the value did not change.
 * Setting both properties therefore raises two updates.
 */
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class BalanceUIViewModel : BaseUIViewModel
    {
        private float _windDirection;
        private float _windCompensation;

        public float WindDirection
        {
            get { return _windDirection; }

            set
            {
                _windDirection = value;
                RiseUpdateViewModel();
            }
        }

        public float WindCompensation
        {
            get { return _windCompensation; }

            set
            {
                _windCompensation = value;
                RiseUpdateViewModel();
            }
        }
    }
}
