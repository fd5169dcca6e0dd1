// Stand-in for Unity's sprites, renderers, animation and audio: not Unity. Sprites and clips are blank
// placeholders; an AudioSource records what it plays; an Animation records the clip it was told to play.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder for art.</summary>
    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A blank placeholder for a sound.</summary>
    public class AudioClip : Object
    {
        public float length = 1f;
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class Canvas : Behaviour { }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        /// <summary>Every clip this source was told to play, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        bool playing;
        float startedAt;

        public bool isPlaying => playing && (loop || Time.time < startedAt + (clip != null ? clip.length : 0f));
        public void Play()
        {
            played.Add(clip);
            playing = true;
            startedAt = Time.time;
        }
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }
}
