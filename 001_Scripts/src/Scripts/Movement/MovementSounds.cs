/*
 * Loops one Movement clip while the party travels, through a static AudioSource taken in Awake.
 */
using UnityEngine;

// The looping sound of the moving party: 1 on foot, 2 mounted, 3 land sail.
public class MovementSounds : MonoBehaviour
{
    public static MovementSounds instance;
    public static AudioSource Audio;

    public AudioClip[] Movement = new AudioClip[4];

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
        // Runs even on a duplicate being destroyed, reading the surviving instance's AudioSource.
        Audio = instance.GetComponent<AudioSource>();
    }

    public void PlayMovement(int _number)
    {
        Audio.clip = Movement[_number];
        Audio.loop = true;
        Audio.Play();
    }

    public void StopMovement()
    {
        Audio.Stop();
    }
}
