// Stand-in for the Unity engine (UnityEngine.SceneManagement): a plain replacement; a scene's
// content is what the host registered under its name.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Additive
    }

    public class Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        public static int sceneCount => Host.Scenes.Count;

        public static Scene GetSceneAt(int index) => Host.Scenes[index];

        /// <summary>
        /// Builds the scene beside the loaded ones at the start of the next frame; what is created
        /// meanwhile belongs to it.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var build = Host.SceneContents[sceneName];
            var operation = new AsyncOperation();
            Host.Loads.Add(() =>
            {
                var scene = new Scene(sceneName);
                Host.Scenes.Add(scene);
                Host.Build(scene, build);
                operation.isDone = true;
            });
            return operation;
        }

        /// <summary>
        /// Destroys what the scene holds.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var scene = Host.Scenes.First(s => s.name == sceneName);
            Host.Scenes.Remove(scene);
            foreach (var root in Host.Components.OfType<Transform>().Where(t => t.parent == null && t.gameObject._scene == scene).ToArray())
                Object.DestroyImmediate(root.gameObject);
            return new AsyncOperation { isDone = true };
        }
    }
}
