using System;

namespace SimpleGameCore.Runtime.Activation
{
    /// <summary>
    /// Names the Resources path of the prefab that UnityActivator instantiates for a component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ResourceAttribute : Attribute
    {
        public ResourceAttribute(string resourcePath)
        {
            ResourcePath = resourcePath;
        }

        public string ResourcePath { get; private set; }
    }
}
