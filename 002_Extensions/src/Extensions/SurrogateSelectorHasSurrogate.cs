using System;
using System.Runtime.Serialization;

namespace SavegamePro.Extensions
{
    public static partial class SurrogateSelectorExtensions
    {
        /// <summary>
        /// True when the selector (or a selector chained to it) holds a surrogate for the type.
        /// </summary>
        public static bool HasSurrogate(this ISurrogateSelector selector, Type type)
        {
            ISurrogateSelector found;
            return selector.GetSurrogate(type, new StreamingContext(StreamingContextStates.All), out found) != null;
        }
    }
}
