/*
 * Builds a siege machine item whose attack strength is rolled at construction: 3 by default, 5 on
 * a craftChance3 roll, or else 4 on a craftChance2 roll.
 */
using System;
using static Raiders;

[System.Serializable]
public class SiegeMachine: Item
{
	public int attackStrength;
	public bool wasUsed;


    public SiegeMachine()
    {
        itemNumber = 6000;
        ApplyCraftedBonus();
    }

	
	void ApplyCraftedBonus()
	{
		attackStrength = 3;

		// Every construction overwrites the shared crafting message.
		MessageOutput.craftingSuccessMessage = GameText.craftChance1 + ": " + GameText.attack + " (" + attackStrength + ")";

		if (RollSuccess(GameData.craftChance3)) // roll for import bonus success
		{
			attackStrength = 5;
			MessageOutput.craftingSuccessMessage = GameText.craftChance3 + ": " + GameText.attack + " (" + attackStrength + ")";
		}
		else if (RollSuccess(GameData.craftChance2)) // roll for import bonus success
		{
			attackStrength = 4;
			MessageOutput.craftingSuccessMessage = GameText.craftChance2 + ": " + GameText.attack + " (" + attackStrength + ")";
		}
	}
}
