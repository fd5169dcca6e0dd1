/*
 * Top-level party window with a units tab and an other tab. Open sets the title, copies the
 * organization name into the input field and always lands on the other tab. Each tab method hides
 * its own tab button and shows the other one, activates only its sub-screen, calls that screen's
 * Open, and shows tutorial 8 or 7 when tutorials are on. ChangePartyName writes the typed name to
 * the operation and to the first player party, logs a journal entry, then reopens.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyScreen : MonoBehaviour
{
    [HideInInspector] Party SelectedPlayerParty;
    [HideInInspector] public bool RightClicked = false;

    [Header("Label")]
    public Text ScreenLabel;

    [Header("Buttons")]
    public Button UnitsButton;
    public Button OtherButton;

    [Header("Screens")]
    public PartyUnitsScreen PartyUnitsSubScreen;
    public PartyOtherScreen PartyOtherSubScreen;

    [Header("Hideout Name")]
    public InputField PartyName;

    public void Open()
    {
        ScreenLabel.text = GameText.party;
        SelectedPlayerParty = Lists.PlayerPartyList[0];

        PartyName.text = Raiders.PlayerOperation.organizationName;

        OpenOther();
    }

    public void OpenUnits()
    {
        ToggleButtons.HideButton(UnitsButton);
        ToggleButtons.ShowButton(OtherButton);

        // The other sub-screen is deactivated before this one opens, so only one panel is visible.
        PartyOtherSubScreen.gameObject.SetActive(false);
        PartyUnitsSubScreen.gameObject.SetActive(true);

        PartyUnitsSubScreen.Open();

        if (Raiders.MiscGameData.showTutorials)
        {
            Tutorial.instance.OpenTutorial(8);
        }
    }

    public void OpenOther()
    {
        ToggleButtons.ShowButton(UnitsButton);
        ToggleButtons.HideButton(OtherButton);

        PartyUnitsSubScreen.gameObject.SetActive(false);
        PartyOtherSubScreen.gameObject.SetActive(true);

        PartyOtherSubScreen.Open();

        if (Raiders.MiscGameData.showTutorials)
        {
            Tutorial.instance.OpenTutorial(7);
        }
    }

    public void ChangePartyName()
    {
        GameSounds.instance.PlaySmallButton();
        Raiders.PlayerOperation.organizationName = PartyName.text;
        // The same text goes to both the organization and the first party, so the two names stay
        // equal.
        Lists.PlayerPartyList[0].partyName = PartyName.text;
        News.AddOtherJournal(71, PartyName.text, 0);
        // Reopening returns the window to the other tab, even if the units tab was showing.
        Open();
    }
}
