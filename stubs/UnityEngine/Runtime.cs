// Stand-in for the Unity engine (time, input, log, resources, attributes): a plain replacement
// that runs the game here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.Now;
        public static float unscaledTime => (float)Host.Now;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// A key is down or up for the one frame after the host presses or releases it.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>(), Released = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => Pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Released.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>
        /// The asset the host registered under the path, built once a world; null where there is
        /// none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!Host.LoadedResources.TryGetValue(path, out var asset) && Host.ResourceContents.TryGetValue(path, out var build))
                Host.Build(null, () => Host.LoadedResources[path] = asset = build());
            return asset as T;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    /// <summary>
    /// Puts the method in the component's menu in the editor, which runs it from there.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
