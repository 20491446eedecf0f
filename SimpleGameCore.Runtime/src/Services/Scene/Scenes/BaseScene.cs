using UnityEngine;

namespace SimpleGameCore.Runtime.Services.Scene.Scenes
{
    /// <summary>
    /// The root component of a scene that SceneService loads and finds.
    /// </summary>
    public abstract class BaseScene : MonoBehaviour
    {
    }
}
