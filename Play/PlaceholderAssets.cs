// Stand-ins for the game's Unity assets, which are not source (scenes, prefabs, settings): blank
// placeholders holding just the objects and components that the code's serialized fields name,
// wired by name as the inspector would.
using System.Collections.Generic;
using Assets.GameLogic;
using Assets.GameLogic.Controllers;
using Assets.GameLogic.Scenes;
using Assets.GameLogic.Services.HeadCamera;
using Assets.GameLogic.UIs.UIViews;
using Assets.VRUtils.PostEffects;
using Assets.VRUtils.VRUI;
using BansheeGz.BGSpline.Components;
using SimpleGameCore.Runtime.Services.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Builds in code the resources and scenes the game loads by name, and sets each component's
    /// private serialized fields through reflection.
    /// </summary>
    public static class PlaceholderAssets
    {
        /// <summary>
        /// Each entry pairs a path or scene name with a factory. "Services/UIService" is the path
        /// in UIService's ResourceAttribute.
        /// </summary>
        public static void Register()
        {
            // A developer build: the frame-rate overlay is on.
            Host.RegisterResource(GameSettings.SettingsPath, () =>
            {
                var settings = ScriptableObject.CreateInstance<GameSettings>();
                // A fresh GameSettings with ShowFPS on is made each time this factory runs.
                settings.ShowFPS = true;
                return settings;
            });
            Host.RegisterResource("Services/UIService", UIServicePrefab);
            Host.RegisterResource("Services/HeadCameraService", HeadCameraPrefab);
            Host.RegisterResource("Prefabs/Player", PlayerPrefab);
            Host.RegisterScene("LevelSelectionScene", BuildLevelSelectionScene);
            Host.RegisterScene("GamePlayScene", BuildGamePlayScene);
        }

        /// <summary>
        /// Every view of the game but the result panel, which sits in the game scene.
        /// </summary>
        private static Object UIServicePrefab()
        {
            // The root has no parent, and the views are its children, so UIService.GetView finds
            // them with GetComponentsInChildren.
            var service = Add<UIService>("UIService", null).transform;
            // Each view but Indicators starts inactive. GetView passes true to
            // GetComponentsInChildren, so it still finds inactive ones.
            var loading = Add<LoadingUIView>("Loading", service, false);
            Wire(loading, "_backCanvasGroup", loading.gameObject.AddComponent<CanvasGroup>());
            var dev = Add<DevUIView>("Dev", service, false);
            // MinFps is active and Fps inactive, both inside the inactive Dev view.
            Wire(dev, "_minFpsText", Add<Text>("MinFps", dev.transform), "_fpsAndMsText", Add<Text>("Fps", dev.transform, false));
            Add<TargetUIView>("Target", service, false);
            var balance = Add<BalanceUIView>("Balance", service, false);
            Wire(balance, "_balanceSlider", Add<Slider>("Slider", balance.transform),
                "_left", Add<Image>("Left", balance.transform), "_right", Add<Image>("Right", balance.transform));
            var keepBalance = Add<KeepBalanceUIView>("KeepBalance", service, false);
            var banner = keepBalance.gameObject.AddComponent<CanvasGroup>();
            // CanvasGroup alpha starts at 1, so the banner is set to 0 to begin transparent.
            banner.alpha = 0f;
            Wire(keepBalance, "_canvasGroup", banner);
            var indicators = Add<IndicatorsUIView>("Indicators", service);
            var speed = Add<Text>("Speed", indicators.transform);
            // Screen lists this text as Speed "0.00" until a view writes to it.
            speed.text = "0.00";
            Wire(indicators, "_speedText", speed);
            var start = Add<StartUIView>("Start", service, false);
            Wire(start, "_startTimeText", Add<Text>("StartTime", start.transform));
            return service.gameObject;
        }

        private static Object HeadCameraPrefab()
        {
            var service = Add<HeadCameraService>("HeadCameraService", null);
            var shakeContainer = new GameObject("ShakeContainer").transform;
            shakeContainer.SetParent(service.transform, false);
            // The hierarchy is service, then ShakeContainer, then Camera, so moving the container
            // carries the camera with it.
            var camera = Add<Camera>("Camera", shakeContainer);
            Wire(service, "_cameraTransform", camera.transform, "_shakeContainer", shakeContainer,
                "_postEffects", camera.gameObject.AddComponent<VRPostEffects>());
            return service.gameObject;
        }

        private static Object PlayerPrefab()
        {
            var player = Add<PlayerController>("Player", null);
            var cameraSlot = new GameObject("CameraSlot").transform;
            cameraSlot.SetParent(player.transform, false);
            // Local offset, since SetParent was given false: 1.7 units above the player's origin.
            cameraSlot.localPosition = new Vector3(0f, 1.7f, 0f);
            var particles = Add<ParticleSystem>("SpeedParticles", player.transform);
            var model = Add<Animator>("Model", player.transform);
            // The particle system and its container are one object, and so are the Animator and
            // _playerModel.
            Wire(player, "_cameraSlot", cameraSlot, "_speedParticles", particles, "_speedParticleContainer", particles.transform,
                "_animator", model, "_playerModel", model.transform, "_speedWind", Add<AudioSource>("SpeedWind", player.transform),
                "_jumpAudioSource", Add<AudioSource>("JumpSound", player.transform),
                "_landingAudioSource", Add<AudioSource>("LandingSound", player.transform));
            return player.gameObject;
        }

        private static void BuildLevelSelectionScene()
        {
            var scene = Add<LevelSelectionScene>("LevelSelectionScene", null);
            var music = scene.gameObject.AddComponent<AudioSource>();
            music.volume = 0.8f;
            // Play only marks the source as playing; the volume is 0.8.
            music.Play();
            Wire(scene, "_music", music);
            var menu = Add<MainMenuUIView>("MainMenu", scene.transform);
            // Each panel is a CanvasGroup under the menu at alpha 0, holding its own buttons.
            CanvasGroup buttons = Panel("Buttons", menu), tutorial = Panel("Tutorial", menu), credits = Panel("Credits", menu);
            // These object names are what Program.Click matches, such as "click Tutorial" or
            // "click CreditsBack".
            Wire(menu, "_startButon", Add<VRButton>("Start", buttons.transform),
                "_tutorialButton", Add<VRButton>("Tutorial", buttons.transform),
                "_creditsButton", Add<VRButton>("Credits", buttons.transform), "_buttonsCanvasGroup", buttons,
                "_tutorialBackButton", Add<VRButton>("TutorialBack", tutorial.transform), "_tutorialPanelCanvasGroup", tutorial,
                "_creditsBackButton", Add<VRButton>("CreditsBack", credits.transform), "_creditsPanelCanvasGroup", credits);
        }

        private static CanvasGroup Panel(string name, Component menu)
        {
            // CanvasGroup alpha starts at 1, so the panel is set to 0.
            var panel = Add<CanvasGroup>(name, menu.transform);
            panel.alpha = 0f;
            return panel;
        }

        /// <summary>
        /// The ramp's clip raises the phases over a run of six seconds.
        /// </summary>
        private static void BuildGamePlayScene()
        {
            var scene = Add<GamePlayScene>("GamePlayScene", null);
            var ramp = Add<SkiJumpController>("Ramp", scene.transform);
            var playerSlot = new GameObject("PlayerSlot").transform;
            // PlayerSlot is a child of Ramp, so it follows the ramp's transform.
            playerSlot.SetParent(ramp.transform, false);
            Wire(ramp, "_curveCursor", ramp.gameObject.AddComponent<BGCcCursor>(), "_playerSlot", playerSlot,
                "_particlesForce", 0.5f, "_cameraShakeForce", 1f, "_tubeEffectForce", 0.5f);
            // The events must be in ascending time, because Animation.Advance sends them in array
            // order while their time has passed. Once played, the first frame sends Acceleration
            // at 1/60 s and Fly once 3.5 s have built up. After Stop at about 6 s, the clip stops
            // and rewinds.
            ramp.gameObject.AddComponent<Animation>().clip = new AnimationClip
            {
                events = new[]
                {
                    Phase(0f, SkiJumpPhase.Acceleration), Phase(3f, SkiJumpPhase.JumpPlace), Phase(3.5f, SkiJumpPhase.Fly),
                    Phase(5f, SkiJumpPhase.Landing), Phase(6f, SkiJumpPhase.Stop)
                }
            };
            // The result panel lives in the game scene, active. Its buttons answer "click Restart"
            // and "click GoToMenu".
            var results = Add<ResultPanelView>("ResultPanel", scene.transform);
            Wire(results, "_distanceText", Add<Text>("Distance", results.transform),
                "_restartButton", Add<VRButton>("Restart", results.transform),
                "_gotoMenuButton", Add<VRButton>("GoToMenu", results.transform));
            var paralax = Add<ParalaxController>("Paralax", scene.transform);
            // ParalaxLayer.SetDelta scales the delta by the rate. A delta of (10, 0, 0) moves Near
            // by 2 and Far by 8 from their start positions.
            Wire(paralax, "_layers", new List<ParalaxLayer> { Layer("Near", 0.2f, paralax), Layer("Far", 0.8f, paralax) });
            Wire(scene, "_resultPanelView", results, "_skiJumpController", ramp,
                "_windController", Add<WindController>("Wind", scene.transform),
                "_startButton", Add<VRButton>("StartJump", scene.transform), "_paralaxController", paralax);
        }

        private static AnimationEvent Phase(float time, SkiJumpPhase phase)
        {
            // SendMessage passes the enum as its int: Acceleration is 1 and Stop is 5.
            return new AnimationEvent { time = time, functionName = "SetPhase", intParameter = (int)phase };
        }

        private static ParalaxLayer Layer(string name, float rate, Component paralax)
        {
            var layer = Add<ParalaxLayer>(name, paralax.transform);
            // _rate is declared private on ParalaxLayer itself, which is where Wire's lookup
            // searches.
            Wire(layer, "_rate", rate);
            return layer;
        }

        private static T Add<T>(string name, Transform parent, bool active = true) where T : Component
        {
            var gameObject = new GameObject(name);
            // A null parent leaves the object at the root. Passing false keeps the local position
            // at zero under the parent.
            gameObject.transform.SetParent(parent, false);
            // The active flag is set before the component is added.
            gameObject.SetActive(active);
            return gameObject.AddComponent<T>();
        }

        /// <summary>
        /// Sets serialized fields by name, as the inspector does: pairs of field name and value.
        /// </summary>
        private static void Wire(Component target, params object[] fields)
        {
            // The values alternate name, value. GetField on the runtime type finds private fields
            // declared by that type, not by its base classes. A name it lacks yields null, so
            // SetValue throws. An odd count throws when reading fields[i + 1].
            for (int i = 0; i < fields.Length; i += 2)
            {
                target.GetType().GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(target, fields[i + 1]);
            }
        }
    }
}
