using System;

namespace SimpleGameCore.Runtime.Extentions
{
    /// <summary>
    /// Invokes an action or event; nothing happens when it is null.
    /// </summary>
    public static class ActionExtentions
    {
        public static void SafeInvoke(this Action action)
        {
            if (action != null)
            {
                action();
            }
        }

        public static void SafeInvoke<T>(this Action<T> action, T value)
        {
            if (action != null)
            {
                action(value);
            }
        }
    }
}
