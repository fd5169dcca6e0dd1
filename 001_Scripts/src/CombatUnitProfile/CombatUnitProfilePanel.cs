/*
 * Shows a combat unit's status effects as icons. UpdateStatusBar first hides every status icon,
 * then turns on each icon whose condition holds on the given unit, so icons left on from a
 * previously shown unit never linger.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class CombatUnitProfilePanel : MonoBehaviour
{
    public Portrait UnitPortrait;
    public Text NameLabel;
    public Image ClassImage;
    public IconText[] Stats;
    public Text LevelLabel;

    [Header("Status Icons")]
    public Image StunnedIcon;
    public Image BleedingIcon;
    public Image StaminaIcon;
    public Image BlockIcon;
    public Image SuppressedIcon;
    public Image ArmorWreckedIcon;
    public Image StrengthInNumbersIcon;
    public Image HarshLanguageIcon;
    /// <summary>
    /// Reads the unit's flags once and keeps no reference to the unit, so it must be called again
    /// whenever those flags change.
    /// </summary>
    public void UpdateStatusBar(Unit _unit)
    {
        //Create all as false at start
        StunnedIcon.gameObject.SetActive(false);
        BleedingIcon.gameObject.SetActive(false);
        StaminaIcon.gameObject.SetActive(false);
        BlockIcon.gameObject.SetActive(false);
        SuppressedIcon.gameObject.SetActive(false);
        ArmorWreckedIcon.gameObject.SetActive(false);
        StrengthInNumbersIcon.gameObject.SetActive(false);
        HarshLanguageIcon.gameObject.SetActive(false);

        //Check for all other criteria
        if(_unit.isStunned)
        {
            StunnedIcon.gameObject.SetActive(true);
        }
        if(_unit.isBleeding)
        {
            BleedingIcon.gameObject.SetActive(true);
        }
        // Two different conditions share the one stamina icon, so it shows if either flag is set.
        if(_unit.wasBangCocked || _unit.wasKneeCapped)
        {
            StaminaIcon.gameObject.SetActive(true);
        }
        if(_unit.wasSuppressed)
        {
            SuppressedIcon.gameObject.SetActive(true);
        }
        if(_unit.wasArmorWrecked)
        {
            ArmorWreckedIcon.gameObject.SetActive(true);
        }
        if(_unit.isHitBonused)
        {
            StrengthInNumbersIcon.gameObject.SetActive(true);
        }
        // Either nonzero block bonus lights the icon, and negative values count too, since only
        // zero is excluded.
        if(_unit.shieldsUpCombatBonus != 0 || _unit.guardedStanceCombatBonus != 0)
        {
            BlockIcon.gameObject.SetActive(true);
        }
        if(_unit.wasHarshLanguaged)
        {
            HarshLanguageIcon.gameObject.SetActive(true);
        }
    }
}
