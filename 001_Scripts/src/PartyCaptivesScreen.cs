/*
 * Lists the captives held by the player's first party: a captive count against capacity, release
 * and butcher buttons, and a grid of captured specialists. Open rebuilds every section from the
 * party's current state. Both button handlers call Open again after changing the party, so the
 * screen shows the result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PartyCaptivesScreen : MonoBehaviour
{
    [HideInInspector]
    private Party SelectedPlayerParty;

    [Header("Grids")]
    public GridLayoutGroup TradesmenGrid;
    public GridLayoutGroup SpecialistsGrid;
    public GridLayoutGroup HostagesGrid;

    [Header("Labels")]
    public IconTextTwoColumns CaptivesLabel;
    public Text SpecialistsLabel;
    public Text TradesmenLabel;
    public Text HostagesLabel;
    public Text NoneLabelOne;
    public Text NoneLabelTwo;
    public Text NoneLabelThree;

    [Header("Buttons")]
    public Button ReleaseCaptivesButton;
    public Button ButcherCaptivesButton;

    public void Open()
    {
        // Always takes the first player party, so the list must hold at least one entry or
        // indexing throws.
        this.SelectedPlayerParty = Lists.PlayerPartyList[0];
        this.ManPowerSection();
        this.TradesmenSection();
        this.SpecialistsSection();
        this.HostagesSection();
        this.NoneLabelOne.text = GameText.none;
        this.NoneLabelTwo.text = GameText.none;
        this.NoneLabelThree.text = GameText.none;
    }

    private void ManPowerSection()
    {
        this.CaptivesLabel.Label.text = GameText.captives;
        // Shown as count over capacity: 3 captives with room for 10 reads "3/10".
        this.CaptivesLabel.LabelTwo.text = this.SelectedPlayerParty.captives + "/" + this.SelectedPlayerParty.GetCaptiveCapacity();
        // Both buttons start inactive and are activated only when the party holds at least one
        // captive. The butcher button is then also passed to HideButton or ShowButton based on
        // CheckCanButcher, a check that runs even with no captives.
        this.ReleaseCaptivesButton.gameObject.SetActive(false);
        this.ButcherCaptivesButton.gameObject.SetActive(false);
        if (this.SelectedPlayerParty.captives != 0)
        {
            this.ReleaseCaptivesButton.gameObject.SetActive(true);
            this.ButcherCaptivesButton.gameObject.SetActive(true);
        }
        if (!ProduceUtility.CheckCanButcher(SelectedPlayerParty))
        {
            ToggleButtons.HideButton(this.ButcherCaptivesButton);
            return;
        }
        ToggleButtons.ShowButton(this.ButcherCaptivesButton);
    }

    private void TradesmenSection()
    {
    }

    private void SpecialistsSection()
    {
        this.SpecialistsLabel.text = GameText.specialists;
        // Destroy takes effect at frame end, so this childCount loop sees a stable set of old
        // children.
        for (int i = 0; i < this.SpecialistsGrid.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(this.SpecialistsGrid.transform.GetChild(i).gameObject);
        }
        foreach (Specialist current in this.SelectedPlayerParty.SpecialistsCaptured)
        {
            // One line item per captured specialist, each with a portrait, a name, and the same
            // name-plus-description tooltip on both the portrait and the label.
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI-SpecialistLineItem"));
            gameObject.transform.SetParent(this.SpecialistsGrid.transform, false);
            gameObject.transform.localPosition = Vector3.zero;
            SpecialistLineItem component = gameObject.GetComponent<SpecialistLineItem>();
            component.UnitPortrait.BuildPortrait(current);
            component.UnitLabel.text = current.GetName();
            component.UnitPortrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(current.GetName() + ": " + current.GetDescription());
            component.UnitLabel.GetComponent<TooltipTrigger>().CustomTooltipMessage(current.GetName() + ": " + current.GetDescription());
        }
        // With no captured specialists, only the second none label is shown.
        if (this.SelectedPlayerParty.SpecialistsCaptured.Count == 0)
        {
            this.NoneLabelTwo.gameObject.SetActive(true);
            return;
        }
        this.NoneLabelTwo.gameObject.SetActive(false);
    }

    private void HostagesSection()
    {
    }

    public void ReleaseCaptives()
    {
        this.SelectedPlayerParty.ReleaseCaptives();
        GameSounds.instance.PlaySmallButton();
        // Reopening refreshes the count and both buttons after the party changes.
        this.Open();
    }

    public void ButcherCaptives()
    {
        this.SelectedPlayerParty.ButcherCaptive();
        GameSounds.instance.PlaySmallButton();
        this.Open();
    }
}
