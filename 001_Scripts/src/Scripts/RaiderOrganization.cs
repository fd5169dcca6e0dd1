/*
 * Gives the raider organization its name when it is constructed: AssignName draws one of 51 fixed
 * gang names at random and stores it in organizationName. The class has no other members of its
 * own, so naming is all it adds to Organization.
 */
using System;
using static Raiders;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// This is the game's raider organization.
/// </summary>
[Serializable]
public class RaiderOrganization : Organization
{
    /// <summary>
    /// Naming happens in the constructor, so organizationName is set before any other code can read
    /// it.
    /// </summary>
    public RaiderOrganization()
    {
        AssignName();
    }

    private void AssignName()
    {
        // The int overload of Random.Range excludes its upper bound, so number runs from 0 to 50,
        // exactly the valid indexes of the 51-slot array; raising the bound without adding a name
        // would index past the end.
        var number = Random.Range(0, 51);
        // The array is rebuilt on every call, and each slot must be filled, since an unfilled slot
        // would leave organizationName null.
        var nameArray = new string[51];
        nameArray[0] = "The Untamed";
        nameArray[1] = "The Plunderers";
        nameArray[2] = "The Dog Brothers";
        nameArray[3] = "The Abandoned";
        nameArray[4] = "The Damned";
        nameArray[5] = "The Whores";
        nameArray[6] = "The Whisperers";
        nameArray[7] = "The Hunted Skunks";
        nameArray[8] = "The Forsaken";
        nameArray[9] = "The Hell Spawn";
        nameArray[10] = "The Goddamned";
        nameArray[11] = "The Scorpions";
        nameArray[12] = "The Abominable";
        nameArray[13] = "The Lost Ones";
        nameArray[14] = "The Tormented";
        nameArray[15] = "The White Ashes";
        nameArray[16] = "The Babylonians";
        nameArray[17] = "The Desolate";
        nameArray[18] = "The Fallen";
        nameArray[19] = "The Whore Mongers";
        nameArray[20] = "The Shit";
        nameArray[21] = "The Despised";
        nameArray[22] = "The Endowed";
        nameArray[23] = "The Victims";
        nameArray[24] = "The Widdowmakers";
        nameArray[25] = "The Wolverines";
        nameArray[26] = "The Hunted";
        nameArray[27] = "The Roamers";
        nameArray[28] = "The Hellspawn";
        nameArray[29] = "The Tunnel Snakes";
        nameArray[30] = "The Killers";
        nameArray[31] = "The Contemptibles";
        nameArray[32] = "The Black Ears";
        nameArray[33] = "The Painted Dogs";
        nameArray[34] = "The Eels";
        nameArray[35] = "The Milk Snakes";
        nameArray[36] = "The Roosters";
        nameArray[37] = "The Humpty Jackson Gang";
        nameArray[38] = "The Plug Uglies";
        nameArray[39] = "The Assholes";
        nameArray[40] = "The Trouser Cobras";
        nameArray[41] = "The Discarded";
        nameArray[42] = "The Yellow Camels";
        nameArray[43] = "The Wretched";
        nameArray[44] = "The Harvesters";
        nameArray[45] = "The Bone Rats";
        nameArray[46] = "The Mud Spiders";
        nameArray[47] = "The Maggots";
        nameArray[48] = "The Rage";
        nameArray[49] = "The Scourge";
        nameArray[50] = "The Shameful";
        // Each name has an equal chance, 1 in 51.
        organizationName = nameArray[number];
    }
}
