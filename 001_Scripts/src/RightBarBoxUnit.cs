/*
 * Mirrors UnitAttached on a right-bar entry. UpdateStatus copies the unit's location into the
 * label, then shows or hides the mounted icon and seven status icons to match the unit's flags and
 * lists. The class has no Update method, so the display changes only when another class calls
 * UpdateStatus. UnitAttached must be set before that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightBarBoxUnit : MonoBehaviour
{
	public Unit UnitAttached;
	public Button ClickButton;
	public Text TextLabel;
	public Text LocationLabel;
	public Portrait UnitPortrait;
	public Image Morale;
	public Image Mounted;
	public Image RankIcon;
	/// <summary>
	/// Needs at least seven elements, in this order: hungry, thirsty, drunk, sick, injured, disease
	/// and permanent injury.
	/// </summary>
	public Image[] Status;

	public void UpdateStatus()
    {
        LocationLabel.text = UnitAttached.location;
        if (UnitAttached.isMounted)
            Mounted.gameObject.SetActive(true);
        else
            Mounted.gameObject.SetActive(false);
        if (UnitAttached.isHungry)
            Status[0].gameObject.SetActive(true);
        else
            Status[0].gameObject.SetActive(false);
        if (UnitAttached.isThirsty)
            Status[1].gameObject.SetActive(true);
        else
            Status[1].gameObject.SetActive(false);
        if (UnitAttached.isDrunk)
            Status[2].gameObject.SetActive(true);
        else
            Status[2].gameObject.SetActive(false);
        if (UnitAttached.isSick)
            Status[3].gameObject.SetActive(true);
        else
            Status[3].gameObject.SetActive(false);
        if (UnitAttached.isInjured)
            Status[4].gameObject.SetActive(true);
        else
            Status[4].gameObject.SetActive(false);
        // The icon shows whenever the list is not empty, so two diseases show the same single icon
        // as one.
        if (UnitAttached.DiseaseList.Count > 0)
            Status[5].gameObject.SetActive(true);
        else
            Status[5].gameObject.SetActive(false);
        if (UnitAttached.PermanentInjuryList.Count > 0)
            Status[6].gameObject.SetActive(true);
        else
            Status[6].gameObject.SetActive(false);
    }
}
