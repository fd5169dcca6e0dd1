/*
 * Builds a layered character portrait from the sprite arrays in GameSprites. The layers are a
 * head, a helmet, an accessory and the shoulders. There is one BuildPortrait overload per kind of
 * character. Units get every layer, chosen from their gender, tribe, leader status and equipment.
 * Tradesmen, specialists and hostages show only a head, and those overloads hide the other three
 * layers. BuildPortraitInitial and BuildPortraitWeapon build a head with bare shoulders straight
 * from a gender flag and a portrait number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Portrait : MonoBehaviour
{
	public Image PortraitHead;

	public Image PortraitHelmet;

	public Image PortraitAccessory;

	public Image PortraitShoulders;

	/// <summary>
	/// Later checks override the head sprite. The order is: the gender sprite by the unit's own
	/// number, then the player's chosen portrait for the leader while the initial character is
	/// alive, then the tribal sprite, and finally the human-shield sprite. For example, a tribal
	/// unit that is a human shield ends with HostagePortraits[8].
	/// </summary>
	public void BuildPortrait(Unit _unit)
	{
		if (_unit.isMale)
		{
			PortraitHead.sprite = GameSprites.instance.MalePortraits[_unit.portraitNumber];
		}
		else
		{
			PortraitHead.sprite = GameSprites.instance.FemalePortraits[_unit.portraitNumber];
		}
		if (_unit.isPlayerLeader && Raiders.PlayerOperation.OrganizationPlayerCharacter.initialCharacterStillAlive)
		{
			if (_unit.isMale)
			{
				PortraitHead.sprite = GameSprites.instance.MalePortraits[Raiders.PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber];
			}
			else
			{
				PortraitHead.sprite = GameSprites.instance.FemalePortraits[Raiders.PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber];
			}
		}
		if (_unit.isTribal)
		{
			PortraitHead.sprite = GameSprites.instance.TribalPortraits[_unit.portraitNumber];
		}
		// The accessory layer is turned on and given its sprite, then GameSprites gets the final
		// say on whether the accessory is visible.
		if (_unit.CheckIfWearableAccessory())
		{
			PortraitAccessory.gameObject.SetActive(value: true);
			PortraitAccessory.sprite = GameSprites.instance.AccessoriesPortrait[_unit.wearableAccessoryIconNumber];
			GameSprites.instance.CheckWearableAccessoryVisibility(_unit, PortraitAccessory);
		}
		else
		{
			PortraitAccessory.gameObject.SetActive(value: false);
		}
		// Only the first equipped helmet is drawn; with none, the helmet layer is hidden.
		if (_unit.HelmetEquipped.Count != 0)
		{
			PortraitHelmet.gameObject.SetActive(value: true);
			GameSprites.instance.GetHelmetPortrait(_unit.HelmetEquipped[0], PortraitHelmet);
		}
		else
		{
			PortraitHelmet.gameObject.SetActive(value: false);
		}
		// Only the first equipped armour sets the shoulders; with no armour, the first no-armour
		// sprite is used.
		if (_unit.ArmorEquipped.Count != 0)
		{
			GameSprites.instance.GetArmorShoulders(_unit.ArmorEquipped[0], PortraitShoulders);
		}
		else
		{
			PortraitShoulders.sprite = GameSprites.instance.NoArmorShoulders[0];
		}
		if (_unit.isHumanShield)
		{
			PortraitHead.sprite = GameSprites.instance.HostagePortraits[8];
		}
	}

	public void BuildPortrait(Tradesman _tradesman)
	{
		PortraitHelmet.gameObject.SetActive(value: false);
		PortraitAccessory.gameObject.SetActive(value: false);
		PortraitShoulders.gameObject.SetActive(value: false);
		PortraitHead.sprite = GameSprites.instance.TradesmenPortraits[_tradesman.GetTradesPortraitNumber()];
	}

	public void BuildPortrait(Specialist _specialist)
	{
		PortraitHelmet.gameObject.SetActive(value: false);
		PortraitAccessory.gameObject.SetActive(value: false);
		PortraitShoulders.gameObject.SetActive(value: false);
		PortraitHead.sprite = GameSprites.instance.SpecialistPortraits[_specialist.portraitNumber];
	}

	public void BuildPortrait(Hostage _hostage)
	{
		PortraitHelmet.gameObject.SetActive(value: false);
		PortraitAccessory.gameObject.SetActive(value: false);
		PortraitShoulders.gameObject.SetActive(value: false);
		// Hostages used as human shields get the fixed sprite at index 7. Units that are human
		// shields get index 8 instead.
		if (!_hostage.isHumanShield)
		{
			PortraitHead.sprite = GameSprites.instance.HostagePortraits[_hostage.GetHostagePortraitNumber()];
		}
		else
		{
			PortraitHead.sprite = GameSprites.instance.HostagePortraits[7];
		}
	}

	/// <summary>
	/// Draws the player character from the stored player portrait number, with no gear and bare
	/// shoulders.
	/// </summary>
	public void BuildPortraitInitial(bool _isMale)
	{
		if (_isMale)
		{
			PortraitHead.sprite = GameSprites.instance.MalePortraits[Raiders.PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber];
		}
		else
		{
			PortraitHead.sprite = GameSprites.instance.FemalePortraits[Raiders.PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber];
		}
		PortraitAccessory.gameObject.SetActive(value: false);
		PortraitHelmet.gameObject.SetActive(value: false);
		PortraitShoulders.sprite = GameSprites.instance.NoArmorShoulders[0];
	}

	/// <summary>
	/// Follows the unit head rules without the leader override: the tribal sprite replaces the
	/// gender choice, and there is no gear.
	/// </summary>
	public void BuildPortraitWeapon(bool _isMale, bool _isTribal, int _portraitNumber)
	{
		if (_isMale)
		{
			PortraitHead.sprite = GameSprites.instance.MalePortraits[_portraitNumber];
		}
		else
		{
			PortraitHead.sprite = GameSprites.instance.FemalePortraits[_portraitNumber];
		}
		if (_isTribal)
		{
			PortraitHead.sprite = GameSprites.instance.TribalPortraits[_portraitNumber];
		}
		PortraitAccessory.gameObject.SetActive(value: false);
		PortraitHelmet.gameObject.SetActive(value: false);
		PortraitShoulders.sprite = GameSprites.instance.NoArmorShoulders[0];
	}
}
