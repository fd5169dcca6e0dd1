/*
 * An encyclopedia window with one shared instance. Awake stores that instance so list entries can
 * reach it. Open stops at once if the map window is open or this window is already active.
 * Otherwise it shows the window, pauses time if nothing else has, marks a utility window as open,
 * disables screen buttons, fills the list labels and shows entry 1. Clicking an entry calls
 * PopulateTextPanel, which maps its index to a body text and a featured sprite. Close hides the
 * window, clears the flag, re-enables buttons and unpauses time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Raiderpedia : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake and null until then; a later Awake on another copy replaces it.
	/// RaiderpediaLineItem calls PopulateTextPanel through this reference.
	/// </summary>
	public static Raiderpedia instance;

    [Header("Text Panel")]
	public Text RightPanelText;

	[Header("Text Lines")]
	public RaiderpediaLineItem[] RaiderpediaLineItems;

	[Header("Image")]
	public Image FeaturedImage;

	void Awake()
	{
		instance = this;
	}

	public void Open()
	{
		// While the map window is open, Open does nothing at all: no pause, no flags, no buttons
		// changed.
		if (UIStatus.mapWindowOpen)
			return;

		// Without this guard a second Open would repopulate the list and disable the buttons
		// again.
		if (gameObject.activeInHierarchy)
			return;

		gameObject.SetActive(true);
		// Time is paused only when it is running and no operation or utility window is open, so an
		// existing pause is left as it is.
		if (!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.utilityWindowOpen && !TimePanel.instance.timePaused)
		{
			TimePanel.instance.PauseTime();
		}
		// This flag is set after the pause check; setting it first would make that check fail and
		// time would never be paused here.
		UIStatus.utilityWindowOpen = true;
		ScreenController.instance.DeactivateButtons();
		// Labels are filled before the selection, so the selected entry already shows its text.
		PopulateLineItems();
		// The window opens on entry 1 rather than entry 0, whose label is blank, and shows that
		// entry's text with it.
		RaiderpediaLineItems[1].RaiderpediaLineButton.Select();
        PopulateTextPanel(1);
	}

	public void PopulateLineItems()
	{
		RaiderpediaLineItems[0].RaiderpediaLineText.text = "";
		RaiderpediaLineItems[1].RaiderpediaLineText.text = GameText.vigilance;
        RaiderpediaLineItems[2].RaiderpediaLineText.text = GameText.fear;
        RaiderpediaLineItems[3].RaiderpediaLineText.text = GameText.hideout;
        RaiderpediaLineItems[4].RaiderpediaLineText.text = GameText.resources;
        RaiderpediaLineItems[5].RaiderpediaLineText.text = GameText.consumables;
        RaiderpediaLineItems[6].RaiderpediaLineText.text = GameText.weapons;
        RaiderpediaLineItems[7].RaiderpediaLineText.text = GameText.armor;
        RaiderpediaLineItems[8].RaiderpediaLineText.text = GameText.shields;
        RaiderpediaLineItems[9].RaiderpediaLineText.text = GameText.helmets;
        RaiderpediaLineItems[10].RaiderpediaLineText.text = GameText.parties;
        RaiderpediaLineItems[11].RaiderpediaLineText.text = GameText.caravans;
        RaiderpediaLineItems[12].RaiderpediaLineText.text = GameText.hostiles;
        RaiderpediaLineItems[13].RaiderpediaLineText.text = GameText.levelling;
        RaiderpediaLineItems[14].RaiderpediaLineText.text = GameText.units;
        RaiderpediaLineItems[15].RaiderpediaLineText.text = GameText.map;
        RaiderpediaLineItems[16].RaiderpediaLineText.text = GameText.cannibalism;
        RaiderpediaLineItems[17].RaiderpediaLineText.text = GameText.laws;
        RaiderpediaLineItems[18].RaiderpediaLineText.text = GameText.crafting;
        RaiderpediaLineItems[19].RaiderpediaLineText.text = GameText.specialists;
        RaiderpediaLineItems[20].RaiderpediaLineText.text = GameText.sieges;
        RaiderpediaLineItems[21].RaiderpediaLineText.text = GameText.captured;
        RaiderpediaLineItems[22].RaiderpediaLineText.text = GameText.treasure;
        RaiderpediaLineItems[23].RaiderpediaLineText.text = GameText.settlements;
        RaiderpediaLineItems[24].RaiderpediaLineText.text = GameText.industries;
        RaiderpediaLineItems[25].RaiderpediaLineText.text = GameText.scavenging;
        RaiderpediaLineItems[26].RaiderpediaLineText.text = GameText.wmd;
    }

	/// <summary>
	/// _input picks GameText.rpN for the text and a GameSprites.instance.Raiderpedia sprite for the
	/// image. Sprite indices do not follow _input: inputs 0, 1 and 2 all use sprite 1, 4 and 5
	/// share sprite 5, and input 15 uses sprite 20. The highest index used is 27, so the sprite
	/// array needs at least 28 elements. Any value outside 0 to 26 matches no case and leaves the
	/// text and image unchanged.
	/// </summary>
	public void PopulateTextPanel(int _input)
    {
        switch (_input)
        {
            case 0:
                RightPanelText.text = GameText.rp0;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[1];
                break;
            case 1:
                RightPanelText.text = GameText.rp1;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[1];
                break;
            case 2:
                RightPanelText.text = GameText.rp2;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[1];
                break;
            case 3:
                RightPanelText.text = GameText.rp3;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[3];
                break;
            case 4:
                RightPanelText.text = GameText.rp4;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[5];
                break;
            case 5:
                RightPanelText.text = GameText.rp5;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[5];
                break;
            case 6:
                RightPanelText.text = GameText.rp6;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[8];
                break;
            case 7:
                RightPanelText.text = GameText.rp7;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[9];
                break;
            case 8:
                RightPanelText.text = GameText.rp8;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[10];
                break;
            case 9:
                RightPanelText.text = GameText.rp9;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[11];
                break;
            case 10:
                RightPanelText.text = GameText.rp10;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[12];
                break;
            case 11:
                RightPanelText.text = GameText.rp11;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[13];
                break;
            case 12:
                RightPanelText.text = GameText.rp12;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[14];
                break;
            case 13:
                RightPanelText.text = GameText.rp13;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[7];
                break;
            case 14:
                RightPanelText.text = GameText.rp14;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[6];
                break;
            case 15:
                RightPanelText.text = GameText.rp15;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[20];
                break;
            case 16:
                RightPanelText.text = GameText.rp16;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[15];
                break;
            case 17:
                RightPanelText.text = GameText.rp17;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[16];
                break;
            case 18:
                RightPanelText.text = GameText.rp18;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[17];
                break;
            case 19:
                RightPanelText.text = GameText.rp19;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[18];
                break;
            case 20:
                RightPanelText.text = GameText.rp20;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[24];
                break;
            case 21:
                RightPanelText.text = GameText.rp21;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[25];
                break;
            case 22:
                RightPanelText.text = GameText.rp22;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[19];
                break;
            case 23:
                RightPanelText.text = GameText.rp23;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[23];
                break;
            case 24:
                RightPanelText.text = GameText.rp24;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[22];
                break;
            case 25:
                RightPanelText.text = GameText.rp25;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[26];
                break;
            case 26:
                RightPanelText.text = GameText.rp26;
                FeaturedImage.sprite = GameSprites.instance.Raiderpedia[27];
                break;
        }
    }

	/// <summary>
	/// Undoes Open's effects, but calls UnPauseTime whether or not Open paused time itself, and
	/// without checking that the window was open.
	/// </summary>
	public void Close()
	{
		gameObject.SetActive(false);
		UIStatus.utilityWindowOpen = false;
		ScreenController.instance.ActivateButtons();
		TimePanel.instance.UnPauseTime();
	}
}
