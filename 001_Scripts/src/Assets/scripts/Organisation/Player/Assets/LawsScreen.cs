/*
 * Shows the player's laws in two tabs: a grid of adopted laws and a wheel that spends fear for a
 * new random law. SpinWheel plays the wheel animation and hides navigation. It then draws a Law
 * not already adopted, deducts the fear at once, and starts a coroutine that shows the law after
 * 2.5 seconds with Adopt and Decline buttons. Either choice returns to the adopted tab and brings
 * the buttons back. Lists.AdoptedLaws is the shared state.
 */
using static Raiders;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LawsScreen : MonoBehaviour
{
    [Header("Screens")]
    public GameObject AdoptedScreen;
    public GameObject WheelScreen;

    [Header("Labels")]
    public Text ScreenLabel;
    public Text NoneLabel;
    public Text ProgressLabel;
    public Text WheelLabel;

    [Header("Labels")]
    public Image WheelImage;

    [Header("Grids")]
    public GridLayoutGroup AdoptedGrid;
    
    [Header("Other")]
    public LawPanel PresentedLaw;

    [Header("Buttons")]
    public Button AdoptedButton;
    public Button WheelButton;
    public Button SpinButton;
    public Button CloseButton;

    public void Open()
    {
        // Set up general
        // ==============
        ScreenLabel.text = GameText.laws;
        NoneLabel.text = GameText.none;

        AdoptedScreen.gameObject.SetActive(true);
        WheelScreen.gameObject.SetActive(false);

        ToggleButtons.HideButton(AdoptedButton);
        ToggleButtons.ShowButton(WheelButton);

        PopulateAdoptedSection();

        // The adopted tab shows current fear over the required amount, for example "30/50".
        ProgressLabel.text = GameText.fearRequiredForNewLaw + ": " + PlayerOperation.fear + "/" + GameData.fearRequiredForNewLaw;

        CloseButton.gameObject.SetActive(true);
    }

    public void PopulateAdoptedSection()
    {
        for (int i = 0; i < AdoptedGrid.transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays constant and every
            // old panel is removed.
            Destroy(AdoptedGrid.transform.GetChild(i).gameObject);
        }

        foreach(Law _law in Lists.AdoptedLaws)
        {
            GameObject g = Instantiate(Resources.Load("UI-LawPanelAdopted")) as GameObject;
            g.transform.SetParent(AdoptedGrid.transform, false);
            g.transform.localPosition = Vector3.zero;

            LawPanelAdopted _panel = g.GetComponent<LawPanelAdopted>();

            _panel.Portrait.sprite = GameSprites.instance.Laws[_law.lawNumber];
            _panel.NameLabel.text = _law.GetName();
            _panel.DescriptionLabel.text = _law.GetDescription();
            _panel.BonusLabel.text = _law.GetBonusDescription();
        }

        if(Lists.AdoptedLaws.Count == 0)
        {
            NoneLabel.gameObject.SetActive(true);
        }
        else
        {
            NoneLabel.gameObject.SetActive(false);
        }
    }

    public void PopulateWheelSection()
    {
        PresentedLaw.gameObject.SetActive(false);
        WheelLabel.text = GameText.spinTheWheel;
        // The wheel tab reverses the order: the requirement first, then current fear in
        // parentheses, for example "50 (30)".
        ProgressLabel.text = GameText.fearRequiredForNewLaw + ": " + GameData.fearRequiredForNewLaw + " (" + PlayerOperation.fear + ")";
        WheelLabel.text = GameText.spinTheWheel;

        // Spinning is offered only when fear has reached the requirement. With fear 30 and a
        // requirement of 50 the button is hidden.
        if (PlayerOperation.fear >= GameData.fearRequiredForNewLaw)
        {
            SpinButton.gameObject.SetActive(true);
        }
        else
        {
            SpinButton.gameObject.SetActive(false);
        }

        // This check runs after the fear check, so once 29 laws are adopted it overrides it and
        // hides the spin button even when fear is enough.
        if (Lists.AdoptedLaws.Count >= 29)
        {
            ProgressLabel.text = "--";
            WheelLabel.text = GameText.noMoreLaws;
            ToggleButtons.HideButton(SpinButton);
        }
    }

    public IEnumerator WaitToPresent(Law _law)
    {
        // WaitForSeconds counts scaled game time, so the law appears after 2.5 seconds of unpaused
        // play.
        yield return new WaitForSeconds(2.5f);
        PopulatePresentedLaw(_law);
    }

    private void PopulatePresentedLaw(Law _law)
    {
        GameSounds.instance.PlayTomsDrums();
        WheelLabel.text = GameText.adoptOrDeclineLaw;
        PresentedLaw.gameObject.SetActive(true);

        PresentedLaw.Portrait.sprite = GameSprites.instance.Laws[_law.lawNumber];
        PresentedLaw.NameLabel.text = _law.GetName();
        PresentedLaw.DescriptionLabel.text = _law.GetDescription();
        PresentedLaw.BonusLabel.text = _law.GetBonusDescription();

        // SpinWheel removed all earlier listeners before starting this coroutine, so these buttons
        // do not also act on a law from an earlier spin.
        PresentedLaw.AdoptButton.onClick.AddListener(delegate { AdoptLaw(_law); });
        PresentedLaw.DeclineButton.onClick.AddListener(delegate { DeclineLaw(); });

        // Unlock achievement
        // ==================
        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_26");
    }

    public void SpinWheel()
    {
        AnimateWheel();

        PresentedLaw.AdoptButton.onClick.RemoveAllListeners();
        PresentedLaw.DeclineButton.onClick.RemoveAllListeners();

        SpinButton.gameObject.SetActive(false);
        ToggleButtons.HideButton(AdoptedButton);
        ToggleButtons.HideButton(WheelButton);

        OperationWindow.instance.HideAllButtons();
        // New Law instances are drawn until one has a lawNumber not among the adopted laws, so a
        // law that is already adopted is never presented.
        Law _law = new Law();

        while (Lists.AdoptedLaws.Any(n => n.lawNumber == _law.lawNumber))
        {
            _law = new Law();
        }

        StartCoroutine(WaitToPresent(_law));
        
        // The fear is deducted at spin time, before the player chooses. DeclineLaw gives none of
        // it back.
        PlayerOperation.SubtractFear(GameData.fearRequiredForNewLaw);
        // Close stays hidden until Adopt or Decline restores it.
        CloseButton.gameObject.SetActive(false);
    }

    public void AdoptLaw(Law _law)
    {
        GameSounds.instance.PlayDrums();
        WheelLabel.text = GameText.spinTheWheel;
        // The law's effect is applied before it is recorded. ToggleAdopted then rebuilds the grid
        // so the new law appears.
        _law.AdoptLaw();
        Lists.AdoptedLaws.Add(_law);

        PresentedLaw.gameObject.SetActive(false);

        ToggleAdopted();
        CloseButton.gameObject.SetActive(true);
    }

    public void DeclineLaw()
    {
        GameSounds.instance.PlayDrums();
        WheelLabel.text = GameText.spinTheWheel;
        ToggleAdopted();
        PresentedLaw.gameObject.SetActive(false);
        CloseButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Brings back the operation window buttons that SpinWheel hid, except LawsButton, which stays
    /// hidden while this screen is open.
    /// </summary>
    public void ToggleAdopted()
    {
        OperationWindow.instance.ShowAllButtons();
        ToggleButtons.HideButton(OperationWindow.instance.LawsButton);
        AdoptedScreen.gameObject.SetActive(true);
        WheelScreen.gameObject.SetActive(false);
        PopulateAdoptedSection();

        ToggleButtons.HideButton(AdoptedButton);
        ToggleButtons.ShowButton(WheelButton);
    }

    public void ToggleWheel()
    {
        OperationWindow.instance.ShowAllButtons();
        ToggleButtons.HideButton(OperationWindow.instance.LawsButton);
        AdoptedScreen.gameObject.SetActive(false);
        WheelScreen.gameObject.SetActive(true);
        PopulateWheelSection();

        ToggleButtons.HideButton(WheelButton);
        ToggleButtons.ShowButton(AdoptedButton);
    }

    public void AnimateWheel()
    {
        // Plays the "WheelAnimation" clip on the wheel image's Animation component.
        WheelImage.GetComponent<Animation>().Play("WheelAnimation");
    }
}
