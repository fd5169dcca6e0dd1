/*
 * Keeps a single instance in the static field and destroys the object of any later copy. The map
 * clip is set to loop. Each fade first stops this behaviour's running coroutines, so a new fade
 * replaces one still in progress. Fade-in targets the stored musicVolume, or 0.8 if none is
 * stored.
 */
using UnityEngine;

// The music, played on this object's AudioSource and faded with AudioFade.
public class MusicSounds : MonoBehaviour
{
    public static MusicSounds instance;

    public AudioClip MapMusic;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void PlayMapMusic()
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = MapMusic;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void FadeOutMusic(float _duration)
    {
        StopAllCoroutines();
        StartCoroutine(AudioFade.StartFade(GetComponent<AudioSource>(), _duration, 0f));
    }

    public void FadeInMusic(float _duration)
    {
        StopAllCoroutines();
        StartCoroutine(AudioFade.StartFade(GetComponent<AudioSource>(), _duration, PlayerPrefs.GetFloat("musicVolume", .8f)));
    }
}
