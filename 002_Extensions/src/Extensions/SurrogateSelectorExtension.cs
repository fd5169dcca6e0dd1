/*
 * Adds a selector check for properties: the property must be writable and its type must pass
 * HasSurrogate or be marked serializable.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace SavegamePro.Extensions
{
    public static partial class SurrogateSelectorExtensions
    {
        public static bool CanSerialize(this ISurrogateSelector selector, PropertyInfo propertyInfo)
        {
            return propertyInfo.CanWrite && (selector.HasSurrogate(propertyInfo.PropertyType) ||
                                             propertyInfo.PropertyType.IsSerializable);
        }
    }
}
