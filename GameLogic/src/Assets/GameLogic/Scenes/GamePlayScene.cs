/*
 * Scene component for the additively loaded gameplay scene, exposing its inspector-wired
 * controllers and start button to game states. The result panel model is built on first access and
 * bound to its view at that moment. Later reads return the same instance, and the view's Show is
 * called once per scene object.
 */
using Assets.GameLogic.Controllers;
using Assets.GameLogic.UIs.UIViewModels;
using Assets.GameLogic.UIs.UIViews;
using Assets.VRUtils.VRUI;
using SimpleGameCore.Runtime.Services.Scene;
using SimpleGameCore.Runtime.Services.Scene.Scenes;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.GameLogic.Scenes
{
    [Scene("GamePlayScene", LoadSceneMode.Additive)]
    public class GamePlayScene : BaseScene
    {
        [SerializeField] private ResultPanelView _resultPanelView;
        /// <summary>
        /// Not serialized, and null until ResultPanelViewModel is first read.
        /// </summary>
        private ResultPanelViewModel _resultPanelViewModel;
        [SerializeField] private SkiJumpController _skiJumpController;
        [SerializeField] private WindController _windController;
        [SerializeField] private VRButton _startButton;
        [SerializeField] private ParalaxController _paralaxController;

        public ResultPanelViewModel ResultPanelViewModel
        {
            get
            {
                if (_resultPanelViewModel == null)
                {
                    _resultPanelViewModel = new ResultPanelViewModel();
                    // Show runs only on the read that creates the model, so the view is never
                    // bound twice. Whether the panel is visible is left to the model's IsVisible.
                    _resultPanelView.Show(_resultPanelViewModel);
                }
                return _resultPanelViewModel;
            }
        }

        public SkiJumpController SkiJumpController
        {
            get { return _skiJumpController; }
        }

        public WindController WindController
        {
            get { return _windController; }
        }

        public VRButton StartButton
        {
            get { return _startButton; }
        }

        public ParalaxController ParalaxController
        {
            get { return _paralaxController; }
        }
    }
}
