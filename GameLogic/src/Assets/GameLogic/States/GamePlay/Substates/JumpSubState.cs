/*
 * Handles the jump phase. Entering shows the keep-balance prompt, and exiting hides it and reports
 * _result to GamePlayState under the JumpForce result type. _result changes only when
 * OnPlayerMakeImpulse receives an impulse at or above GameSettings.Instance.JumpSense, and that
 * call also stops _jumpForce from growing.
 */
using Assets.GameLogic.Services.HeadCamera;
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Application;

namespace Assets.GameLogic.States.GamePlay.Substates
{
    public class JumpSubState : BaseGamePlaySubState
    {
        private float _result;
        private float _jumpForce;
        private bool _isJumped;
        
        public JumpSubState(GamePlayState gameplayState) : base(gameplayState)
        {
        }

        public HeadCameraService HeadCameraService
        {
            get { return GameplayState.HeadCameraService; }
        }

        public override void EnterSubState()
        {
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<KeepBalanceUIViewModel>();
        }

        /// <summary>
        /// An impulse below the threshold changes nothing. A later impulse that meets the threshold
        /// overwrites _result with its own value.
        /// </summary>
        private void OnPlayerMakeImpulse(float impulse)
        {
            if (impulse >= GameSettings.Instance.JumpSense)
            {
                _isJumped = true;
                _result = impulse;
            }
        }

        public override void UpdateSubState(float deltaTime)
        {
            if (!_isJumped)
            {
                // Grows linearly. For example, a JumpForce of 2 over 0.5 s of frames adds 1.
                _jumpForce += GameSettings.Instance.JumpForce * deltaTime;
            }
        }

        public override void ExitSubState()
        {
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<KeepBalanceUIViewModel>();
            GameplayState.SetPlayerResult(SkiJumpResultsTypes.JumpForce, _result);
        }
    }
    
}
