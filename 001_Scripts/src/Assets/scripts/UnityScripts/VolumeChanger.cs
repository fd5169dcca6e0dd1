/*
 * Applies volume settings and saves them through PlayerPrefs. Start reads the stored master,
 * game-sound and music volumes (default 0.8) and the combat-music flag (default 1) and passes them
 * to the setters, which write them back. The game-sound setter pushes its value to four sources
 * and the music setter to one, while the master volume is only stored. Every frame
 * MovementSounds.Audio is set to half the stored game-sound volume.
 */
using UnityEngine;

public class VolumeChanger : MonoBehaviour
{
    public AudioSource GameAudio;
    public AudioSource MusicAudio;
    public AudioSource MovementAudio;
    public AudioSource AmbientAudio;
    public AudioSource CombatAudio;
    // Use this for initialization
    void Start()
    {
        SetVolume(PlayerPrefs.GetFloat("masterVolume", .8f));
        SetGameVolume(PlayerPrefs.GetFloat("gameSoundVolume", .8f));
        SetMusicVolume(PlayerPrefs.GetFloat("musicVolume", .8f));
        SetCombatMusic(PlayerPrefs.GetInt("combatMusic", 1));
    }

    private void Update()
    {
        SpecificVolumeAdjustments();
    }

    public void SetCombatMusic(int setting)
    {
        PlayerPrefs.SetInt("combatMusic", setting);
    }


    public void SetVolume(float vol)
    {
        PlayerPrefs.SetFloat("masterVolume", vol);
    }

    public void SetGameVolume(float vol)
    {
        PlayerPrefs.SetFloat("gameSoundVolume", vol);
        GameAudio.volume = PlayerPrefs.GetFloat("gameSoundVolume");
        AmbientAudio.volume = PlayerPrefs.GetFloat("gameSoundVolume");
        MovementAudio.volume = PlayerPrefs.GetFloat("gameSoundVolume");
        CombatAudio.volume = PlayerPrefs.GetFloat("gameSoundVolume");
    }
    public void SetMusicVolume(float vol)
    {
        PlayerPrefs.SetFloat("musicVolume", vol);
        MusicAudio.volume = PlayerPrefs.GetFloat("musicVolume");
    }

    public void SpecificVolumeAdjustments()
    {
        // At the default 0.8 this sets 0.4, replacing any other value on every frame.
        MovementSounds.Audio.volume = PlayerPrefs.GetFloat("gameSoundVolume") / 2;
    }
}
