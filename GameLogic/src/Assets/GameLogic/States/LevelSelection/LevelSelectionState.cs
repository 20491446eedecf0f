/*
 * Level selection state. Entering starts the HeadCameraService and shows the target UI. Exiting
 * hides that UI and disposes the service, so head tracking is set up for as long as this state is
 * active.
 */
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Application.Interfaces;
using SimpleGameCore.Runtime.Services.UI;
using Assets.GameLogic.Services.HeadCamera;
using Assets.GameLogic.UIs.UIViewModels;

namespace Assets.GameLogic.States.LevelSelection
{
    public class LevelSelectionState : IState
    {
        public void ExitState()
        {
            GameApplication.DisposeService<HeadCameraService>();
            GameApplication.GetService<UIService>().HideUI<TargetUIViewModel>();            
        }

        public void EnterState()
        {
            GameApplication.InitializeService<HeadCameraService>();            
            GameApplication.GetService<UIService>().ShowUI<TargetUIViewModel>();
        }
    }
}
