/*
 * Drives the game from the console. Boot registers the assets, turns VR on and adds a Preloader.
 * Execute then runs each typed line, either advancing frames through Host or invoking a VRButton.
 * Debug.Log output collects in a StringWriter, and Screen prints it along with the scenes, views,
 * texts, alphas, sliders and buttons found at that moment. Screen then clears the log, so each log
 * line appears once.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Assets.GameLogic;
using Assets.VRUtils.VRUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.VR;
using Object = UnityEngine.Object;

namespace Play
{
    /// <summary>
    /// Does the Unity player's part: boots the Preloader in a boot scene with a headset present,
    /// runs frames at 60 a simulated second, and plays the typed commands, printing the screen
    /// after each.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// One frame is 1/60 s; Wait turns seconds into a whole number of these.
        /// </summary>
        private const float FrameTime = 1f / 60f;

        public static void Main()
        {
            // With the invariant culture, every "0.00" format on the screen prints a dot, whatever
            // the machine's locale.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Console.Out must be kept before SetOut; read after it, the screen would write into
            // the log itself.
            var screen = Console.Out;
            var log = new StringWriter();
            // Debug.Log writes to standard output; the screen shows what it wrote.
            Console.SetOut(log);
            Boot();
            screen.Write(Screen(log));
            for (string line; (line = Console.ReadLine()) != null;)
            {
                screen.WriteLine("> " + line);
                // Execute returns null when a command ran, which prints the screen. An error
                // message is printed instead, and the log then waits for the next screen.
                screen.Write(Execute(line) ?? Screen(log));
            }
        }

        public static void Boot()
        {
            // The world must exist before resources are registered. VRSettings.enabled is set
            // before the Preloader is added.
            Host.StartWorld("Boot");
            PlaceholderAssets.Register();
            VRSettings.enabled = true;
            new GameObject("Preloader").AddComponent<Preloader>();
        }

        /// <summary>
        /// Runs one command; what it cannot do it says, and changes nothing.
        /// </summary>
        public static string Execute(string line)
        {
            // RemoveEmptyEntries lets extra spaces through, so "wait   2" still has two words.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float number = 0f;
            bool isNumber = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            // Only two-word lines reach a case. "wait 1.5" runs, "wait -1" and "wait x" fall
            // through to the message, "tilt -10" is accepted, and click takes any word.
            switch (words.Length == 2 ? words[0] : "")
            {
                case "wait" when isNumber && number >= 0f:
                    Wait(number);
                    return null;
                case "escape" when isNumber && number >= 0f:
                    Escape(number);
                    return null;
                case "tilt" when isNumber:
                    Tilt(number);
                    return null;
                case "click":
                    return Click(words[1]) ? null : "no active button " + words[1] + "\n";
            }
            return "cannot do \"" + line + "\": the commands are wait SECONDS, click BUTTON, tilt DEGREES, escape SECONDS\n";
        }

        public static void Wait(float seconds)
        {
            // 0.5 s gives 30 frames; 0.004 s rounds to 0, so no frame runs.
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
            {
                Host.RunFrame(FrameTime);
            }
        }

        /// <summary>
        /// Holds Escape for that long, then releases it.
        /// </summary>
        public static void Escape(float seconds)
        {
            Host.SetKey(KeyCode.Escape, true);
            Wait(seconds);
            Host.SetKey(KeyCode.Escape, false);
            // The extra frame lets the release be seen. With 0 s, no frame runs while the key is
            // held.
            Host.RunFrame(FrameTime);
        }

        /// <summary>
        /// Rolls the head by that many degrees.
        /// </summary>
        public static void Tilt(float degrees)
        {
            // A roll about the z axis. No frame runs, so the game sees it on the next wait.
            Host.SetHeadRotation(Quaternion.Euler(0f, 0f, degrees));
        }

        /// <summary>
        /// The VR pointer clicks the active button of that name.
        /// </summary>
        public static bool Click(string button)
        {
            // Takes the first button found with that name. The click runs its listeners at once,
            // without a frame.
            var target = Object.FindObjectsOfType<VRButton>().FirstOrDefault(b => b.gameObject.name == button);
            if (target == null)
            {
                return false;
            }
            target.OnVrClick.Invoke();
            return true;
        }

        public static string Screen(StringWriter log)
        {
            var screen = new StringBuilder();
            screen.AppendLine($"== {Time.time:0.00} s");
            screen.AppendLine("scenes: " + string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)));
            screen.AppendLine("views: " + string.Join(", ", Object.FindObjectsOfType<MonoBehaviour>().Select(b => b.GetType().Name).Where(n => n.EndsWith("View"))));
            screen.AppendLine("texts: " + string.Join(", ", Object.FindObjectsOfType<Text>().Select(t => $"{t.gameObject.name} \"{t.text}\"")));
            screen.AppendLine("alpha: " + string.Join(", ", Object.FindObjectsOfType<CanvasGroup>().Select(g => $"{g.gameObject.name} {g.alpha:0.00}")));
            foreach (var slider in Object.FindObjectsOfType<Slider>())
            {
                screen.AppendLine($"balance: {slider.value:0.00}");
            }
            screen.AppendLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<VRButton>().Select(b => b.gameObject.name)));
            foreach (var line in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                screen.AppendLine("log: " + line);
            }
            // Clearing here means each log line is printed on one screen only.
            log.GetStringBuilder().Clear();
            return screen.ToString();
        }
    }
}
