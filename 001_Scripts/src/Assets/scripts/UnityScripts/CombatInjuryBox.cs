/*
 * Warning panel that lists the party's units injured by fortifications or WMD exposure. Open hides
 * the start-combat button, clears the grid's old rows, adds one row per flagged unit from the
 * UI-UnitLineItemSmall prefab, and builds a sentence naming the causes found. Close shows the
 * button again and hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CombatInjuryBox : MonoBehaviour
{

    public Text ScreenLabel;

    public Text ContentLabel;

    public GridLayoutGroup UnitGrid;

    public void Open(Party _party)
    {
        CombatUI.instance.StartCombatButton.gameObject.SetActive(false);
        ScreenLabel.text = GameText.warning;
        // Destroy only takes effect at the end of the frame, so childCount stays constant during
        // this loop and every old row is removed.
        for (int i = 0; i < UnitGrid.transform.childCount; i++)
        {
            Destroy(UnitGrid.transform.GetChild(i).gameObject);
        }

        Boolean WMD = false;
        Boolean Fort = false;
        foreach (var Unit in _party.UnitsAttached)
        {
            if (Unit.wasInjuredByFortification || Unit.wasInjuredByWMD)
            {
                GameObject NewGameObject = Instantiate(Resources.Load("UI-UnitLineItemSmall")) as GameObject;
                NewGameObject.transform.SetParent(UnitGrid.transform, false);
                NewGameObject.transform.localPosition = (Vector3.zero);
                UnitLineItemSmall DisplayPlayer = NewGameObject.GetComponent<UnitLineItemSmall>();
                DisplayPlayer.UnitPortrait.BuildPortrait(Unit);
                DisplayPlayer.UnitLabel.text = Unit.unitName;
                if (Unit.wasInjuredByFortification)
                {
                    Fort = true;
                }
                if (Unit.wasInjuredByWMD)
                {
                    WMD = true;
                }
            }
        }
        ContentLabel.text = GameText.attackInjuries;
        if(WMD)
        {
            ContentLabel.text += " " + GameText.wmdExposure;
        }
        // With both flags the label reads: attack text, WMD text, "and" text, fortification text,
        // then a period; with neither flag only the attack text and the period remain.
        if(WMD && Fort)
        {
            ContentLabel.text += " " + GameText.and;
        }
        if(Fort)
        {
            ContentLabel.text += " " + GameText.fortifications;
        }
        ContentLabel.text += ".";
    }

    public void Close()
    {
        CombatUI.instance.StartCombatButton.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }


}
