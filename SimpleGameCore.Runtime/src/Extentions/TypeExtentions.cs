using System;

namespace SimpleGameCore.Runtime.Extentions
{
    public static class TypeExtentions
    {
        /// <summary>
        /// The type's attribute of type T, inherited ones included; null where it has none.
        /// </summary>
        public static T GetCustomAttribute<T>(this Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T));
        }
    }
}
