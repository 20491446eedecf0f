/*
 * Component of the level-selection scene. LoadDefaultScene fades the music out linearly over half
 * a second and then swaps to gameplay behind the loading screen. The sequence fades in the loading
 * UI, unloads this scene, loads GamePlayScene, enters GamePlayState in that load's callback, and
 * finally fades out and hides the loading UI.
 */
using System.Collections;
using Assets.GameLogic.States.GamePlay;
using Assets.GameLogic.UIs.UIViewModels;
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Services.Scene;
using SimpleGameCore.Runtime.Services.Scene.Scenes;
using SimpleGameCore.Runtime.Services.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.GameLogic.Scenes
{
    [Scene("LevelSelectionScene", LoadSceneMode.Additive)]
    public class LevelSelectionScene : BaseScene
    {
        [SerializeField] private AudioSource _music;

        public void LoadDefaultScene()
        {
            StartCoroutine(UnloadScene());
        }

        private IEnumerator UnloadScene()
        {
            float fadeOutTime = 0.5f;
            float time = fadeOutTime;
            // The starting volume is captured so the fade scales down from the current level
            // rather than from full volume.
            float defaultVolume = _music.volume;

            while (time > 0f)
            {
                time -= Time.deltaTime;
                // For example, a starting volume of 0.8 with 0.25 s left gives 0.25 / 0.5 * 0.8 =
                // 0.4.
                _music.volume = time / fadeOutTime * defaultVolume;
                // Yielding 0 waits exactly one frame before the next step.
                yield return 0;
            }
            // The last loop step can push time below zero, so the volume is set to exactly zero
            // here.
            _music.volume = 0f;
            yield return 0;

            GameApplication.GetService<UIService>().ShowUI<LoadingUIViewModel>().FadeIn(0.75f, () =>
            {
                GameApplication.GetService<SceneService>().UnloadScene<LevelSelectionScene>();
                GameApplication.GetService<SceneService>().LoadScene<GamePlayScene>(scene =>
                {
                    GameApplication.SetState<GamePlayState>();

                    GameApplication.GetService<UIService>().GetUI<LoadingUIViewModel>().FadeOut(0.75f, () =>
                    {
                        GameApplication.GetService<UIService>().HideUI<LoadingUIViewModel>();
                    });
                });
            });
        }
    }
}
