/*
 * View model for the end-of-run panel: a distance, three star ratings, a visibility flag and two
 * click callbacks. Every setter stores its value and calls RiseUpdateViewModel, including the
 * Action setters, so assigning a callback also triggers an update. The view's button listeners
 * read OnRestartClick and OnGoToMenu at click time, so whichever callback is in place when the
 * click happens is the one that runs.
 */
using System;
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class ResultPanelViewModel : BaseUIViewModel
    {
        private float _distance;
        private float _accelerationStars;
        private float _jumpStars;
        private float _flyStars;
        private bool _isVisible;
        private Action _onRestartClick;
        private Action _onGoToMenu;

        public float Distance
        {
            get { return _distance; }

            set
            {
                _distance = value;
                RiseUpdateViewModel();
            }
        }

        public float AccelerationStars
        {
            get { return _accelerationStars; }

            set
            {
                _accelerationStars = value;
                RiseUpdateViewModel();
            }
        }

        public float JumpStars
        {
            get { return _jumpStars; }

            set
            {
                _jumpStars = value;
                RiseUpdateViewModel();
            }
        }

        public float FlyStars
        {
            get { return _flyStars; }

            set
            {
                _flyStars = value;
                RiseUpdateViewModel();
            }
        }   
        
        public bool IsVisible
        {
            get { return _isVisible; }

            set
            {
                _isVisible = value;
                RiseUpdateViewModel();
            }
        }

        /// <summary>
        /// Invoked from the restart button's listener through a direct Invoke, so it needs to be
        /// assigned before a click.
        /// </summary>
        public Action OnRestartClick
        {
            get { return _onRestartClick; }

            set
            {
                _onRestartClick = value;
                RiseUpdateViewModel();
            }
        }

        public Action OnGoToMenu
        {
            get { return _onGoToMenu; }

            set
            {
                _onGoToMenu = value;
                RiseUpdateViewModel();
            }
        }
    }
}
