/*
 * Builds the arrival screen of the journal from the static state in WastelandVigilance: the
 * countdown, one icon for each remaining expeditionary party, siege machine and WMD, and the
 * leader's portrait with a remark. Open sets the title and builds the screen. IssueChallenge opens
 * the shared ProceedBox and wires its Yes button to ProceedWithChallenge. ProceedWithChallenge
 * sets the countdown to zero, marks the expedition as started and rebuilds the screen. After that
 * rebuild the countdown reads "--" and the challenge button is hidden.
 */
using static Raiders;
using UnityEngine;
using UnityEngine.UI;

public class JournalScreen : MonoBehaviour
{
    [Header("Main")]
    public Text ScreenLabel;
    public GameObject ArrivalScreen;
    
    [Header("Button")]
    public Button ChallengeButton;

    [Header("Labels")]
    public Text ExpeditionaryLabel;
    public Text SiegeLabel;
    public Text WMDLabel;
    public Text CountdownLabel;
    public Text NoneLabelParties;
    public Text NoneLabelSiege;
    public Text NoneLabelWMD;
    public Text ThoughtsLabel;


    [Header("Grids")]
    public GridLayoutGroup PartyGrid;
    public GridLayoutGroup SiegeGrid;
    public GridLayoutGroup WMDGrid;

    [Header("Portrait")]
    public Portrait LeaderPortrait;

    public void Open()
    {
        ScreenLabel.text = GameText.theArrival;
        PopulateArrivalScreen();
    }

