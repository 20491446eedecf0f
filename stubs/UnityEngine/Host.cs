// Stand-in for the Unity engine: the host's side, what the Unity player does and game code never
// calls. One world of scenes and objects, stepped frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.VR;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Scene> Scenes = new List<Scene>();
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Object> Doomed = new List<Object>();
        internal static readonly List<Action> Loads = new List<Action>();
        internal static readonly Dictionary<string, Action> SceneContents = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Func<Object>> ResourceContents = new Dictionary<string, Func<Object>>();
        internal static readonly Dictionary<string, Object> LoadedResources = new Dictionary<string, Object>();
        private static readonly List<MonoBehaviour> Pending = new List<MonoBehaviour>();
        private static int _building;

        internal static int World, Frame;
        internal static double Now;

        /// <summary>
        /// Where new objects go: the active scene, a scene being loaded, or null for an asset.
        /// </summary>
        internal static Scene Target;

        internal static Scene Persistent;

        /// <summary>
        /// Starts a fresh world holding one empty, active scene; every object of the last world
        /// now equals null, and nothing registered stays.
        /// </summary>
        public static void StartWorld(string sceneName)
        {
            World++;
            Scenes.Clear();
            Components.Clear();
            Coroutines.Clear();
            Doomed.Clear();
            Loads.Clear();
            Pending.Clear();
            SceneContents.Clear();
            ResourceContents.Clear();
            LoadedResources.Clear();
            Input.Pressed.Clear();
            Input.Released.Clear();
            InputTracking.Head = Quaternion.identity;
            VRSettings.enabled = false;
            Now = 0;
            Time.deltaTime = 0f;
            Persistent = new Scene("DontDestroyOnLoad");
            Target = new Scene(sceneName);
            Scenes.Add(Target);
        }

        public static void RegisterScene(string name, Action build) => SceneContents[name] = build;

        public static void RegisterResource(string path, Func<Object> build) => ResourceContents[path] = build;

        public static void SetKey(KeyCode key, bool held) => (held ? Input.Pressed : Input.Released).Add(key);

        public static void SetHeadRotation(Quaternion rotation) => InputTracking.Head = rotation;

        /// <summary>
        /// One frame: scene loads, Start, Update, coroutines, animations, LateUpdate, then the
        /// objects destroyed during the frame go.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Frame++;
            Now += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (var load in Loads.ToArray())
            {
                Loads.Remove(load);
                load();
            }
            var behaviours = Components.OfType<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours)
                if (behaviour._enabled && !behaviour._started)
                {
                    behaviour._started = true;
                    if (behaviour.Send("Start") is IEnumerator routine)
                        behaviour.StartCoroutine(routine);
                }
            Send(behaviours, "Update");
            foreach (var coroutine in Coroutines.ToArray())
                if (coroutine.Ready)
                    coroutine.Step();
            Coroutines.RemoveAll(c => c.Done);
            foreach (var animation in Components.OfType<Animation>().ToArray())
                if (animation.gameObject.scene != null && animation.gameObject.activeInHierarchy)
                    animation.Advance(deltaTime);
            Send(behaviours, "LateUpdate");
            while (Doomed.Count > 0)
            {
                var doomed = Doomed[0];
                Doomed.RemoveAt(0);
                Object.DestroyImmediate(doomed);
            }
            Input.Pressed.Clear();
            Input.Released.Clear();
        }

        private static void Send(MonoBehaviour[] behaviours, string message)
        {
            foreach (var behaviour in behaviours)
                if (behaviour._enabled && behaviour._started)
                    behaviour.Send(message);
        }

        /// <summary>
        /// Builds objects into the scene (null: an asset), holding back their Awake and OnEnable
        /// until all of them are built and wired.
        /// </summary>
        internal static void Build(Scene scene, Action build)
        {
            var target = Target;
            Target = scene;
            _building++;
            try
            {
                build();
            }
            finally
            {
                Target = target;
                _building--;
            }
            if (_building > 0)
                return;
            var pending = Pending.ToArray();
            Pending.Clear();
            foreach (var behaviour in pending)
                behaviour.Refresh();
        }

        internal static void Awaken(MonoBehaviour behaviour)
        {
            if (_building > 0)
                Pending.Add(behaviour);
            else
                behaviour.Refresh();
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var coroutine in Coroutines)
                if (ReferenceEquals(coroutine.Owner, owner))
                    coroutine.Done = true;
        }
    }
}
