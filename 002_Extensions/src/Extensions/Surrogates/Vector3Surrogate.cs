/*
 * Lets .NET serialization store a Vector3 as three named floats and rebuild it from them. The
 * names written in GetObjectData must match those read in SetObjectData.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace SavegamePro.Surrogates
{
    /// <summary>
    /// Serialize Unitys (non serializable) Vector3 class.
    /// </summary>
    /// <see cref="http://answers.unity.com/comments/1051490/view.html"/>
    public class Vector3Surrogate : ISerializationSurrogate
    {
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            Vector3 vector3 = (Vector3) obj;
            info.AddValue("x", vector3.x);
            info.AddValue("y", vector3.y);
            info.AddValue("z", vector3.z);
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context,
            ISurrogateSelector selector)
        {
            // The incoming obj is ignored; the new boxed Vector3 returned here is what the
            // formatter keeps.
            return new Vector3()
            {
                x = (float) info.GetValue("x", typeof(float)),
                y = (float) info.GetValue("y", typeof(float)),
                z = (float) info.GetValue("z", typeof(float))
            };
        }
    }
}
