/*
 * Reflection helpers that decide which fields and properties may be captured, backed by a short
 * list of Unity types treated as never serializable.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace SavegamePro.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Any type assignable to an entry here is rejected, so every UnityEngine.Object subclass
        /// counts as not serializable, Texture2D included.
        /// </summary>
        private static Type[] _nonSerializableTypes =
        {
            typeof(UnityEngine.Texture2D),
            typeof(UnityEngine.Object),
        };

        /// <summary>
        /// Called in static form below, because the member form FieldType.IsSerializable binds to
        /// the built-in Type property instead: instance members take precedence over extension
        /// methods.
        /// </summary>
        public static bool IsSerializable(this Type type)
        {
            foreach (var matchingType in _nonSerializableTypes)
            {
                if (matchingType.IsAssignableFrom(type))
                    return false;
            }

            return true;
        }

        public static bool CanBeSerialized(this FieldInfo fieldInfo)
        {
            // This is the built-in runtime flag, not the list check above.
            return fieldInfo.IsPublic && fieldInfo.FieldType.IsSerializable;
        }

        public static bool CanBeSerialized(this PropertyInfo propInfo, ISurrogateSelector selector)
        {
            if (!IsSerializable(propInfo.PropertyType))
                return false;

            // The selector's CanSerialize lets a registered surrogate admit types the runtime does
            // not mark serializable.
            return propInfo.CanWrite && propInfo.GetGetMethod() != null && propInfo.GetGetMethod().IsPublic &&
                   propInfo.GetIndexParameters().Length == 0 &&
                   selector.CanSerialize(propInfo);
        }

        public static bool CanBeSerialized(this PropertyInfo propInfo)
        {
            return propInfo.CanWrite && propInfo.GetGetMethod() != null && propInfo.GetGetMethod().IsPublic &&
                   propInfo.GetIndexParameters().Length == 0 &&
                   IsSerializable(propInfo.PropertyType);
        }
    }
}
