/*
 * Scores how closely the player's head tilt matches the wind on each frame and adds up a result,
 * which it hands to the owning GamePlayState on exit. Entering shows the balance UI. Each update
 * pushes the wind and compensation values into that view model. Exiting hides the UI and then
 * reports the result, so UpdateSubState needs EnterSubState to have run first to set the view
 * model.
 */
using Assets.GameLogic.Controllers;
using Assets.GameLogic.Services.HeadCamera;
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Application;
using UnityEngine;

namespace Assets.GameLogic.States.GamePlay.Substates
{
    public class BalanceSubState : BaseGamePlaySubState
    {
        private BalanceUIViewModel _balanceUiViewModel;
        /// <summary>
        /// The constructor chooses this value, so the same class can report under different result
        /// types.
        /// </summary>
        private SkiJumpResultsTypes _resultType;
        
        private float _result;

        public BalanceSubState(GamePlayState gameplayState, SkiJumpResultsTypes resultType) : base(gameplayState)
        {
            _resultType = resultType;
        }

        public WindController WindController
        {
            get { return GameplayState.WindController; }
        }

        public HeadCameraService HeadCameraService
        {
            get { return GameplayState.HeadCameraService; }
        }

        public override void EnterSubState()
        {
            _balanceUiViewModel = GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<BalanceUIViewModel>();
        }

        public override void UpdateSubState(float deltaTime)
        {
            float windDirection = WindController.WindDirection;
            // Tilt is scaled by the configured maximum and then clamped. For example, a tilt of
            // 1.5 times TiltMaxValue gives 1.
            float headDirection = Mathf.Clamp(HeadCameraService.Tilt / GameSettings.Instance.TiltMaxValue,-1f, 1f);
            float diff = Mathf.Abs(windDirection - headDirection);
            // When both values lie in -1..1, the difference runs from 0 to 2. Each second then
            // earns 1 for a match and 0 for opposite extremes. For example, wind 0.5 and head -0.1
            // give a diff of 0.6, which adds 0.7 × deltaTime.
            _result += (1f - diff / 2f) * deltaTime;
            _balanceUiViewModel.WindDirection = windDirection;
            _balanceUiViewModel.WindCompensation = headDirection;
        }

        public override void ExitSubState()
        {
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<BalanceUIViewModel>();
            GameplayState.SetPlayerResult(_resultType, _result);
        }
    }
}
