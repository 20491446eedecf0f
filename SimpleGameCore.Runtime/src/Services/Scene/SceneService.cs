/*
 * Loads the Unity scene named in T's SceneAttribute as a coroutine on the preloader. It then waits
 * WaitAfterLoadScene seconds and hands onLoaded the first T found among loaded objects. Initialize
 * and Dispose only set their flags.
 */
using System;
using System.Collections;
using SimpleGameCore.Runtime.Application;
using SimpleGameCore.Runtime.Application.Interfaces;
using SimpleGameCore.Runtime.Extentions;
using SimpleGameCore.Runtime.Services.Scene.Scenes;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SimpleGameCore.Runtime.Services.Scene
{
    /// <summary>
    /// Loads and unloads the scenes named by each BaseScene's SceneAttribute.
    /// </summary>
    public class SceneService : IService
    {
        /// <summary>
        /// Seconds to wait after a scene has loaded before its callback runs.
        /// </summary>
        public float WaitAfterLoadScene { get; set; }

        public bool IsInitialized { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Initialize()
        {
            IsInitialized = true;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        public void LoadScene<T>(Action<T> onLoaded) where T : BaseScene
        {
            // Returns at once. It needs GameApplication.Boot to have stored a preloader to run the
            // coroutine on.
            GameApplication.StartGlobalCoroutine(AsyncLoadScene(onLoaded));
        }

        private IEnumerator AsyncLoadScene<T>(Action<T> onLoaded) where T : BaseScene
        {
            // A T without SceneAttribute yields null here, and reading SceneName then throws
            // inside the coroutine.
            var sceneAttribute = typeof(T).GetCustomAttribute<SceneAttribute>();
            yield return SceneManager.LoadSceneAsync(sceneAttribute.SceneName, sceneAttribute.LoadSceneMode);
            // WaitAfterLoadScene is 0 unless set, which still yields once.
            yield return new WaitForSeconds(WaitAfterLoadScene);
            // GetScene can return null when no T is loaded. A null onLoaded is skipped by
            // SafeInvoke.
            onLoaded.SafeInvoke(GetScene<T>());
        }

        public T GetScene<T>() where T : BaseScene
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        public void UnloadScene<T>() where T : BaseScene
        {
            // The unload is started but not awaited.
            SceneManager.UnloadSceneAsync(typeof(T).GetCustomAttribute<SceneAttribute>().SceneName);
        }
    }
}
