using UnityEngine;
using UnityEngine.UI;

// The options screen of the menu: the volumes and the combat music, kept in PlayerPrefs by the VolumeChanger.
public class OptionsScreen : MonoBehaviour
{
    [Header("Volume")]
    public Slider MasterSlider;
    public Slider GameSoundSlider;
    public Slider MusicSlider;
    public Toggle CombatMusicToggle;
    public VolumeChanger Volume;

    void Awake()
    {
        MasterSlider.onValueChanged.AddListener(Volume.SetVolume);
        GameSoundSlider.onValueChanged.AddListener(Volume.SetGameVolume);
        MusicSlider.onValueChanged.AddListener(Volume.SetMusicVolume);
        CombatMusicToggle.onValueChanged.AddListener(delegate (bool _on) { Volume.SetCombatMusic(_on ? 1 : 0); });
    }

    public void Open()
    {
        GameSounds.instance.PlaySubButton();
        SetAudioSliders();
    }

    // The sliders and the toggle show what PlayerPrefs keeps
    public void SetAudioSliders()
    {
        MasterSlider.value = PlayerPrefs.GetFloat("masterVolume", .8f);
        GameSoundSlider.value = PlayerPrefs.GetFloat("gameSoundVolume", .8f);
        MusicSlider.value = PlayerPrefs.GetFloat("musicVolume", .8f);
        CombatMusicToggle.isOn = PlayerPrefs.GetInt("combatMusic", 1) == 1;
    }
}
