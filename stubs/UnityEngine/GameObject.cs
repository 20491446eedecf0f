// Stand-in for the Unity engine (GameObject, components, messages, coroutines): a plain
// replacement that runs the game here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Scene _scene;
        internal bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            _scene = Host.Target;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public bool isStatic { get; set; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform._parent == null || transform._parent.gameObject.activeInHierarchy);

        /// <summary>
        /// The scene of the root; null for a prefab or other asset.
        /// </summary>
        internal Scene scene => transform._parent == null ? _scene : transform._parent.gameObject.scene;

        public void SetActive(bool value)
        {
            _activeSelf = value;
            Refresh();
        }

        /// <summary>
        /// Sends Awake, OnEnable and OnDisable where this hierarchy's activation has changed.
        /// </summary>
        internal void Refresh()
        {
            foreach (var behaviour in GetComponentsInChildren<MonoBehaviour>(true))
                Host.Awaken(behaviour);
        }

        /// <summary>
        /// Adds the component; null serialized lists, events and [Serializable] classes get new
        /// empty values, as Unity's serializer gives them.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            _components.Add(component);
            Host.Components.Add(component);
            foreach (var field in SerializedFields(componentType))
                if (field.GetValue(component) == null && !field.FieldType.IsArray && field.FieldType != typeof(string)
                    && !typeof(Object).IsAssignableFrom(field.FieldType))
                    field.SetValue(component, Activator.CreateInstance(field.FieldType, true));
            if (component is MonoBehaviour behaviour)
                Host.Awaken(behaviour);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => _components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (var component in _components)
                if (component is T match)
                    found.Add(match);
            foreach (var child in transform._children)
                child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// Calls the method of that name on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in _components.ToArray())
                (behaviour as MonoBehaviour)?.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// Receives the engine's messages, found by name, private ones too: Awake, OnEnable, Start,
    /// Update, LateUpdate, OnDisable, OnDestroy.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool _awake, _enabled, _started;

        /// <summary>
        /// Runs the first step now and the rest once a frame, after Update.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Host.Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal object Send(string message, object value = null)
        {
            if (!Messages.TryGetValue((GetType(), message), out var method))
            {
                for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        m => m.Name == message && m.GetParameters().Length <= 1);
                Messages[(GetType(), message)] = method;
            }
            if (method == null)
                return null;
            var parameters = method.GetParameters();
            // An int reaches an enum parameter as that enum, as animation events pass it.
            var arguments = parameters.Length == 0 ? null
                : new[] { value is int number && parameters[0].ParameterType.IsEnum ? Enum.ToObject(parameters[0].ParameterType, number) : value };
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>
        /// Brings the messages up to date with the object's activation: Awake once, then OnEnable
        /// or OnDisable; deactivation ends the coroutines.
        /// </summary>
        internal void Refresh()
        {
            bool active = IsAlive && gameObject.scene != null && gameObject.activeInHierarchy;
            if (!active)
                Host.StopCoroutines(this);
            if (active && !_awake)
            {
                _awake = true;
                Send("Awake");
            }
            if (active != _enabled)
            {
                _enabled = active;
                Send(active ? "OnEnable" : "OnDisable");
            }
        }

        internal void Die()
        {
            Host.StopCoroutines(this);
            if (_enabled)
            {
                _enabled = false;
                Send("OnDisable");
            }
            if (_awake)
                Send("OnDestroy");
        }
    }

    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> _routines = new Stack<IEnumerator>();
        private readonly int _frame = Host.Frame;
        private Func<bool> _wait;
        internal readonly MonoBehaviour Owner;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            _routines.Push(routine);
        }

        internal bool Ready => !Done && _frame != Host.Frame && (_wait == null || _wait());

        /// <summary>
        /// Runs to the next yield: null or a number waits a frame; a nested IEnumerator runs first;
        /// WaitForSeconds, a Coroutine or an AsyncOperation waits for its end.
        /// </summary>
        internal void Step()
        {
            _wait = null;
            while (_routines.Count > 0 && !Done)
            {
                var routine = _routines.Peek();
                if (!routine.MoveNext())
                {
                    _routines.Pop();
                    continue;
                }
                switch (routine.Current)
                {
                    case IEnumerator nested:
                        _routines.Push(nested);
                        continue;
                    case WaitForSeconds delay:
                        double until = Host.Now + delay.Seconds;
                        _wait = () => Host.Now >= until;
                        return;
                    case Coroutine other:
                        _wait = () => other.Done;
                        return;
                    case AsyncOperation operation:
                        _wait = () => operation.isDone;
                        return;
                    default:
                        return;
                }
            }
            Done = true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
