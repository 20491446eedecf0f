using System;
using UnityEngine.SceneManagement;

namespace SimpleGameCore.Runtime.Services.Scene
{
    /// <summary>
    /// Names the Unity scene that holds this BaseScene, and how SceneService loads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SceneAttribute : Attribute
    {
        public SceneAttribute(string sceneName, LoadSceneMode loadSceneMode)
        {
            SceneName = sceneName;
            LoadSceneMode = loadSceneMode;
        }

        public string SceneName { get; private set; }

        public LoadSceneMode LoadSceneMode { get; private set; }
    }
}
