/*
 * Offers one shared instance whose Play methods each fetch the AudioSource on this GameObject and
 * play one assigned clip on it, so that component must sit on the same object. PlayOneShot lets a
 * new sound overlap whatever is already playing instead of cutting it off. PlayCrafting and
 * PlayOther choose their clip by index from arrays whose sizes the scene can change. Screens such
 * as BannerLarge reach these methods through instance rather than holding their own reference.
 */
using UnityEngine;

// Interface and map sounds, played on this object's AudioSource.
public class GameSounds : MonoBehaviour
{
    /// <summary>
    /// Set by the first GameSounds to wake and kept while that object lives.
    /// </summary>
    public static GameSounds instance;

    [Header("Buttons")]
    public AudioClip SmallButton;
    public AudioClip SubButton;
    public AudioClip OpenButton;
    public AudioClip CloseButton;
    public AudioClip Button;
    public AudioClip Select;
    public AudioClip Cancel;

    [Header("Drums")]
    public AudioClip Drums;
    public AudioClip TomsDrums;
    public AudioClip QuestDrum;

    [Header("Other")]
    public AudioClip Horn;
    public AudioClip Chips;
    public AudioClip DistantCombat;

    [Header("Arrays")]
    public AudioClip[] Crafting = new AudioClip[4];
    public AudioClip[] Other = new AudioClip[18];

    void Awake()
    {
        // A later GameSounds destroys its whole GameObject, so the first one's clips keep playing
        // through instance.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void PlaySmallButton()
    {
        // GetComponent runs on every call rather than being cached; without an AudioSource on this
        // object the call fails.
        GetComponent<AudioSource>().PlayOneShot(SmallButton);
    }

    public void PlaySubButton()
    {
        GetComponent<AudioSource>().PlayOneShot(SubButton);
    }

    public void PlayOpenButton()
    {
        GetComponent<AudioSource>().PlayOneShot(OpenButton);
    }

    public void PlayCloseButton()
    {
        GetComponent<AudioSource>().PlayOneShot(CloseButton);
    }

    public void PlayButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Button);
    }

    public void PlaySelect()
    {
        GetComponent<AudioSource>().PlayOneShot(Select);
    }

    public void PlayCancel()
    {
        GetComponent<AudioSource>().PlayOneShot(Cancel);
    }

    public void PlayDrums()
    {
        GetComponent<AudioSource>().PlayOneShot(Drums);
    }

    public void PlayTomsDrums()
    {
        GetComponent<AudioSource>().PlayOneShot(TomsDrums);
    }

    public void PlayQuestDrum()
    {
        GetComponent<AudioSource>().PlayOneShot(QuestDrum);
    }

    public void PlayHorn()
    {
        GetComponent<AudioSource>().PlayOneShot(Horn);
    }

    public void PlayChips()
    {
        GetComponent<AudioSource>().PlayOneShot(Chips);
    }

    public void PlayDistantCombat()
    {
        GetComponent<AudioSource>().PlayOneShot(DistantCombat);
    }

    public void PlayCrafting(int _number)
    {
        // With the default size of four, _number must be 0 to 3; anything else throws
        // IndexOutOfRangeException.
        GetComponent<AudioSource>().PlayOneShot(Crafting[_number]);
    }

    public void PlayOther(int _number)
    {
        // With the default size of eighteen, _number must be 0 to 17.
        GetComponent<AudioSource>().PlayOneShot(Other[_number]);
    }
}
