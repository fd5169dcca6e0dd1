/*
 * Shows the first player party's water, meat, beer and ammo against its consumable capacity and
 * refreshes them every frame. Start sets the four icon sprites and finds the tooltip trigger on
 * each icon. Update writes each stock as "amount/capacity" and adds the operation's consumable
 * requirement to the water, meat and beer tooltips. It shows "--" when there is no player party.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourcePanel : MonoBehaviour
{
	public Image WaterImage;
	public Image BeerImage;
	public Image MeatImage;
	public Image AmmoImage;
	public Text WaterStat;
	public Text BeerStat;
	public Text MeatStat;
	public Text AmmoStat;
	public TooltipTrigger TriggerWater;
	public TooltipTrigger TriggerMeat;
	public TooltipTrigger TriggerBeer;

	private void Start()
	{
		WaterImage.sprite = GameSprites.instance.Consumables[0];
		BeerImage.sprite = GameSprites.instance.Consumables[2];
		MeatImage.sprite = GameSprites.instance.Consumables[1];
		AmmoImage.sprite = GameSprites.instance.Consumables[3];
		// These lookups replace whatever was assigned in the Inspector, so each image must carry
		// its own TooltipTrigger; otherwise the tooltip calls in Update fail.
		TriggerWater = WaterImage.GetComponent<TooltipTrigger>();
		TriggerMeat = MeatImage.GetComponent<TooltipTrigger>();
		TriggerBeer = BeerImage.GetComponent<TooltipTrigger>();
	}

	private void Update()
	{
		if (Lists.PlayerPartyList.Count > 0)
		{
			// Only the first party in PlayerPartyList is shown. For example, 12 water with a
			// capacity of 20 displays "12/20".
			Party party = Lists.PlayerPartyList[0];
			WaterStat.text = party.inventoryWater + "/" + party.GetConsumableCapacity();
			MeatStat.text = party.inventoryMeat + "/" + party.GetConsumableCapacity();
			BeerStat.text = party.inventoryBeer + "/" + party.GetConsumableCapacity();
			AmmoStat.text = party.inventoryAmmo + "/" + party.GetConsumableCapacity();
			// Tooltips are rebuilt every frame, and each appends the same requirement value in
			// parentheses.
			TriggerWater.CustomTooltipMessage(GameText.tt5 + " (" + Raiders.PlayerOperation.CalculateConsumableRequirements() + ")");
			TriggerMeat.CustomTooltipMessage(GameText.tt7 + " (" + Raiders.PlayerOperation.CalculateConsumableRequirements() + ")");
			TriggerBeer.CustomTooltipMessage(GameText.tt6 + " (" + Raiders.PlayerOperation.CalculateConsumableRequirements() + ")");
		}
		else
		{
			WaterStat.text = "--";
			MeatStat.text = "--";
			BeerStat.text = "--";
			AmmoStat.text = "--";
		}
	}
}
