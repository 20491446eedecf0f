/*
 * Checks the rules and building blocks that the game rests on. These are the balance score under a
 * fixed wind, views bound to view models through UIService, loading settings with a fallback,
 * UnityActivator's creation paths, the collision and trigger detectors, and ObjectPlacer's editor
 * commands. Gameplay tests reuse PlayTests' StartGame and Find through the static import. Tests of
 * single parts call Host.StartWorld instead and build their objects by hand. Private fields and
 * context-menu methods are reached by name through reflection, so renaming them breaks these
 * tests.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.GameLogic;
using Assets.GameLogic.Controllers;
using Assets.GameLogic.States.GamePlay;
using Assets.GameLogic.States.GamePlay.Substates;
using Assets.GameLogic.UIs.UIViewModels;
using Assets.GameLogic.Utils;
using Play;
using SimpleGameCore.Runtime.Activation;
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Services.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameLogic.Tests.PlayTests;
using Object = UnityEngine.Object;

namespace GameLogic.Tests
{
    /// <summary>
    /// The rules and parts that the game rests on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Rolls the head, starts a run and waits 5.5 seconds, long enough to land. It then returns
        /// the distance parsed from text such as "90m".
        /// </summary>
        private static float Jump(float roll)
        {
            Program.Tilt(roll);
            Program.Click("StartJump");
            Program.Wait(5.5f);
            return float.Parse(Find<Text>("Distance").text.TrimEnd('m'));
        }

        [Fact]
        public void BalanceScoresTheSecondsTheHeadFollowsTheWindAndNothingAgainstIt()
        {
            StartGame();
            // The wind is held at full strength to the right, as the inspector could set it.
            var wind = Find<WindController>("Wind");
            // Deactivating the wind object stops its updates, so they no longer overwrite the
            // private direction that is set next.
            wind.gameObject.SetActive(false);
            typeof(WindController).GetField("_windDirection", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wind, 1f);

            // Rolling -90 follows the full wind and must score 114.8 to 115.1. After Restart,
            // rolling 90 against it must give exactly 90 to two decimals.
            Assert.InRange(Jump(-90f), 114.8f, 115.1f);
            Program.Click("Restart");
            Assert.Equal(90f, Jump(90f), 2);
        }

        [Fact]
        public void ViewsShowTheirModelsThroughTheUIService()
        {
            BootToMenu();
            var ui = GameApplication.GetService<UIService>();

            var balance = ui.ShowUI<BalanceUIViewModel>();
            // With wind 1 and no compensation, the slider must show -0.5, with the Left fill at
            // 0.5 and the Right fill at 0.
            balance.WindDirection = 1f;
            balance.WindCompensation = 0f;
            Assert.Equal(-0.5f, Find<Slider>("Slider").value);
            Assert.Equal(new[] { 0.5f, 0f }, new[] { Find<Image>("Left").fillAmount, Find<Image>("Right").fillAmount });

            ui.ShowUI<IndicatorsUIViewModel>().Speed = 12.345f;
            // A speed of 12.345 must be shown to two places as "12.35".
            Assert.Equal("12.35", Find<Text>("Speed").text);
            ui.ShowUI<StartUIViewModel>().StartText = "3";
            Assert.Equal("3", Find<Text>("StartTime").text);

            // Hiding removes the views: no Slider remains, and GetUI returns null for a hidden
            // model.
            ui.HideUI<TargetUIViewModel>();
            ui.HideUI<BalanceUIViewModel>();
            Assert.Empty(Object.FindObjectsOfType<Slider>());
            Assert.Null(ui.GetUI<TargetUIViewModel>());

            // A fade ends exactly on its target, then calls back.
            bool faded = false;
            // The callback has not run 0.2 s into this 0.3 s fade, but has by 0.4 s, with the
            // alpha at 0.99.
            ui.ShowUI<LoadingUIViewModel>().FadeIn(0.3f, () => faded = true);
            Program.Wait(0.2f);
            Assert.False(faded);
            Program.Wait(0.2f);
            Assert.True(faded);
            Assert.Equal(0.99f, Find<CanvasGroup>("Loading").alpha);
        }

        [Fact]
        public void SettingsComeFromTheResourceOrTheDefaults()
        {
            // A normal boot reads the settings resource, in which ShowFPS is on.
            Program.Boot();
            Assert.True(GameSettings.Instance.ShowFPS);

            Program.Boot();
            // The null loader is registered after Boot but before any frame runs. Settings
            // therefore fall back to defaults: ShowFPS off, MinDistance 90, and no DevUIView.
            Host.RegisterResource(GameSettings.SettingsPath, () => null);
            Program.Wait(3f);
            Assert.False(GameSettings.Instance.ShowFPS);
            Assert.Equal(90f, GameSettings.Instance.MinDistance);
            Assert.Empty(Object.FindObjectsOfType<DevUIView>());
        }

        [Fact]
        public void ActivatorInstantiatesAResourceMakesAGameObjectOrCallsAConstructor()
        {
            Program.Boot();
            // A type backed by a prefab resource is instantiated from it, hence the "(Clone)"
            // suffix and the child JumpSound. A type without one gets a new GameObject named after
            // the type.
            var player = UnityActivator.CreateInstance<PlayerController>();
            Assert.Equal("Player(Clone)", player.gameObject.name);
            Assert.NotNull(Find<AudioSource>("JumpSound"));

            var service = UnityActivator.CreateInstance<OVRService>();
            Assert.Equal("OVRService", service.gameObject.name);

            // A type that is not a component is built through its constructor, and the state
            // passed in ends up in GameplayState.
            var state = new GamePlayState();
            var subState = UnityActivator.CreateInstance<JumpSubState>(state);
            Assert.Same(state, subState.GameplayState);
        }

        [Fact]
        public void DetectorsForwardCollisionsAndTriggers()
        {
            Host.StartWorld("Test");
            var target = new GameObject("Target");
            var collisions = target.AddComponent<CollisionDetector>();
            var triggers = target.AddComponent<TriggeringDetection>();
            Collision collision = new Collision(), got = null;
            var collider = target.AddComponent<Collider>();
            int triggered = 0;
            collisions.OnCollisionExitEvent.AddListener(c => got = c);
            // Each call with the expected collider adds 1 and each call with any other adds 100,
            // so a wrong argument or an extra call shows in the count.
            triggers.OnTriggerStayEvent.AddListener(c => triggered += c == collider ? 1 : 100);

            target.SendMessage("OnCollisionExit", collision);
            target.SendMessage("OnTriggerStay", collider);
            // OnTriggerEnter must not reach the stay listener, so only one call is counted.
            target.SendMessage("OnTriggerEnter", collider);
            Assert.Same(collision, got);
            Assert.Equal(1, triggered);
        }

        [Fact]
        public void PlacerPutsACopyUnderEveryIntervalChildAndRemovesThem()
        {
            Host.StartWorld("Test");
            var placer = new GameObject("Placer").AddComponent<ObjectPlacer>();
            for (int i = 0; i < 5; i++)
            {
                new GameObject("Slot").transform.SetParent(placer.transform, false);
            }
            // Sets the object to copy through the private field, as the inspector would.
            typeof(ObjectPlacer).GetField("_objectForPlace", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(placer, new GameObject("Tree"));
            var menu = typeof(ObjectPlacer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(m => m.IsDefined(typeof(ContextMenu)));

            // The commands are found as private ContextMenu methods. PlaceObjects puts a static
            // copy under children 0, 2 and 4, every other child starting from the first.
            menu.Single(m => m.Name == "PlaceObjects").Invoke(placer, null);
            Assert.Equal(new[] { 1, 0, 1, 0, 1 }, Enumerable.Range(0, 5).Select(i => placer.transform.GetChild(i).childCount));
            Assert.True(placer.transform.GetChild(2).GetChild(0).gameObject.isStatic);

            // RemoveAll clears the copies but leaves the five slots in place.
            menu.Single(m => m.Name == "RemoveAll").Invoke(placer, null);
            Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(0, placer.transform.GetChild(i).childCount));
        }
    }
}
