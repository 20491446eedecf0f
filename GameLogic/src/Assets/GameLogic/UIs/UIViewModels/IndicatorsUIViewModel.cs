/*
 * View model holding a speed value. Setting Speed stores it and calls RiseUpdateViewModel every
 * time, whether the value changed or not.
 */
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class IndicatorsUIViewModel : BaseUIViewModel
    {
        private float _speed;

        public float Speed
        {
            get { return _speed; }

            set
            {
                _speed = value;
                RiseUpdateViewModel();
            }
        }
    }
}
