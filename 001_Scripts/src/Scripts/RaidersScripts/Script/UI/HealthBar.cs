/*
 * Shows a combat unit's stored hit points on a label and on a slider whose maximum is the unit's
 * full hit points.
 */
using static Raiders;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
	public void UpdateLevelBar()
	{
		ThisUnit = ThisCombatUnit.UnitContained;
		HealthLabel.text = ThisUnit.storedHitPoints.ToString();
		HealthSlider.maxValue = (float)ThisUnit.GetHitPoints();
		HealthSlider.value = (float)ThisUnit.storedHitPoints;
		// When the slider reads zero or less, the label shows 0 so negative hit points are never
		// displayed.
		if (HealthSlider.value <= 0f)
		{
			HealthLabel.text = 0.ToString();
		}
	}

	public Slider HealthSlider;

	public CombatUnit ThisCombatUnit;

	public Unit ThisUnit;

	public TextMeshProUGUI HealthLabel;
}
