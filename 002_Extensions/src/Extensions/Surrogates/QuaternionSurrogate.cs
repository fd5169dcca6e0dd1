/*
 * A serialization surrogate that stores a Quaternion as its four float components x, y, z and w,
 * and rebuilds a Quaternion from them.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace SavegamePro.Surrogates
{
    /// <summary>
    /// Serialize Unitys (non serializable) Quaternion class example implementation based on Unitys Vector3Surrogate.
    /// </summary>
    /// <see cref="http://answers.unity.com/comments/1051490/view.html"/>
    public class QuaternionSurrogate : ISerializationSurrogate
    {
        /// <summary>
        /// The unboxing cast throws InvalidCastException unless obj is a Quaternion.
        /// </summary>
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            Quaternion q = (Quaternion) obj;
            info.AddValue("x", q.x);
            info.AddValue("y", q.y);
            info.AddValue("z", q.z);
            info.AddValue("w", q.w);
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context,
            ISurrogateSelector selector)
        {
            // The formatter's obj is ignored; the new struct returned here becomes the value.
            // GetValue throws if any of the four names is missing.
            return new Quaternion()
            {
                x = (float) info.GetValue("x", typeof(float)),
                y = (float) info.GetValue("y", typeof(float)),
                z = (float) info.GetValue("z", typeof(float)),
                w = (float) info.GetValue("w", typeof(float))
            };
        }
    }
}
