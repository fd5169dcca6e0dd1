/*
 * Plays combat clips as one-shots on this object's AudioSource, which is fetched again on every
 * call. Callers pass the index into each clip array, so each number must stay within the array's
 * length. A single instance is kept in the static field, and later copies destroy their object.
 */
using UnityEngine;

// Combat sounds, played on this object's AudioSource.
public class CombatSounds : MonoBehaviour
{
    public static CombatSounds instance;

    [Header("Melee")]
    public AudioClip Swing;
    public AudioClip HeavyMelee;

    [Header("Gunfire")]
    public AudioClip[] OneHandedGunfire = new AudioClip[3];
    public AudioClip[] TwoHandedGunfire = new AudioClip[3];
    public AudioClip[] OneHandedGunfireSuccessive = new AudioClip[3];
    public AudioClip[] TwoHandedGunfireSuccessive = new AudioClip[3];

    [Header("Actions")]
    public AudioClip[] ActionNormal = new AudioClip[4];
    public AudioClip[] ActionShield = new AudioClip[2];
    public AudioClip[] ActionAccessories = new AudioClip[5];
    public AudioClip ActionReload;
    public AudioClip Incoming;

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

    public void PlaySwing()
    {
        GetComponent<AudioSource>().PlayOneShot(Swing);
    }

    public void PlayHeavyMelee()
    {
        GetComponent<AudioSource>().PlayOneShot(HeavyMelee);
    }

    // Weapon numbers 1400-1402 are the one-handed guns, 1500-1502 the two-handed ones; melee weapons swing
    public void PlayGunfire(int _weaponNumber)
    {
        // The ranges are tested from the top down, so numbers from 1500 up reach the two-handed
        // table before the 1400 test. 1501 plays TwoHandedGunfire[1], 1402 plays
        // OneHandedGunfire[2], and anything under 1400 falls back to the swing. The offset from
        // 1500 or 1400 must be a valid index in the matching array.
        if (_weaponNumber >= 1500)
        {
            GetComponent<AudioSource>().PlayOneShot(TwoHandedGunfire[_weaponNumber - 1500]);
        }
        else if (_weaponNumber >= 1400)
        {
            GetComponent<AudioSource>().PlayOneShot(OneHandedGunfire[_weaponNumber - 1400]);
        }
        else
        {
            PlaySwing();
        }
    }

    /// <summary>
    /// Uses the same ranges and offsets as PlayGunfire, but draws from the successive-shot tables.
    /// </summary>
    public void PlayGunfireSuccessive(int _weaponNumber)
    {
        if (_weaponNumber >= 1500)
        {
            GetComponent<AudioSource>().PlayOneShot(TwoHandedGunfireSuccessive[_weaponNumber - 1500]);
        }
        else if (_weaponNumber >= 1400)
        {
            GetComponent<AudioSource>().PlayOneShot(OneHandedGunfireSuccessive[_weaponNumber - 1400]);
        }
        else
        {
            PlaySwing();
        }
    }

    /// <summary>
    /// _number indexes ActionNormal directly. The shield and accessory methods below do the same
    /// with their own arrays.
    /// </summary>
    public void PlayActionNormal(int _number)
    {
        GetComponent<AudioSource>().PlayOneShot(ActionNormal[_number]);
    }

    public void PlayActionShield(int _number)
    {
        GetComponent<AudioSource>().PlayOneShot(ActionShield[_number]);
    }

    public void PlayActionAccessories(int _number)
    {
        GetComponent<AudioSource>().PlayOneShot(ActionAccessories[_number]);
    }

    public void PlayActionReload()
    {
        GetComponent<AudioSource>().PlayOneShot(ActionReload);
    }

    public void PlayIncoming()
    {
        GetComponent<AudioSource>().PlayOneShot(Incoming);
    }
}
