/*
 * A SurrogateSelector that comes preloaded with surrogates for common Unity value types. Vector2,
 * Vector3, Vector4 and Quaternion get dedicated surrogates that copy fixed components; the other
 * types share one DefaultSurrogate that works through reflection.
 */
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.Rendering;


namespace SavegamePro.Surrogates
{
    /// <summary>
    /// A surrogate selector with the following surrogates:
    /// * UnityEngine.Vector2, Vector2Int (Surrogate)
    /// * UnityEngine.Vector3, Vector3Int (Surrogate)
    /// * UnityEngine.Vector4 (Surrogate)
    /// * UnityEngine.Quaternion (Surrogate)
    /// * UnityEngine.Color, Color32
    /// * UnityEngine.Matrix4x4
    /// * UnityEngine.Bounds
    /// * UnityEngine.BoundsInt
    /// * UnityEngine.BoneWeight, BoneWeight1
    /// </summary>
    public class UnitySurrogateSelector : SurrogateSelector
    {
        public UnitySurrogateSelector() : base()
        {
            // Every registration uses the All context, so it applies to any streaming context;
            // Savegame uses the same context when it adds or removes its own entries.
            var context = new StreamingContext(StreamingContextStates.All);

            // The shared surrogate is given this selector, so its property check consults the
            // registrations made here.
            var default_surr = new DefaultSurrogate(this);

            this.AddSurrogate(typeof(Vector2), context, new Vector2Surrogate());
            this.AddSurrogate(typeof(Vector3), context, new Vector3Surrogate());
            this.AddSurrogate(typeof(Vector4), context, new Vector4Surrogate());
            this.AddSurrogate(typeof(Quaternion), context, new QuaternionSurrogate());
            
            // These types are serialized through their public fields and settable properties
            // rather than through a fixed list of components.
            this.AddSurrogate(typeof(Vector2Int), context, default_surr);
            this.AddSurrogate(typeof(Vector3Int), context, default_surr);
            this.AddSurrogate(typeof(Color), context, default_surr);
            this.AddSurrogate(typeof(Color32), context, default_surr);
            this.AddSurrogate(typeof(Matrix4x4), context, default_surr);
            this.AddSurrogate(typeof(Bounds), context, default_surr);
            this.AddSurrogate(typeof(BoundsInt), context, default_surr);
            this.AddSurrogate(typeof(BoneWeight), context, default_surr);
            this.AddSurrogate(typeof(BoneWeight1), context, default_surr);
        }
    }
}
