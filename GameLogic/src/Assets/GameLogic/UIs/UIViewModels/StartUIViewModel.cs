/*
 * View model for the start prompt. Setting StartText stores it and calls RiseUpdateViewModel.
 * StartUIView copies the text into its Text component on show and on each update.
 */
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class StartUIViewModel : BaseUIViewModel
    {
        private string _startText;

        public string StartText
        {
            get { return _startText; }

            set
            {
                _startText = value;
                RiseUpdateViewModel();
            }
        }
    }
}
