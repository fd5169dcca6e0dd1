/*
 * Fills the slider from the unit's level-bar experience, measured against GameData's starting
 * requirement.
 */
using static Raiders;
using UnityEngine;
using UnityEngine.UI;

public class LevelBar : MonoBehaviour
{
	public void OpenLevelBar(Unit _unit)
	{
		LevelSlider.value = (float)_unit.experiencePointsLevelBar;
		LevelSlider.maxValue = (float)GameData.startingExperienceRequired;
	}

	public Slider LevelSlider;
}
