/*
 * Drives the game end to end through the Play harness. Each test boots the world and advances
 * simulated time with Program.Wait. It sends input with Click, Escape and Tilt. It then checks
 * components found with UnityEngine.Object lookups, or the text that Program.Screen builds from
 * the captured console output, with its "scenes:", "views:", "buttons:" and "log:" lines.
 * BootToMenu, StartGame and Find are shared setup and lookup steps, which RuleTests imports
 * statically. StartGame always runs the full boot wait before clicking Start.
 */
using System;
using System.IO;
using System.Linq;
using Assets.GameLogic.Controllers;
using Assets.GameLogic.Scenes;
using Assets.GameLogic.Services.HeadCamera;
using Play;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace GameLogic.Tests
{
    /// <summary>
    /// What the player does, run as Play runs the game: boot the Preloader, step frames, click
    /// buttons, hold Escape and roll the head.
    /// </summary>
    public class PlayTests
    {
        /// <summary>
        /// Holds everything written to the console after this instance is built; Screen hands it to
        /// Program.Screen, so every screen-text assertion depends on this capture.
        /// </summary>
        private readonly StringWriter _log = new StringWriter();

        public PlayTests()
        {
            // Console output is process-wide, so this writer receives every later write until the
            // next test instance replaces it; xUnit builds a fresh instance for each test.
            Console.SetOut(_log);
        }

        /// <summary>
        /// Three simulated seconds are enough for the menu scene to load and the loading overlay to
        /// go, as the boot test checks.
        /// </summary>
        internal static void BootToMenu()
        {
            Program.Boot();
            Program.Wait(3f);
        }

        /// <summary>
        /// The second three-second wait covers the gameplay scene load after Start, which the start
        /// test checks at 0.5 plus 2.5 seconds.
        /// </summary>
        internal static void StartGame()
        {
            BootToMenu();
            Program.Click("Start");
            Program.Wait(3f);
        }

        /// <summary>
        /// Single throws when no component of type T, or more than one, has this game object name,
        /// so each lookup also asserts that the name is unique.
        /// </summary>
        internal static T Find<T>(string name) where T : Component
        {
            return Object.FindObjectsOfType<T>().Single(c => c.gameObject.name == name);
        }

        private string Screen()
        {
            return Program.Screen(_log);
        }

        [Fact]
        public void BootShowsTheOverlayLoadsTheMenuThenHidesTheOverlay()
        {
            // One second into the boot the overlay is still fading: alpha must lie between 0.5 and
            // 0.99, and the menu views are not yet listed.
            Program.Boot();
            Program.Wait(1f);
            Assert.Contains("views: LoadingUIView, DevUIView", Screen());
            Assert.InRange(Find<CanvasGroup>("Loading").alpha, 0.5f, 0.99f);

            // By three seconds the level selection scene sits beside Boot, the menu views have
            // replaced LoadingUIView and the head camera service exists.
            Program.Wait(2f);
            var screen = Screen();
            Assert.Contains("scenes: Boot, LevelSelectionScene", screen);
            Assert.Contains("views: DevUIView, TargetUIView, IndicatorsUIView, MainMenuUIView", screen);
            Assert.NotNull(Object.FindObjectOfType<HeadCameraService>());
        }

        [Fact]
        public void MenuPanelsCrossFadeAndEscapeGoesBackOrAsksToQuit()
        {
            BootToMenu();
            Program.Click("Tutorial");
            // The 1.1 second wait lets the cross-fade finish, so the alphas can be compared with
            // exact 0 and 1; the hidden Buttons panel is also expected at y 10000.
            Program.Wait(1.1f);
            Assert.Equal(new[] { 0f, 1f }, new[] { Find<CanvasGroup>("Buttons").alpha, Find<CanvasGroup>("Tutorial").alpha });
            Assert.Equal(10000f, Find<CanvasGroup>("Buttons").transform.position.y);

            // On a sub-panel a short Escape goes back to the buttons instead of asking to quit.
            Program.Escape(0.1f);
            Program.Wait(1.1f);
            Assert.Equal(new[] { 1f, 0f }, new[] { Find<CanvasGroup>("Buttons").alpha, Find<CanvasGroup>("Tutorial").alpha });

            Program.Click("Credits");
            Program.Wait(1.1f);
            Program.Click("CreditsBack");
            Program.Wait(1.1f);
            Assert.Equal(new[] { 1f, 0f }, new[] { Find<CanvasGroup>("Buttons").alpha, Find<CanvasGroup>("Credits").alpha });
            // Going back from Credits with its own button raises no quit prompt; only the next
            // Escape on the buttons panel does.
            Assert.DoesNotContain("quit prompt", Screen());

            Program.Escape(0.1f);
            Assert.Contains("log: Oculus platform UI: quit prompt shown", Screen());
        }

        [Fact]
        public void StartLoadsTheGameWithThePlayerAndTheCameraAtItsSlot()
        {
            BootToMenu();
            Program.Click("Start");
            Program.Wait(0.5f);
            // Half a second after Start, before the load completes, the menu scene's audio is
            // already at zero volume.
            Assert.Equal(0f, Find<AudioSource>("LevelSelectionScene").volume);

            Program.Wait(2.5f);
            var screen = Screen();
            Assert.Contains("scenes: Boot, GamePlayScene", screen);
            Assert.Contains("TargetUIView", screen);
            Assert.Contains("buttons: Restart, GoToMenu, StartJump", screen);
            Assert.DoesNotContain("LoadingUIView", screen);
            // The camera height is compared to four decimal places, and the player must hang
            // directly under PlayerSlot.
            Assert.Equal(1.7f, Object.FindObjectOfType<HeadCameraService>().transform.position.y, 4);
            Assert.Same(Find<Transform>("PlayerSlot"), Object.FindObjectOfType<PlayerController>().transform.parent);
        }

        [Fact]
        public void RunShowsTheBalanceAndLandsAtTheDistanceOfTheResults()
        {
            StartGame();
            Program.Click("StartJump");
            Program.Wait(0.5f);
            var screen = Screen();
            Assert.Contains("balance: ", screen);
            Assert.Contains("KeepBalanceUIView", screen);
            Assert.DoesNotContain("StartJump", screen);
            var jumpSound = Find<AudioSource>("JumpSound");
            // The jump sound is silent at 0.5 s and playing by 1.1 s after StartJump, so it starts
            // in that window.
            Assert.False(jumpSound.isPlaying);
            Program.Wait(0.6f);
            Assert.True(jumpSound.isPlaying);

            // About 5.1 s after the click the run has landed. Distance text such as "102m" is
            // parsed by trimming the trailing m, giving 102, which must fall between 90 and 115.
            Program.Wait(4f);
            Assert.True(Find<AudioSource>("LandingSound").isPlaying);
            Assert.DoesNotContain("balance: ", Screen());
            var distance = float.Parse(Find<UnityEngine.UI.Text>("Distance").text.TrimEnd('m'));
            Assert.InRange(distance, 90f, 115f);
        }

        [Fact]
        public void ResultsRestartTheRunOrGoToTheMenu()
        {
            StartGame();
            Program.Click("StartJump");
            Program.Wait(6f);
            // The player is kept from before Restart so the test can check that Restart destroyed
            // it.
            var player = Object.FindObjectOfType<PlayerController>();

            Program.Click("Restart");
            Program.Wait(0.1f);
            Assert.Contains("buttons: Restart, GoToMenu, StartJump", Screen());
            // A destroyed Unity object only compares equal to null through UnityEngine.Object's
            // overloaded ==, which Assert.Null would not use.
            Assert.True(player == null);
            Program.Click("StartJump");
            Program.Wait(0.5f);
            Assert.Contains("balance: ", Screen());

            Program.Wait(5.5f);
            Program.Click("GoToMenu");
            Program.Wait(3f);
            Assert.Contains("scenes: Boot, LevelSelectionScene", Screen());
        }

        [Fact]
        public void EscapeInTheGameRestartsARunAndLeavesOtherwise()
        {
            StartGame();
            Program.Click("StartJump");
            Program.Wait(1f);
            // Escape during a run restarts it: the balance line goes and the StartJump button
            // comes back.
            Program.Escape(0.1f);
            var screen = Screen();
            Assert.DoesNotContain("balance: ", screen);
            Assert.Contains("StartJump", screen);

            // After the half-second press and the one-second press the game scene is still loaded,
            // and together they leave exactly one quit prompt line.
            Program.Escape(0.5f);
            Program.Escape(1f);
            Assert.Contains("scenes: Boot, GamePlayScene", screen = Screen());
            Assert.Single(screen.Split('\n'), line => line.Contains("quit prompt"));

            // A short Escape after the prompt leaves for the menu scene.
            Program.Escape(0.1f);
            Program.Wait(3f);
            Assert.Contains("scenes: Boot, LevelSelectionScene", Screen());
        }

        [Fact]
        public void WindMovesSmoothlyWithinItsRange()
        {
            // A fixed seed makes the random wind path the same on every run.
            UnityEngine.Random.InitState(7);
            StartGame();
            var wind = Object.FindObjectOfType<WindController>();
            float last = wind.WindDirection, lowest = last, highest = last;
            // Ten simulated seconds at 60 frames: each frame the direction stays in -1..1 and
            // moves by at most 0.06, and across the span it must cover more than 0.2.
            for (int frame = 0; frame < 600; frame++)
            {
                Program.Wait(1f / 60f);
                Assert.InRange(wind.WindDirection, -1f, 1f);
                Assert.InRange(wind.WindDirection - last, -0.06f, 0.06f);
                last = wind.WindDirection;
                lowest = Math.Min(lowest, last);
                highest = Math.Max(highest, last);
            }
            Assert.True(highest - lowest > 0.2f);
        }

        [Fact]
        public void RampForcesDriveShakeParticlesAndWindSound()
        {
            StartGame();
            Program.Click("StartJump");
            Program.Wait(0.1f);
            var player = Object.FindObjectOfType<PlayerController>();
            Assert.Equal(0.5f, player.ParticleForce);
            Assert.Equal(125f, Find<ParticleSystem>("SpeedParticles").startSpeed);
            var windSound = Find<AudioSource>("SpeedWind");
            Assert.True(windSound.isPlaying);
            Assert.Equal(0.5f, windSound.volume);
            // Mathf.DeltaAngle maps the 0..360 Euler z angle to -180..180, so a shake stored as
            // 359.5 reads as -0.5; the roll must be non-zero and at most 1.5 degrees.
            var roll = Mathf.DeltaAngle(0f, Find<Transform>("ShakeContainer").localEulerAngles.z);
            Assert.InRange(Math.Abs(roll), 0.0001f, 1.5f);
        }

        [Fact]
        public void HeadRollBecomesTiltOnlyWhileVRTracks()
        {
            BootToMenu();
            var headCamera = Object.FindObjectOfType<HeadCameraService>();
            // While VR tracks, a head roll of 30 degrees gives a tilt of -30. With VRSettings
            // disabled, a new roll of 10 leaves the tilt at its last value.
            Program.Tilt(30f);
            Program.Wait(0.1f);
            Assert.Equal(-30f, headCamera.Tilt, 3);

            UnityEngine.VR.VRSettings.enabled = false;
            Program.Tilt(10f);
            Program.Wait(0.1f);
            Assert.Equal(-30f, headCamera.Tilt, 3);
        }

        [Fact]
        public void ParallaxLayersFollowTheCameraAtTheirRates()
        {
            StartGame();
            Program.Click("StartJump");
            // With PlayerSlot at x 10 one frame before the check, Near must sit at x 2 and Far at
            // x 8, to three decimals.
            Find<Transform>("PlayerSlot").position = new Vector3(10f, 0f, 0f);
            Program.Wait(0.1f);
            Assert.Equal(2f, Find<ParalaxLayer>("Near").transform.position.x, 3);
            Assert.Equal(8f, Find<ParalaxLayer>("Far").transform.position.x, 3);
        }
    }
}
