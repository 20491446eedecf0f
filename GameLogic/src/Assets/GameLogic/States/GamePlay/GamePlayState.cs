/*
 * Game state for one ski-jump run. EnterState finds the loaded GamePlayScene, spawns the player,
 * starts the head camera service, attaches the player to the jump, and wires up the start button,
 * back button and phase events; ExitState undoes this wiring. Phase changes from SkiJumpController
 * drive the player's animation, open a balance substate on Acceleration, and on Landing turn the
 * collected results into a distance on the result panel. Each frame UpdateState ticks the substate
 * and copies the jump's effect strengths to the camera and the player.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.GameLogic.Controllers;
using Assets.GameLogic.Scenes;
using Assets.GameLogic.Services.HeadCamera;
using Assets.GameLogic.States.GamePlay.Substates;
using Assets.GameLogic.States.LevelSelection;
using Assets.GameLogic.UIs.UIViewModels;

using SimpleGameCore.Runtime.Activation;
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Application.Interfaces;
using UnityEngine;

namespace Assets.GameLogic.States.GamePlay
{
    public class GamePlayState : IState, IUpdatableState
    {
        private GamePlayScene _gamePlayScene;
        private PlayerController _playerController;
        private HeadCameraService _headCameraService;

        /// <summary>
        /// Keyed by result type, and only the first value recorded for each type is kept.
        /// </summary>
        private Dictionary<SkiJumpResultsTypes, float> _results;

        /// <summary>
        /// Set on Acceleration and cleared on Landing or exit, so it is null before the run starts
        /// and on the result screen.
        /// </summary>
        private BaseGamePlaySubState _currentSubState;

        public GamePlayScene GamePlayScene
        {
            get { return _gamePlayScene; }
        }

        public SkiJumpController SkiJumpController
        {
            get { return GamePlayScene.SkiJumpController; }
        }

        public WindController WindController
        {
            get { return GamePlayScene.WindController; }
        }

        public PlayerController PlayerController
        {
            get { return _playerController; }
        }

        public HeadCameraService HeadCameraService
        {
            get { return _headCameraService; }
        }

        public void ExitState()
        {
            // The camera service is disposed under the same guard, because EnterState creates it
            // together with the player.
            if (_playerController != null)
            {
                GameApplication.DisposeService<HeadCameraService>();
                // Object resolves to UnityEngine.Object here, since System is not imported.
                Object.Destroy(_playerController.gameObject);
            }

            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<TargetUIViewModel>();
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<KeepBalanceUIViewModel>();
            // Without this unsubscribe, entering the state again would add a second handler and
            // every phase would be handled twice.
            SkiJumpController.OnChangePhase -= OnSkiJumpPhaseChange;

            SkiJumpController.DetachPlayer();

            // This clears every listener on the button, not just StartSkiJump.
            GamePlayScene.StartButton.OnVrClick.RemoveAllListeners();

            if (_currentSubState != null)
            {
                _currentSubState.ExitSubState();
                _currentSubState = null;
            }

            GameApplication.GetService<OVRService>().OnShortPress -= OnShortPressBackButton;
        }

        public void EnterState()
        {
            // A fresh dictionary on every entry means a restart does not carry earlier results
            // into the next distance.
            _results = new Dictionary<SkiJumpResultsTypes, float>();
            _gamePlayScene = GameApplication.GetService<SimpleGameCore.Runtime.Services.Scene.SceneService>().GetScene<GamePlayScene>();

            // Plain assignment replaces the callbacks on re-entry instead of adding to them.
            _gamePlayScene.ResultPanelViewModel.OnRestartClick = Restart;
            _gamePlayScene.ResultPanelViewModel.OnGoToMenu = GoToMenu;

            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<TargetUIViewModel>();
            
            _playerController = UnityActivator.CreateInstance<PlayerController>();

            _headCameraService = GameApplication.InitializeService<HeadCameraService>();

            _playerController.AttachCamera(_headCameraService);
            // PlayerController.SetPhase has no Wait case, so this call falls through to default
            // and changes nothing.
            PlayerController.SetPhase(SkiJumpPhase.Wait);

            SkiJumpController.OnChangePhase += OnSkiJumpPhaseChange;
            
            // The phase handler is subscribed before the player is attached and before the start
            // button is enabled, so the first phase change cannot be missed.
            SkiJumpController.AttachPlayer(_playerController.transform);

            GamePlayScene.StartButton.OnVrClick.AddListener(StartSkiJump);
            GamePlayScene.StartButton.gameObject.SetActive(true);

            GameApplication.GetService<OVRService>().OnShortPress += OnShortPressBackButton;
        }

        private void OnShortPressBackButton()
        {
            // During a run, back restarts the jump. Before the start or on the result screen,
            // where the substate is null, it returns to the menu.
            if (_currentSubState != null)
            {
                Restart();
            }
            else
            {
                GoToMenu();
            }
        }

        public void StartSkiJump()
        {
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<TargetUIViewModel>();
            GamePlayScene.StartButton.gameObject.SetActive(false);
            // The camera has settled at the player's slot by now, so the layers move from here.
            GamePlayScene.ParalaxController.SetTargetCamera(HeadCameraService.transform);
            SkiJumpController.StartSkiJump();
            // The balance prompt replaces the target UI when the run begins.
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<KeepBalanceUIViewModel>();
        }

        private void OnSkiJumpPhaseChange(SkiJumpPhase skiJumpPhase)
        {
            // The player is updated for every phase, including those the switch below ignores.
            PlayerController.SetPhase(skiJumpPhase);

            switch (skiJumpPhase)
            {
                case SkiJumpPhase.Acceleration:
                    // Each Acceleration creates a new substate and replaces any earlier one
                    // without exiting it.
                    _currentSubState = new BalanceSubState(this, SkiJumpResultsTypes.AccelerationBalance);
                    _currentSubState.EnterSubState();
                    break;
                case SkiJumpPhase.Landing:
                    // Checked because Landing can arrive without a preceding Acceleration.
                    if (_currentSubState != null)
                    {
                        _currentSubState.ExitSubState();
                        _currentSubState = null;
                    }

                    var model = GamePlayScene.ResultPanelViewModel;

                    // Each point of result is worth 5 distance on top of the minimum. For example,
                    // a MinDistance of 90 with results summing to 3.2 gives 90 + 16 = 106, and no
                    // results gives exactly 90.
                    model.Distance = GameSettings.Instance.MinDistance + _results.Sum(e => e.Value) * 5;
                    model.IsVisible = true;

                    GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<TargetUIViewModel>();

                    break;
                default:
                    break;
            }
        }

        public void SetPlayerResult(SkiJumpResultsTypes type, float value)
        {
            // Duplicate reports for a type are ignored, so the first value stands.
            if (!_results.ContainsKey(type))
            {
                _results.Add(type, value);
            }
        }

        private void GoToMenu()
        {
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<LoadingUIViewModel>().FadeIn(0.75f, () =>
            {
                // The menu scene is loaded before the gameplay scene is unloaded, so the loading
                // screen covers both steps.
                GameApplication.GetService<SimpleGameCore.Runtime.Services.Scene.SceneService>().LoadScene<LevelSelectionScene>(scene =>
                {
                    GameApplication.SetState<LevelSelectionState>();
                    GameApplication.GetService<SimpleGameCore.Runtime.Services.Scene.SceneService>().UnloadScene<GamePlayScene>();
                    GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().GetUI<LoadingUIViewModel>().FadeOut(0.75f, () =>
                    {
                        GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<LoadingUIViewModel>();
                    });
                });
            });
        }

        private void Restart()
        {
            // The jump is rewound before the state switch so its animation and spline cursor are
            // back at the start.
            SkiJumpController.RestartSkiJumping();
            PlayerController.SetPhase(SkiJumpPhase.Wait);
            GameApplication.SetState<GamePlayState>();
        }

        public void UpdateState(float deltaTime)
        {
            if (_currentSubState != null)
            {
                _currentSubState.UpdateSubState(deltaTime);
            }

            // These values are copied every frame, so any change on SkiJumpController reaches the
            // camera shake and particles on the next update.
            HeadCameraService.CameraShakeForce = SkiJumpController.CameraShakeForce;
            PlayerController.ParticleForce = SkiJumpController.ParticlesForce;
        }
    }
}
