/*
 * Creates an instance of a given type: Component subclasses get a new GameObject, cloned from a
 * Resources prefab when the type has ResourceAttribute, and other types are built through
 * reflection.
 */
using System;
using UnityEngine;
using SimpleGameCore.Runtime.Extentions;

namespace SimpleGameCore.Runtime.Activation
{
    public static class UnityActivator
    {
        public static object CreateInstance(Type type, params object[] ctorArgs)
        {
            // Components can't be constructed directly, so they are attached to a GameObject, and
            // ctorArgs is ignored on this path.
            if (type.IsSubclassOf(typeof(Component)))
            {
                ResourceAttribute resourceAttr = type.GetCustomAttribute<ResourceAttribute>();

                if (resourceAttr is not null)
                {
                    // Clones the loaded prefab and returns the requested component from the
                    // clone's root object, or null if that root lacks it.
                    GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>(resourceAttr.ResourcePath));
                    return obj.GetComponent(type);
                }
                else
                    return new GameObject(type.Name).AddComponent(type);
            }
            else
                return System.Activator.CreateInstance(type, ctorArgs);
        }

        public static TObject CreateInstance<TObject>(params object[] ctorArgs)
        {
            return (TObject)CreateInstance(typeof(TObject), ctorArgs);
        }
    }
}
