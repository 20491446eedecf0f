// Stand-in for the Unity engine (UnityEngine.Events): a plain replacement that runs the game here.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase<TCall>
    {
        protected readonly List<TCall> _calls = new List<TCall>();

        public void AddListener(TCall call) => _calls.Add(call);

        public void RemoveAllListeners() => _calls.Clear();
    }

    /// <summary>
    /// Invoke calls the listeners there were when it began, so a listener may change the list.
    /// </summary>
    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke()
        {
            foreach (var call in _calls.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0)
        {
            foreach (var call in _calls.ToArray())
                call(arg0);
        }
    }
}
