/*
 * Coroutine, run through StartCoroutine, that lerps an AudioSource's volume from its current level
 * to a target over a duration; a zero duration leaves volume unchanged.
 */
using System.Collections;
using UnityEngine;

public static class AudioFade
{

    public static IEnumerator StartFade(AudioSource audioSource, float duration, float targetVolume)
    {
        float currentTime = 0;
        float start = audioSource.volume;

        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
            yield return null;
        }
        yield break;
    }
}
