/*
 * Sets up the player's party on Awake, but skips all of it while GameData.isLoading is set. The
 * first time, it names the party, creates a leader and the starting raiders and gives fixed
 * supplies; after that, it moves one unit over from the base.
 */
using UnityEngine;
using UnityEngine.UI;
using static Raiders;

[System.Serializable]
public class PlayerParty : Party
{
    void Awake()
    {
        if (!GameData.isLoading)
        {
            partyName = PlayerOperation.organizationName;
            isPlayerParty = true;

            if (MiscGameData.initialPlayerPartyGenerated == false)
            {
                GenerateLeaderUnit(0);
                GenerateUnits(GameData.startingRaiderAmount, 10);

                inventoryWater = 80;
                inventoryMeat = 80;
                inventoryBeer = 120;
                inventoryAmmo = 30;
            }
            else
            {
                TransferOneUnitFromBase();
            }

        }
    }
}
