using System;
using System.Collections;
using System.Collections.Generic;
using SimpleGameCore.Runtime.Activation;
using SimpleGameCore.Runtime.Application.Interfaces;
using UnityEngine;

namespace SimpleGameCore.Runtime.Application
{
    /// <summary>
    /// The running game: its services by type, its current state, and the preloader that carries
    /// the global coroutines and the state's frame updates.
    /// </summary>
    public static class GameApplication
    {
        private static readonly Dictionary<Type, IService> _services = new Dictionary<Type, IService>();
        private static IState _currentState;
        private static BasePreloader _preloader;

        /// <summary>
        /// A new preloader starts a new game: no service or state of an earlier one stays.
        /// </summary>
        internal static void Boot(BasePreloader preloader)
        {
            _preloader = preloader;
            _services.Clear();
            _currentState = null;
        }

        public static T InitializeService<T>() where T : IService
        {
            var service = UnityActivator.CreateInstance<T>();
            service.Initialize();
            _services[typeof(T)] = service;
            return service;
        }

        public static T GetService<T>() where T : IService
        {
            return (T)_services[typeof(T)];
        }

        /// <summary>
        /// Disposes the service, destroys its GameObject where it has one, and forgets it.
        /// </summary>
        public static void DisposeService<T>() where T : IService
        {
            IService service;
            if (!_services.TryGetValue(typeof(T), out service))
            {
                return;
            }

            _services.Remove(typeof(T));
            service.Dispose();

            var component = service as Component;
            if (component != null)
            {
                UnityEngine.Object.Destroy(component.gameObject);
            }
        }

        public static void SetState<T>() where T : IState, new()
        {
            if (_currentState != null)
            {
                _currentState.ExitState();
            }

            _currentState = new T();
            _currentState.EnterState();
        }

        /// <summary>
        /// Runs the coroutine on the preloader, so no view's lifetime ends it.
        /// </summary>
        public static Coroutine StartGlobalCoroutine(IEnumerator routine)
        {
            return _preloader.StartCoroutine(routine);
        }

        internal static void UpdateState(float deltaTime)
        {
            var state = _currentState as IUpdatableState;
            if (state != null)
            {
                state.UpdateState(deltaTime);
            }
        }
    }
}
