/*
 * A serialization surrogate that stores a Vector2 as two float entries named x and y and builds a
 * new Vector2 from them.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace SavegamePro.Surrogates
{
    /// <summary>
    /// Serialize Unitys (non serializable) Vector2 class example implementation based on Unitys Vector3Surrogate.
    /// </summary>
    /// <see cref="http://answers.unity.com/comments/1051490/view.html"/>
    public class Vector2Surrogate : ISerializationSurrogate
    {
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            // The cast throws unless obj is a boxed Vector2.
            Vector2 vector2 = (Vector2) obj;
            info.AddValue("x", vector2.x);
            info.AddValue("y", vector2.y);
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context,
            ISurrogateSelector selector)
        {
            // A new struct is returned in place of the formatter's obj; GetValue throws
            // SerializationException if "x" or "y" is missing.
            return new Vector2()
            {
                x = (float) info.GetValue("x", typeof(float)),
                y = (float) info.GetValue("y", typeof(float)),
            };
        }
    }
}
