// Stand-in for the Unity engine (UnityEngine.Object): a plain replacement that runs the game here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object, or one from an earlier world, equals null.
    /// </summary>
    public class Object
    {
        private readonly int _world = Host.World;
        internal bool _destroyed;

        public string name { get; set; }

        internal bool IsAlive => !_destroyed && _world == Host.World;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.IsAlive, bNull = b is null || !b.IsAlive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies a GameObject, or a component's GameObject, with its children and components into
        /// the active scene. Serialized fields are copied; references into the copied hierarchy
        /// point to the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            Host.Build(Host.Target, () =>
            {
                Clone(source, null, copies);
                foreach (var pair in copies)
                    if (pair.Key is Component)
                        CopyFields(pair.Key, pair.Value, copies);
            });
            copies[source].name = source.name + "(Clone)";
            return (T)copies[original];
        }

        private static void Clone(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name) { isStatic = source.isStatic, _activeSelf = source.activeSelf };
            copy.transform.SetParent(parent, false);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (var component in source._components)
                if (!(component is Transform))
                    copies[component] = copy.AddComponent(component.GetType());
            foreach (var child in source.transform._children)
                Clone(child.gameObject, copy.transform, copies);
        }

        /// <summary>
        /// The fields Unity serializes: public or [SerializeField], not readonly, of a
        /// serializable type.
        /// </summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly && !field.IsNotSerialized
                        && !typeof(Delegate).IsAssignableFrom(field.FieldType)
                        && (field.FieldType.IsSerializable || typeof(Object).IsAssignableFrom(field.FieldType)))
                        yield return field;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> copies)
        {
            foreach (var field in SerializedFields(from.GetType()))
                field.SetValue(to, CopyValue(field.GetValue(from), copies));
        }

        private static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object reference)
                return copies.TryGetValue(reference, out var copy) ? copy : reference;
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            var result = Activator.CreateInstance(value.GetType(), true);
            if (value is IList list)
                foreach (var item in list)
                    ((IList)result).Add(CopyValue(item, copies));
            else
                CopyFields(value, result, copies);
            return result;
        }

        /// <summary>
        /// Destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Host.Doomed.Add(obj);

        /// <summary>
        /// Destroys the object now; a GameObject takes its children and components with it.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject gameObject)
            {
                gameObject.transform._parent?._children.Remove(gameObject.transform);
                foreach (var child in gameObject.transform._children.ToArray())
                    DestroyImmediate(child.gameObject);
                foreach (var component in gameObject._components.ToArray())
                    DestroyImmediate(component);
            }
            else if (obj is Component component)
            {
                (component as MonoBehaviour)?.Die();
                component.gameObject._components.Remove(component);
                Host.Components.Remove(component);
            }
            obj._destroyed = true;
        }

        /// <summary>
        /// The active objects of type T in the loaded scenes.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var component in Host.Components)
                if (component is T match && component.gameObject.scene != null && component.gameObject.activeInHierarchy)
                    found.Add(match);
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            var found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Moves a root object into the scene that no scene change unloads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject)._scene = Host.Persistent;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }
}
