/*
 * Shows infamy, fear against its maximum, and chips in header labels, keeping one shared static
 * instance. Awake fills the labels once, and UpdateStats repeats that and also refreshes the
 * infamy tooltip, so callers must invoke it after these values change.
 */
using System;
using static Raiders;
using UnityEngine;
using UnityEngine.UI;

public class HeaderPanel : MonoBehaviour
{
	private void Awake()
	{
		// The first panel to wake becomes the instance, and any later duplicate destroys its own
		// GameObject.
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		InfamyLabel.text = WastelandVigilance.GetVigilanceLabel() + " (" + WastelandVigilance.infamyLevel + ")";
		// The "n0" format adds group separators and drops decimals, e.g. 1234 shows as 1,234 in an
		// English culture.
		FearLabel.text = PlayerOperation.fear.ToString("n0") + "/" + PlayerOperation.CalculateMaximumFear().ToString("n0");
		GoldLabel.text = PlayerOperation.chips.ToString("n0");
	}

	public void UpdateStats()
	{
		InfamyLabel.text = WastelandVigilance.GetVigilanceLabel() + " (" + WastelandVigilance.infamyLevel + ")";
		FearLabel.text = PlayerOperation.fear.ToString("n0") + "/" + PlayerOperation.CalculateMaximumFear().ToString("n0");
		GoldLabel.text = PlayerOperation.chips.ToString("n0");
		InfamyImage.GetComponent<TooltipTrigger>().CustomTooltipMessage(WastelandVigilance.GetVigilanceTooltip());
	}

	public static HeaderPanel instance;

	public Text InfamyLabel;

	public Text FearLabel;

	public Text GoldLabel;

	public Image InfamyImage;
}