    void PopulateArrivalScreen()
    {
        ArrivalScreen.SetActive(true);
        

        // Once the expedition has started there is nothing left to count down, so the label shows
        // "--" instead of a number of days.
        if (WastelandVigilance.expeditionStarted)
        {
            CountdownLabel.text = GameText.countdownUntilArrival + ": --";
        }
        else
        {
            CountdownLabel.text = GameText.countdownUntilArrival + ": " + WastelandVigilance.countdownUntilArrival + " " + GameText.days;
        }
        

        ExpeditionaryLabel.text = GameText.expeditionaryParty;
        NoneLabelParties.text = GameText.none;

        // The number of remaining parties is allowed minus killed, and the same difference drives
        // the icon loop and the challenge button below. When it is zero, only the "None" label
        // shows.
        if(WastelandVigilance.expeditionaryPartiesAllowedReporting - WastelandVigilance.expeditionaryPartiesKilledReporting == 0)
        {
            NoneLabelParties.gameObject.SetActive(true);
        }
        else
        {
            NoneLabelParties.gameObject.SetActive(false);
        }

        for (int i = 0; i < PartyGrid.transform.childCount; i++)
        {
            // Destroy takes effect only at the end of the frame, so childCount stays fixed during
            // this loop and indexing by i reaches every old child.
            Destroy(PartyGrid.transform.GetChild(i).gameObject);
        }

        // For example, with 8 parties allowed and 3 killed, this loop creates 5 icons.
        for(int i = 0; i < WastelandVigilance.expeditionaryPartiesAllowedReporting - WastelandVigilance.expeditionaryPartiesKilledReporting; i++)
        {
            GameObject _expedition = Instantiate(Resources.Load("UI-ExpeditionaryParty")) as GameObject;
            _expedition.transform.SetParent(PartyGrid.transform, false);
            _expedition.transform.localPosition = Vector3.zero;

            // Each party icon gets the same tooltip: the remaining count, then the tt274 text,
            // then vigilance formatted with "n0" (thousands separators, no decimals). With 5
            // parties and vigilance 12000 it starts "(5) ".
            _expedition.GetComponent<TooltipTrigger>().CustomTooltipMessage("(" + (WastelandVigilance.expeditionaryPartiesAllowedReporting - WastelandVigilance.expeditionaryPartiesKilledReporting) + ") " + GameText.tt274 + " (" + WastelandVigilance.vigilance.ToString("n0") + ")");
        }

        SiegeLabel.text = GameText.siegeMachines;
        NoneLabelSiege.text = GameText.none;

        // Siege machines and WMDs use their allowed counts directly, with no killed count
        // subtracted.
        if(WastelandVigilance.expeditionarySiegeMachinesAllowed == 0)
        {
            NoneLabelSiege.gameObject.SetActive(true);
        }
        else
        {
            NoneLabelSiege.gameObject.SetActive(false);
        }

        for(int i = 0; i < SiegeGrid.transform.childCount; i++)
        {
            Destroy(SiegeGrid.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < WastelandVigilance.expeditionarySiegeMachinesAllowed; i++)
        {
            GameObject _expedition = Instantiate(Resources.Load("UI-ExpeditionarySiege")) as GameObject;
            _expedition.transform.SetParent(SiegeGrid.transform, false);
            _expedition.transform.localPosition = Vector3.zero;

            _expedition.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.tt274 + " (" + WastelandVigilance.vigilance.ToString("n0") + ")");
        }

        WMDLabel.text = GameText.weaponsOfMassDestruction;
        NoneLabelWMD.text = GameText.none;

        if (WastelandVigilance.expeditionaryWMDAllowed == 0)
        {
            NoneLabelWMD.gameObject.SetActive(true);
        }
        else
        {
            NoneLabelWMD.gameObject.SetActive(false);
        }


        for (int i = 0; i < WMDGrid.transform.childCount; i++)
        {
            Destroy(WMDGrid.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < WastelandVigilance.expeditionaryWMDAllowed; i++)
        {
            GameObject _expedition = Instantiate(Resources.Load("UI-ExpeditionaryWMD")) as GameObject;
            _expedition.transform.SetParent(WMDGrid.transform, false);
            _expedition.transform.localPosition = Vector3.zero;

            _expedition.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.tt274 + " (" + WastelandVigilance.vigilance.ToString("n0") + ")");
        }

        // Portrait
        // ========
        LeaderPortrait.BuildPortrait(Lists.PlayerUnits[0]);

        // Before the start, the portrait and the remark both carry the expedition-options tooltip.
        // After the start, the remark depends on whether the expedition was defeated.
        if (!WastelandVigilance.expeditionStarted)
        {
            ThoughtsLabel.text = GameText.thoughtsOnTheMatter;
            LeaderPortrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.expeditionOptions + GameText.expeditionOptionsTwo);
            ThoughtsLabel.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.expeditionOptions + GameText.expeditionOptionsTwo);
        }
        else
        {
            if(!WastelandVigilance.expeditionDefeated)
            {
                ThoughtsLabel.text = GameText.thoughtsOnTheMatterTwo;
            }
            else
            {
                ThoughtsLabel.text = GameText.thoughtsOnTheMatterThree;
            }

            // This runs after the defeated check, so for a governor this text replaces whichever
            // remark was set above.
            if(PlayerOperation.isGovernor)
            {
                ThoughtsLabel.text = GameText.thoughtsOnTheMatterFour;
            }

            // Once the expedition has started, both tooltips get tooltipNumber 0 in place of the
            // options message set in the other branch.
            LeaderPortrait.GetComponent<TooltipTrigger>().tooltipNumber = 0;
            ThoughtsLabel.GetComponent<TooltipTrigger>().tooltipNumber = 0;

        }

        // The challenge button shows only when the expedition has not started, has not been
        // defeated, and more than five parties remain. With 6 remaining it shows; with 5 it is
        // hidden.
        if(WastelandVigilance.expeditionStarted == true || WastelandVigilance.expeditionDefeated == true || WastelandVigilance.expeditionaryPartiesAllowedReporting - WastelandVigilance.expeditionaryPartiesKilledReporting <= 5)
        {
            ChallengeButton.gameObject.SetActive(false);
        }
        else
        {
            ChallengeButton.gameObject.SetActive(true);
        }

    
    }

    /// <summary>
    /// Opens the shared confirmation box for a challenge. Earlier listeners on its Yes button are
    /// cleared before ProceedWithChallenge is attached, so handlers from other uses of the box are
    /// dropped.
    /// </summary>
    public void IssueChallenge()
    {
        GameSounds.instance.PlayDrums();
        ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
        UIStatus.proceedBoxOpen = true;
        ProceedBox.instance.gameObject.SetActive(true);

        ProceedBox.instance.PopulateIssueChallenge();

        ProceedBox.instance.YesButton.onClick.AddListener(delegate { ProceedWithChallenge(); });
    }

    /// <summary>
    /// Closes the box and clears the proceedBoxOpen flag set by IssueChallenge. It then sets the
    /// countdown to zero and starts the expedition, so the rebuild hides the challenge button.
    /// </summary>
    public void ProceedWithChallenge()
    {
        GameSounds.instance.PlayDrums();
        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);

        WastelandVigilance.countdownUntilArrival = 0;
        WastelandVigilance.expeditionStarted = true;

        PopulateArrivalScreen();
    }
}
