/*
 * Starts the application through BasePreloader's hooks. It keeps its own object alive across scene
 * loads and registers the back-button, scene and UI services. Once initialization is done, it
 * chains callbacks: fade in the loading screen, load LevelSelectionScene, switch to
 * LevelSelectionState, then fade out and hide the loading screen.
 */
using System.Collections;
using Assets.GameLogic.Scenes;
using Assets.GameLogic.States.LevelSelection;
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime;
using SimpleGameCore.Runtime.Application;
using UnityEngine;

namespace Assets.GameLogic
{
    public class Preloader : BasePreloader
    {
        protected override IEnumerator PreinitializeLoad()
        {
            // Keeps the preloader object alive across scene loads.
            DontDestroyOnLoad(gameObject);
            yield break;
        }

        protected override void InitializeServices()
        {
            // This service has to exist before GamePlayState subscribes to its OnShortPress event.
            GameApplication.InitializeService<OVRService>();
            var sceneService = GameApplication.InitializeService<SimpleGameCore.Runtime.Services.Scene.SceneService>();
            sceneService.WaitAfterLoadScene = 0.5f;
            GameApplication.InitializeService<SimpleGameCore.Runtime.Services.UI.UIService>();
        }

        protected override IEnumerator PostInitializeLoad()
        {
            yield return new WaitForSeconds(0.5f);
        }

        protected override void OnInitializeDone()
        {
            // The developer UI is shown only when the ShowFPS setting is enabled.
            if (GameSettings.Instance.ShowFPS)
            {
                GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<DevUIViewModel>();
            }

            // Every step below runs inside the previous step's completion callback, so the scene
            // load only begins once the loading screen has fully faded in.
            GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().ShowUI<LoadingUIViewModel>().FadeIn(0.75f, () =>
            {
                GameApplication.GetService<SimpleGameCore.Runtime.Services.Scene.SceneService>().LoadScene<LevelSelectionScene>(scene =>
                {
                    // The state switch happens while the loading screen still covers the view,
                    // which is only faded out afterwards.
                    GameApplication.SetState<LevelSelectionState>();

                    GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().GetUI<LoadingUIViewModel>().FadeOut(0.75f, () =>
                    {
                        GameApplication.GetService<SimpleGameCore.Runtime.Services.UI.UIService>().HideUI<LoadingUIViewModel>();
                    });
                });
            });
        }
    }
}
