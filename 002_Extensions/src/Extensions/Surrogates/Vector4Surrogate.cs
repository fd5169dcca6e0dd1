/*
 * Lets .NET serialization store a Vector4 as four named floats (x, y, z, w) and rebuild it from
 * them. The names written and read must match.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace SavegamePro.Surrogates
{
    /// <summary>
    /// Serialize Unitys (non serializable) Vector4 class.
    /// </summary>
    /// <see cref="http://answers.unity.com/comments/1051490/view.html"/>
    public class Vector4Surrogate : ISerializationSurrogate
    {
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            Vector4 vector4 = (Vector4) obj;
            info.AddValue("x", vector4.x);
            info.AddValue("y", vector4.y);
            info.AddValue("z", vector4.z);
            // Values are read back by name, so the order of these AddValue calls does not matter.
            info.AddValue("w", vector4.w);
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context,
            ISurrogateSelector selector)
        {
            // The incoming obj is ignored; the new boxed Vector4 returned here replaces it in the
            // deserialized graph.
            return new Vector4()
            {
                x = (float) info.GetValue("x", typeof(float)),
                y = (float) info.GetValue("y", typeof(float)),
                z = (float) info.GetValue("z", typeof(float)),
                w = (float) info.GetValue("w", typeof(float))
            };
        }
    }
}
