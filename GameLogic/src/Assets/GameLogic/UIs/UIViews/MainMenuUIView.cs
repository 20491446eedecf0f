/*
 * Drives the main menu's three panels: the button list, the tutorial and the credits. One panel is
 * current at a time. Switching fades the old panel out over 0.5 s and parks it high above the
 * scene, then brings the new one back down and fades it in over 0.5 s. Button listeners and the
 * OVRService back-press handler are attached in OnEnable and removed in OnDisable, or when Start
 * is clicked, after which the level selection scene loads.
 */
using Assets.GameLogic.Scenes;
using Assets.VRUtils.VRUI;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Services.Scene;

namespace Assets.GameLogic.UIs.UIViews
{
    public class MainMenuUIView : MonoBehaviour
    {
        [Header("Buttons")] 
        [SerializeField] private VRButton _startButon;
        [SerializeField] private VRButton _tutorialButton;
        [SerializeField] private VRButton _creditsButton;
        [SerializeField] private CanvasGroup _buttonsCanvasGroup;
        
        [Header("Tutorial")] 
        [SerializeField] private VRButton _tutorialBackButton;
        [SerializeField] private CanvasGroup _tutorialPanelCanvasGroup;
        
        [Header("Credits")]
        [SerializeField] private VRButton _creditsBackButton;
        [SerializeField] private CanvasGroup _creditsPanelCanvasGroup;

        /// <summary>
        /// The panel most recently requested. It is assigned before its fade starts, and the
        /// back-press handler compares against it.
        /// </summary>
        private CanvasGroup _currentCanvasGroup;
        
        private void OnEnable()
        {
            Subscribe();
        }

        private void Subscribe()
        {
            _startButon.OnVrClick.AddListener(() =>
            {
                // Listeners are removed before the scene load so that later clicks run nothing.
                Unsubscribe();
                GameApplication.GetService<SceneService>().GetScene<LevelSelectionScene>().LoadDefaultScene();
            });
            
            _tutorialBackButton.OnVrClick.AddListener(() =>
            {
                SetCanvasGroup(_buttonsCanvasGroup);
            });
            
            _tutorialButton.OnVrClick.AddListener(() =>
            {
                SetCanvasGroup(_tutorialPanelCanvasGroup);
            });
            
            _creditsBackButton.OnVrClick.AddListener(() =>
            {
                SetCanvasGroup(_buttonsCanvasGroup);
            });
            
            _creditsButton.OnVrClick.AddListener(() =>
            {
                SetCanvasGroup(_creditsPanelCanvasGroup);
            });

            // Starts from the button list. On first enable there is no current panel yet, so
            // AsyncSetCanvasGroup skips the hide and only fades this panel in.
            SetCanvasGroup(_buttonsCanvasGroup);
            GameApplication.GetService<OVRService>().OnShortPress += OnShortPressBackButton;
        }

        private void OnDisable()
        {
            Unsubscribe();
        }

        private void Unsubscribe()
        {
            _startButon.OnVrClick.RemoveAllListeners();
            _tutorialBackButton.OnVrClick.RemoveAllListeners();
            _tutorialButton.OnVrClick.RemoveAllListeners();
            _creditsBackButton.OnVrClick.RemoveAllListeners();
            _creditsButton.OnVrClick.RemoveAllListeners();
            // Pairs with the += in Subscribe. Without it, the service would keep calling into this
            // view after the view is disabled.
            GameApplication.GetService<OVRService>().OnShortPress -= OnShortPressBackButton;
        }

        /// <summary>
        /// A back press on a sub-panel returns to the button list. A back press on the button list
        /// asks the platform to confirm quitting.
        /// </summary>
        private void OnShortPressBackButton()
        {
            if (_currentCanvasGroup != _buttonsCanvasGroup)
            {
                SetCanvasGroup(_buttonsCanvasGroup);
            }
            else
            {
                OVRManager.PlatformUIConfirmQuit();
            }
        }

        private void SetCanvasGroup(CanvasGroup canvasGroup)
        {
            StartCoroutine(AsyncSetCanvasGroup(canvasGroup));
        }

        private IEnumerator AsyncSetCanvasGroup(CanvasGroup canvasGroup)
        {
            // The field is updated before the first yield, so a back press during the fade already
            // sees the new panel.
            var oldCanvasGroup = _currentCanvasGroup;
            _currentCanvasGroup = canvasGroup;

            if (oldCanvasGroup != null)
            {
                yield return HideCanvasGroup(oldCanvasGroup, 0.5f);
            }

            if (canvasGroup != null)
            {
                yield return ShowCanvasGroup(canvasGroup, 0.5f);
            }
        }

        private IEnumerator HideCanvasGroup(CanvasGroup canvasGroup, float duration)
        {
            float time = duration;

            while (time > 0f)
            {
                time -= Time.deltaTime;
                canvasGroup.alpha = time / duration;
                yield return 0;
            }
            canvasGroup.alpha = 0f;

            var oldPosition = canvasGroup.transform.position;
            // The hidden panel is moved far away, so its buttons cannot be hit by the VR pointer
            // while invisible.
            oldPosition.y = 10000f;
            canvasGroup.transform.position = oldPosition;
        }

        private IEnumerator ShowCanvasGroup(CanvasGroup canvasGroup, float duration)
        {
            float time = duration;

            var oldPosition = canvasGroup.transform.position;
            // Brings the panel back to height 0 before fading, undoing the move made when it was
            // hidden.
            oldPosition.y = 0f;
            canvasGroup.transform.position = oldPosition;

            while (time > 0f)
            {
                time -= Time.deltaTime;
                // With a duration of 0.5, alpha is 0.5 after 0.25 s. The assignment after the loop
                // pins it to exactly 1.
                canvasGroup.alpha = 1f - time / duration;
                yield return 0;
            }
            canvasGroup.alpha = 1f;
        }
    }
}
