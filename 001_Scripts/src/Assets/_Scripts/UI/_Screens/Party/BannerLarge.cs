/*
 * Open plays a sound, shows the panel and fills it from the given party and from
 * Raiders.PlayerOperation, whose bannerNumber indexes GameSprites.Banners for the image. Close,
 * which the close button calls, plays its own sound and hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

// The party's totem shown large, with the party's name and what the totem gives.
public class BannerLarge : MonoBehaviour
{
    [Header("Labels")]
    public Text ScreenLabel;
    public Text NameLabel;
    public Text DescriptionLabel;

    [Header("Images")]
    public Image Banner;

    [Header("Buttons")]
    public Button CloseButton;

    public void Open(Party _party)
    {
        GameSounds.instance.PlaySubButton();
        gameObject.SetActive(true);

        ScreenLabel.text = GameText.totem;
        NameLabel.text = _party.partyName;
        Banner.sprite = GameSprites.instance.Banners[Raiders.PlayerOperation.bannerNumber];
        DescriptionLabel.text = Raiders.PlayerOperation.GetBannerDescription();

        // Listeners are cleared first so that opening the panel again does not add Close a second
        // time.
        CloseButton.onClick.RemoveAllListeners();
        CloseButton.onClick.AddListener(Close);
    }

    public void Close()
    {
        GameSounds.instance.PlayCloseButton();
        gameObject.SetActive(false);
    }
}
