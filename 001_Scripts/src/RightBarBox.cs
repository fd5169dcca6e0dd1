/*
 * A right-bar box showing a party's building, labels and portraits. CaptivePortraitActivator shows
 * the portrait and name tooltip of the first captive waiting in a non-player party's capture
 * lists.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightBarBox : MonoBehaviour
{
	public Button ClickButton;
	public Text TextLabel;
    public Image BuildingIcon;
    public Text BottomLabel;
	public Image Portrait;
	public Image CapturedIcon;
	public Image CaptivePortrait;

	public void CaptivePortraitActivator(Party _party)
	{
		// It is hidden first, so a player party or a party with nothing pending leaves it hidden.
		CaptivePortrait.gameObject.SetActive(false);

		if (_party.isPlayerParty)
			return;

		// The three checks run in order, and each overwrites the one before, so hostages win over
		// specialists and specialists over tradesmen. A party with one tradesman and one hostage
		// shows the hostage. The portrait needs a TooltipTrigger component.
		if (_party.TradesmenToBeCaptured.Count > 0)
		{
			CaptivePortrait.gameObject.SetActive(true);
			CaptivePortrait.sprite = GameSprites.instance.TradesmenPortraits[_party.TradesmenToBeCaptured[0].GetTradesPortraitNumber()];
			CaptivePortrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(_party.TradesmenToBeCaptured[0].GetName());
		}
		if (_party.SpecialistsToBeCaptured.Count > 0)
		{
			CaptivePortrait.gameObject.SetActive(true);
			CaptivePortrait.sprite = GameSprites.instance.SpecialistPortraits[_party.SpecialistsToBeCaptured[0].portraitNumber];
			CaptivePortrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(_party.SpecialistsToBeCaptured[0].GetName());
		}
		if (_party.HostageToBeCaptured.Count > 0)
		{
			CaptivePortrait.gameObject.SetActive(true);
			CaptivePortrait.sprite = GameSprites.instance.HostagePortraits[_party.HostageToBeCaptured[0].GetHostagePortraitNumber()];
			CaptivePortrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(_party.HostageToBeCaptured[0].GetName());
		}
	}
}
